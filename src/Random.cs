internal partial class Module
{
	// MT19937 state: 624 words and the index of the next one; 625 means not seeded yet.
	static readonly uint[] mt = new uint[624];
	static int mti = 625;

	public static void init_genrand(uint s)
	{
		mt[0] = s;
		for (mti = 1; mti < 624; mti++)
			mt[mti] = 1812433253u * (mt[mti - 1] ^ (mt[mti - 1] >> 30)) + (uint)mti;
	}

	/// <summary>
	/// The next tempered 32-bit output; the state is regenerated every 624 draws, and a first draw
	/// with no seed set seeds with 5489.
	/// </summary>
	public static uint genrand_int32()
	{
		uint y;
		if (mti >= 624)
		{
			if (mti == 625)
				init_genrand(5489u);
			for (int kk = 0; kk < 624; kk++)
			{
				y = (mt[kk] & 0x80000000u) | (mt[(kk + 1) % 624] & 0x7fffffffu);
				mt[kk] = mt[(kk + 397) % 624] ^ (y >> 1) ^ ((y & 1u) * 0x9908b0dfu);
			}
			mti = 0;
		}
		y = mt[mti++];
		y ^= y >> 11;
		y ^= (y << 7) & 0x9d2c5680u;
		y ^= (y << 15) & 0xefc60000u;
		y ^= y >> 18;
		return y;
	}
}
