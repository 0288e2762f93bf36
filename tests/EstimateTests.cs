/*
 * Checks EM haplotype estimation with penetrance against counts worked by hand. Data.Estimate
 * loads genotype lines into Module.GenotypeData and builds the table over all loci. Fit then
 * starts from equal frequencies, sets the model, runs EM and keys the final frequencies by
 * haplotype code.
 */
using System;
using System.Collections.Generic;
using Xunit;

public unsafe class EstimateTests
{
	// Runs EM from equal frequencies under the model; returns log10 L and the frequency of each code.
	static double Fit(estimate_set* table, int mode, Dictionary<uint, double> frequency)
	{
		double* f1 = (double*)Module.@new((uint)(table->n * 8));
		double* f2 = (double*)Module.@new((uint)(table->n * 8));
		double* f_subject = (double*)Module.@new((uint)(table->subjects * 8));
		Module.Init_frequency(table, f2, 0);
		// The model call must return 0, 1, 1 or 2 for modes 0 to 3.
		Assert.Equal(new[] { 0, 1, 1, 2 }[mode], Module.trait_inheritance_model(table, mode));
		// The buffers are passed by address, so EM may exchange f1 and f2; results are read
		// through f2 as it stands afterwards.
		double likelihood = Module.EM_iteration_with_penetrance(table, &f1, &f2, f_subject);
		for (int h = 0; h < table->n; h++)
			frequency[*((uint*)table->haplotype + h)] = f2[h];
		return likelihood;
	}

	[Fact]
	public void PhaseKnownSubjectsGiveHaplotypeCounts()
	{
		estimate_set* table = Data.Estimate("ID\tStatus\tA\tB", "s1\t1\t0\t0", "s2\t0\t2\t2", "s3\t1\t1\t0", "s4\t0\t0\t2");
		var f = new Dictionary<uint, double>();
		double likelihood = Fit(table, 0, f);
		// Codes: bit 0 is allele 2 at A, bit 1 at B.
		Assert.Equal(3.0 / 8, f[0u], 6);
		Assert.Equal(2.0 / 8, f[3u], 6);
		Assert.Equal(1.0 / 8, f[1u], 6);
		Assert.Equal(2.0 / 8, f[2u], 6);
		// Phases are known: s1 is 0/0, s2 3/3, s3 0/1 and s4 2/2. Each term is a haplotype
		// product, such as 2 × 3/8 × 1/8 = 6/64 for s3, times 0.5 because two of four subjects are
		// affected.
		double expected = Math.Log10(9.0 / 64 * 0.5) + Math.Log10(4.0 / 64 * 0.5) + Math.Log10(6.0 / 64 * 0.5) + Math.Log10(4.0 / 64 * 0.5);
		Assert.Equal(expected, likelihood, 5);
		Assert.Equal(0.5, table->penetrance[0], 6);
		Assert.Equal(0.5, table->penetrance[3], 6);
	}

	[Fact]
	public void DoubleHeterozygoteFollowsTheOtherSubjects()
	{
		estimate_set* table = Data.Estimate("ID\tStatus\tA\tB", "s1\t0\t0\t0", "s2\t0\t0\t0", "s3\t1\t0\t0",
			"s4\t0\t2\t2", "s5\t1\t2\t2", "s6\t1\t2\t2", "s7\t0\t1\t1");
		// s7 is heterozygous at both loci, and its entry here is 2, for the phasings 0/3 and 1/2.
		Assert.Equal(2, *((int*)table->combi + 6));
		var f = new Dictionary<uint, double>();
		Fit(table, 0, f);
		Assert.Equal(0.5, f[0u], 2);
		Assert.Equal(0.5, f[3u], 2);
		Assert.True(f[1u] + f[2u] < 0.01);
	}

	[Fact]
	public void DominantModelFindsTheRiskHaplotype()
	{
		var lines = new List<string> { "ID\tStatus\tA" };
		string[] subjects = { "1\t1", "1\t1", "1\t1", "1\t1", "1\t2", "1\t2", "1\t1", "1\t1", "0\t1",
			"1\t0", "1\t0", "0\t0", "0\t0", "0\t0", "0\t0", "0\t0", "0\t0", "0\t0", "0\t0", "0\t0" };
		for (int s = 0; s < subjects.Length; s++)
			lines.Add("s" + s + "\t" + subjects[s]);
		estimate_set* table = Data.Estimate(lines.ToArray());
		var f = new Dictionary<uint, double>();
		double none = Fit(table, 0, f);
		for (int h = 0; h < table->n; h++)
			if (*((uint*)table->haplotype + h) == 1u)
				table->target = h;
		double dominant = Fit(table, 1, f);
		// The log10 likelihoods become twice the natural-log ratio, which is tested on one degree
		// of freedom.
		double statistic = 2.0 * Math.Log(10.0) * (dominant - none);
		Assert.True(Module.calc_p_value_by_chi_square(1, statistic) < 0.01);
		// Carriers: 8 of 9 affected; others: 2 of 11.
		Assert.Equal(8.0 / 9, table->penetrance[1], 4);
		Assert.Equal(2.0 / 11, table->penetrance[0], 4);
	}
}
