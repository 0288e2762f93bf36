/*
 * Checks the chi-square tail probability and its inverse, the Mersenne Twister stream and
 * reseeding, and random starting frequencies.
 */
using System;
using Xunit;

public unsafe class NumericsTests
{
	[Fact]
	public void ChiSquarePValuesAndCriticalValues()
	{
		// With 2 degrees of freedom the tail is exp(-x/2), so x = 2 gives e^-1.
		Assert.Equal(Math.Exp(-1.0), Module.calc_p_value_by_chi_square(2, 2.0), 6);
		// Q(2, 0.5) by the series, Q(1, 10) by the continued fraction.
		Assert.Equal(1.5 * Math.Exp(-0.5), Module.calc_p_value_by_chi_square(4, 1.0), 6);
		Assert.Equal(Math.Exp(-10.0), Module.calc_p_value_by_chi_square(2, 20.0), 9);
		Assert.Equal(3.841, Module.calc_statistic_by_chi_square(1, 0.05), 3);
		Assert.Equal(5.991, Module.calc_statistic_by_chi_square(2, 0.05), 3);
		// An alpha of 0 gives the cap 99999, and an alpha of 1 gives 0.
		Assert.Equal(99999.0, Module.calc_statistic_by_chi_square(1, 0.0));
		Assert.Equal(0.0, Module.calc_statistic_by_chi_square(1, 1.0));
	}

	[Fact]
	public void MersenneTwisterSequence()
	{
		// 5489 is the reference seed of MT19937; 3499211612 and 4123659995 are its first and
		// 10000th outputs.
		Module.init_genrand(5489u);
		Assert.Equal(3499211612u, Module.genrand_int32());
		for (int i = 2; i < 10000; i++)
			Module.genrand_int32();
		Assert.Equal(4123659995u, Module.genrand_int32());

		Module.set_random_seed(7);
		double first = Module.random_number(), second = Module.random_number();
		Module.set_random_seed(7);
		Assert.Equal(first, Module.random_number());
		Assert.Equal(second, Module.random_number());
	}

	[Fact]
	public void RandomStartingFrequenciesSumToOne()
	{
		// This is a raw 156-byte table with only n set; mode 1 draws random frequencies rather
		// than equal ones.
		estimate_set* table = (estimate_set*)Module.@new(156u);
		table->n = 5;
		double* f = stackalloc double[5];
		Module.set_random_seed(11);
		Module.Init_frequency(table, f, 1);
		double sum = 0.0;
		for (int h = 0; h < 5; h++)
		{
			Assert.InRange(f[h], 1e-12, 1.0 - 1e-12);
			sum += f[h];
		}
		Assert.Equal(1.0, sum, 12);
		Assert.NotEqual(f[0], f[1]);
	}
}
