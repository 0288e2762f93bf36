using System.Collections.Generic;
using System.Runtime.InteropServices;

/// <summary>
/// One line of the input file split into fields by splitm: the field count and 2400 int slots of
/// field pointers.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 9604)]
internal unsafe struct in_file
{
	[FieldOffset(0)] public int count;
	[FieldOffset(4)] public fixed int field[2400];
}

/// <summary>
/// The loaded data: status per subject, genotypes subject by subject (copies of allele 2), locus
/// names and subject IDs; pointers in int slots.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 24)]
internal struct genotype_data
{
	[FieldOffset(0)] public int subjects;
	[FieldOffset(4)] public int loci;
	[FieldOffset(8)] public int status;
	[FieldOffset(12)] public int genotype;
	[FieldOffset(16)] public int locus_name;
	[FieldOffset(20)] public int id;
}

internal partial class Module
{
	public static unsafe in_file* InputFile;
	public static unsafe genotype_data* GenotypeData;

	static unsafe int* ToBlock(List<int> values)
	{
		int* block = (int*)@new((uint)(values.Count * 4));
		for (int i = 0; i < values.Count; i++)
			block[i] = values[i];
		return block;
	}

	/// <summary>
	/// Reads a tab-delimited file: a header ID, Status and one locus name a column, then a line a
	/// subject: ID, status 1 or 0, and per locus 0, 1 or 2. Empty lines are skipped. Returns 0 when
	/// the data is in GenotypeData, -1 when the file can't be opened, else the number of the first
	/// bad line.
	/// </summary>
	public static unsafe int Load_genotype_data(sbyte* path)
	{
		const int size = 65536;
		sbyte* mode = stackalloc sbyte[] { (sbyte)'r', 0 };
		_iobuf* file = fopen(path, mode);
		if (file == null)
			return -1;
		if (InputFile == null)
			CreateInputFile();
		var status = new List<int>();
		var genotypes = new List<int>();
		var names = new List<int>();
		var ids = new List<int>();
		sbyte* buf = (sbyte*)malloc(size);
		int line = 0, columns = 0, error = 0;
		while (error == 0 && fgets(buf, size, file) != null)
		{
			line++;
			int length = (int)strlen(buf);
			while (length > 0 && (buf[length - 1] == '\n' || buf[length - 1] == '\r'))
				buf[--length] = 0;
			if (length == 0)
				continue;
			int tabs = 0;
			for (int i = 0; i < length; i++)
				tabs += buf[i] == '\t' ? 1 : 0;
			if (tabs >= 2400 || (columns == 0 ? tabs < 2 : tabs + 1 != columns))
			{
				error = line;
				break;
			}
			splitm(buf, &InputFile->count, (sbyte**)InputFile->field);
			for (int i = 0; i < InputFile->count; i++)
			{
				sbyte* text = (sbyte*)InputFile->field[i];
				bool keep = columns == 0 ? i >= 2 : i == 0;
				if (columns != 0 && i > 0)
				{
					if (text[0] < '0' || text[0] > (i == 1 ? '1' : '2') || text[1] != 0)
						error = line;
					(i == 1 ? status : genotypes).Add(text[0] - '0');
				}
				if (keep)
					(columns == 0 ? names : ids).Add((int)text);
				else
					OperatorDelete(text);
			}
			if (columns == 0)
				columns = InputFile->count;
		}
		fclose(file);
		free(buf);
		// A file with no subject stops at the line that should hold the first.
		if (error == 0 && status.Count == 0)
			error = line + 1;
		if (error != 0)
		{
			foreach (int text in names)
				OperatorDelete((void*)text);
			foreach (int text in ids)
				OperatorDelete((void*)text);
			return error;
		}
		CreateGenotypeData();
		GenotypeData->subjects = status.Count;
		GenotypeData->loci = columns - 2;
		GenotypeData->status = (int)ToBlock(status);
		GenotypeData->genotype = (int)ToBlock(genotypes);
		GenotypeData->locus_name = (int)ToBlock(names);
		GenotypeData->id = (int)ToBlock(ids);
		return 0;
	}

	/// <summary>
	/// The estimate for the chosen loci (at most 32): each subject's diplotypes are all phase
	/// configurations of its genotypes, as haplotype codes with bit k set for allele 2 at the k-th
	/// chosen locus; set_in_Estimate then turns the codes into indices and gives n.
	/// </summary>
	public static unsafe estimate_set* Create_estimate(genotype_data* data, int* loci, int count)
	{
		estimate_set* table = (estimate_set*)@new((uint)sizeof(estimate_set));
		memset(table, 0, (uint)sizeof(estimate_set));
		table->subjects = data->subjects;
		table->status = data->status;
		int* combi = (int*)@new((uint)(data->subjects * 4));
		uint[] common = new uint[data->subjects];
		uint[] het = new uint[data->subjects];
		for (int s = 0; s < data->subjects; s++)
		{
			int heterozygous = 0;
			for (int k = 0; k < count; k++)
			{
				int genotype = *((int*)data->genotype + s * data->loci + loci[k]);
				if (genotype == 2)
					common[s] |= 1u << k;
				else if (genotype == 1)
				{
					het[s] |= 1u << k;
					heterozygous++;
				}
			}
			combi[s] = heterozygous == 0 ? 1 : 1 << (heterozygous - 1);
			table->tot_combi += combi[s];
		}
		diplotype* pairs = (diplotype*)@new((uint)(table->tot_combi * 8));
		int d = 0;
		for (int s = 0; s < data->subjects; s++)
		{
			// The first heterozygous locus carries allele 2 on the first haplotype, so each phase
			// configuration comes once; the bits of m place allele 2 at the other ones.
			uint first = het[s] & (~het[s] + 1u);
			for (int m = 0; m < combi[s]; m++, d++)
			{
				uint hap1 = common[s] | first;
				for (int k = 0, bit = 0; k < count; k++)
				{
					if (((het[s] & ~first) >> k & 1u) != 0u)
						hap1 |= (uint)(m >> bit++ & 1) << k;
				}
				pairs[d].hap1 = (int)hap1;
				pairs[d].hap2 = (int)(common[s] | (het[s] & ~hap1));
			}
		}
		uint* haplotype = (uint*)@new((uint)(table->tot_combi * 8));
		set_in_Estimate(table->tot_combi, pairs, &table->n, haplotype);
		table->combi = (int)combi;
		table->locustD = (int)pairs;
		table->haplotype = (int)haplotype;
		table->penetrance_class = (int)@new((uint)(table->tot_combi * 4));
		return table;
	}

	public static unsafe void Delete_estimate(estimate_set* table)
	{
		delete((void*)table->combi);
		delete((void*)table->locustD);
		delete((void*)table->haplotype);
		delete((void*)table->penetrance_class);
		delete(table);
	}
}
