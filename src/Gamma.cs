internal partial class Module
{
	/// <summary>
	/// The upper regularized incomplete gamma function Q(a, x): 1 minus the series below a + 1,
	/// the continued fraction from there. Invalid arguments end the process, as in gser and gcf.
	/// </summary>
	public static unsafe double gammq(double a, double x)
	{
		double gamma;
		double gln;
		if (x < 0.0 || a <= 0.0)
			exit(1);
		if (x < a + 1.0)
		{
			gser(&gamma, a, x, &gln);
			return 1.0 - gamma;
		}
		gcf(&gamma, a, x, &gln);
		return gamma;
	}

	/// <summary>
	/// ln Gamma(xx) for xx > 0 by the Lanczos approximation (g = 5, six terms), good to about 1e-10.
	/// </summary>
	public static double gammln(double xx)
	{
		double x = xx;
		double y = xx;
		double tmp = x + 5.5;
		tmp -= (x + 0.5) * log(tmp);
		double ser = 1.000000000190015;
		ser += 76.18009172947146 / ++y;
		ser -= 86.50532032941677 / ++y;
		ser += 24.01409824083091 / ++y;
		ser -= 1.231739572450155 / ++y;
		ser += 0.1208650973866179e-2 / ++y;
		ser -= 0.5395239384953e-5 / ++y;
		return -tmp + log(2.5066282746310005 * ser / x);
	}
}
