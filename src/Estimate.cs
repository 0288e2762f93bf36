using System.Runtime.InteropServices;

/// <summary>
/// The two haplotypes of one phase configuration.
/// </summary>
internal struct diplotype
{
	public int hap1;
	public int hap2;
}

/// <summary>
/// One estimation problem. The penetrances are P(affected | class 0, 1, 2) at +16, +24, +32 and
/// P(unaffected | class k) at +40, +48, +56; the haplotype count is at +152. Pointers are kept in
/// int slots and point to blocks from @new.
/// </summary>
[StructLayout(LayoutKind.Explicit, Size = 156)]
internal unsafe struct estimate_set
{
	[FieldOffset(0)] public int subjects;
	[FieldOffset(4)] public int tot_combi;
	// int[subjects]: the number of diplotypes of each subject.
	[FieldOffset(8)] public int combi;
	// int[subjects]: 1 affected, 0 unaffected.
	[FieldOffset(12)] public int status;
	[FieldOffset(16)] public fixed double penetrance[6];
	// diplotype[tot_combi], subject by subject, holding haplotype indices.
	[FieldOffset(64)] public int locustD;
	// uint[2 * tot_combi]: the code of each haplotype index, from set_in_Estimate.
	[FieldOffset(68)] public int haplotype;
	// int[tot_combi]: the penetrance class of each diplotype.
	[FieldOffset(72)] public int penetrance_class;
	[FieldOffset(76)] public int target;
	[FieldOffset(152)] public int n;
}

internal partial class Module
{
	/// <summary>
	/// The weight of diplotype d of subject s: f[a] f[b] (twice when a != b) times P(status | class).
	/// </summary>
	static unsafe double diplotype_term(estimate_set* table, double* f, int s, int d)
	{
		diplotype* pair = (diplotype*)table->locustD + d;
		int status = *((int*)table->status + s);
		double p = table->penetrance[(status == 1 ? 0 : 3) + *((int*)table->penetrance_class + d)];
		return f[pair->hap1] * f[pair->hap2] * (pair->hap1 != pair->hap2 ? 2.0 : 1.0) * p;
	}

	/// <summary>
	/// log10 of the likelihood: the sum over subjects of log10 of the sum of their diplotypes' weights.
	/// </summary>
	public static unsafe double Total_likelihood_with_penetrance(estimate_set* table, double* f)
	{
		double likelihood = 0.0;
		int d = 0;
		for (int s = 0; s < table->subjects; s++)
		{
			double sum = 0.0;
			for (int end = d + *((int*)table->combi + s); d < end; d++)
				sum += diplotype_term(table, f, s, d);
			likelihood += log10(sum);
		}
		return likelihood;
	}

	/// <summary>
	/// One EM pass from f_old. Each diplotype's posterior weight is its term over the subject's sum,
	/// which goes to f_subject. f_new[h] is the weighted count of h over 2 * subjects, and
	/// P(affected | class k) the affected weight of class k over its whole weight; a class with no
	/// weight keeps its penetrance.
	/// </summary>
	public static unsafe void Pop_frequency_with_penetrance(estimate_set* table, double* f_old, double* f_new, double* f_subject)
	{
		double* affected = stackalloc double[3];
		double* all = stackalloc double[3];
		for (int h = 0; h < table->n; h++)
			f_new[h] = 0.0;
		int first = 0;
		for (int s = 0; s < table->subjects; s++)
		{
			int end = first + *((int*)table->combi + s);
			double sum = 0.0;
			for (int d = first; d < end; d++)
				sum += diplotype_term(table, f_old, s, d);
			f_subject[s] = sum;
			for (int d = first; d < end; d++)
			{
				double weight = diplotype_term(table, f_old, s, d) / sum;
				diplotype* pair = (diplotype*)table->locustD + d;
				int k = *((int*)table->penetrance_class + d);
				f_new[pair->hap1] += weight;
				f_new[pair->hap2] += weight;
				all[k] += weight;
				if (*((int*)table->status + s) == 1)
					affected[k] += weight;
			}
			first = end;
		}
		for (int h = 0; h < table->n; h++)
			f_new[h] /= 2.0 * table->subjects;
		for (int k = 0; k < 3; k++)
		{
			if (all[k] > 0.0)
			{
				table->penetrance[k] = affected[k] / all[k];
				table->penetrance[k + 3] = 1.0 - table->penetrance[k];
			}
		}
	}

	/// <summary>
	/// Sets each diplotype's penetrance class from the copies (0, 1 or 2) of the target haplotype in it.
	/// </summary>
	static unsafe void set_penetrance_class(estimate_set* table, int none, int one, int two)
	{
		for (int d = 0; d < table->tot_combi; d++)
		{
			diplotype* pair = (diplotype*)table->locustD + d;
			int copies = (pair->hap1 == table->target ? 1 : 0) + (pair->hap2 == table->target ? 1 : 0);
			*((int*)table->penetrance_class + d) = copies == 0 ? none : copies == 1 ? one : two;
		}
	}

	public static unsafe void no_association_model(estimate_set* table)
	{
		set_penetrance_class(table, 0, 0, 0);
	}

	public static unsafe void dominant_model(estimate_set* table)
	{
		set_penetrance_class(table, 0, 1, 1);
	}

	public static unsafe void recessive_model(estimate_set* table)
	{
		set_penetrance_class(table, 0, 0, 1);
	}

	public static unsafe void genotype_model(estimate_set* table)
	{
		set_penetrance_class(table, 0, 1, 2);
	}
}
