// Stand-ins for the Windows SDK, ATL and C++ library types that Module.cs names. The code reaches
// into them only at fixed byte offsets, so each is an opaque struct of its 32-bit size.
using System.Runtime.InteropServices;

namespace std
{
	[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct String { }
	[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct DebugString { }
	[StructLayout(LayoutKind.Sequential, Size = 28)] internal struct _DebugHeapString { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct locale { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct _Timevec { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct _Lockit { }
	internal struct EmptyType { }
	internal struct Allocator { }
	internal struct DebugAllocator { }
	internal struct StringVal { }
	internal struct DebugStringVal { }
	internal struct _String_base { }
	internal struct _DebugHeapTag_t { }
}

namespace ATL
{
	[StructLayout(LayoutKind.Sequential, Size = 132)] internal struct CW2AEX { }
	[StructLayout(LayoutKind.Sequential, Size = 132)] internal struct CTempBuffer { }
	[StructLayout(LayoutKind.Sequential, Size = 12)] internal struct CSimpleArray { }
	[StructLayout(LayoutKind.Sequential, Size = 44)] internal struct _ATL_WIN_MODULE70 { }
	[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct CComCriticalSection { }
	[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct CComVariant { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CTraceFileAndLineInfo { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CTrace { }
	[StructLayout(LayoutKind.Sequential, Size = 8)] internal struct CAtlBaseModule { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CHandle { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CRegKey { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CComBSTR { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CAtlException { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct CTraceCategory { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct InterfacePtr { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct UnknownQIPtr { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct UnknownPtr { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct InterfacePtrBase { }
	[StructLayout(LayoutKind.Sequential, Size = 4)] internal struct UnknownPtrBase { }
}

namespace ATL._ATL_SAFE_ALLOCA_IMPL
{
	internal struct CAtlSafeAllocBufferManager
	{
		internal struct CAtlSafeAllocBufferNode { }
	}
}

[StructLayout(LayoutKind.Sequential, Size = 24)] internal struct _RTL_CRITICAL_SECTION { }
[StructLayout(LayoutKind.Sequential, Size = 16)] internal struct tagVARIANT { }
/// <summary>
/// Empty here, so C# gives it a size of one byte, whereas the Windows SDK declares HINSTANCE__ and
/// HKEY__ with one int field each.
/// </summary>
internal struct HINSTANCE__ { }
internal struct HKEY__ { }
internal struct IUnknown { }
internal struct _iobuf { }
/// <summary>
/// Fieldless in this stub, unlike the C runtime's tm, which holds nine int members.
/// </summary>
internal struct tm { }
internal struct _OSVERSIONINFOA { }
internal struct _s__ThrowInfo { }
