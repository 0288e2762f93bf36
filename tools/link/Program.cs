// Link step: the C++ linker bound Module's native imports; here each bodiless extern of Module gets
// a body that calls the static method of the same name and parameter types in stubs/ (class Native).
using System.IO;
using System.Linq;
using Mono.Cecil;
using Mono.Cecil.Cil;

var path = args[0];
var symbols = File.Exists(Path.ChangeExtension(path, ".pdb"));
using var assembly = AssemblyDefinition.ReadAssembly(path, new ReaderParameters { InMemory = true, ReadSymbols = symbols });
var types = assembly.MainModule.Types;
var native = types.Single(t => t.Name == "Native");
foreach (var method in types.Single(t => t.Name == "Module").Methods.Where(m => !m.HasBody && m.RVA == 0))
{
    var target = native.Methods.FirstOrDefault(s => s.Name == method.Name && s.Parameters.Select(p => p.ParameterType.FullName)
        .SequenceEqual(method.Parameters.Select(p => p.ParameterType.FullName)));
    if (target == null)
        continue;
    method.ImplAttributes = MethodImplAttributes.IL | MethodImplAttributes.Managed;
    method.Body = new MethodBody(method);
    var il = method.Body.GetILProcessor();
    foreach (var parameter in method.Parameters)
        il.Emit(OpCodes.Ldarg, parameter);
    il.Emit(OpCodes.Call, target);
    il.Emit(OpCodes.Ret);
}
assembly.Write(path, new WriterParameters { WriteSymbols = symbols });
