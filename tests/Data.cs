using System.IO;
using System.Text;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

static unsafe class Data
{
	// A NUL-terminated ANSI copy of text in the module's memory.
	public static sbyte* Ansi(string text)
	{
		byte[] bytes = Encoding.Default.GetBytes(text + "\0");
		sbyte* block = (sbyte*)Module.malloc((uint)bytes.Length);
		for (int i = 0; i < bytes.Length; i++)
			block[i] = (sbyte)bytes[i];
		return block;
	}

	public static string Write(params string[] lines)
	{
		string path = Path.GetTempFileName();
		File.WriteAllText(path, string.Join("\n", lines) + "\n");
		return path;
	}

	// Loads the lines as a data file and builds the estimate for all its loci.
	public static estimate_set* Estimate(params string[] lines)
	{
		Assert.Equal(0, Module.Load_genotype_data(Ansi(Write(lines))));
		int* loci = stackalloc int[Module.GenotypeData->loci];
		for (int k = 0; k < Module.GenotypeData->loci; k++)
			loci[k] = k;
		return Module.Create_estimate(Module.GenotypeData, loci, Module.GenotypeData->loci);
	}
}
