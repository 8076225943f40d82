// Stand-in for the maker's framework (bririlin.unity.util): game arithmetic and random numbers.
namespace bririlin.unity.util
{
	/// <summary>
	/// Game arithmetic and random numbers.
	/// </summary>
	public static class GameUtil
	{
		private static readonly System.Random random_ = new System.Random();

		/// <summary>
		/// Maps v from the range a..b onto c..d in integers: c + (v - a) * (d - c) / (b - a),
		/// the division truncating toward zero. Either range may run downward. With clamp, v is
		/// first held within the a..b range. When a == b the result is c.
		/// </summary>
		public static int RateConvert(int v, int a, int b, int c, int d, bool clamp)
		{
			if (clamp)
			{
				int lo = a < b ? a : b;
				int hi = a < b ? b : a;
				if (v < lo)
					v = lo;
				else if (v > hi)
					v = hi;
			}
			if (a == b)
				return c;
			// Worked in long so that the product cannot overflow.
			return (int)(c + ((long)v - a) * ((long)d - c) / ((long)b - a));
		}

		/// <summary>
		/// A random int in 0..n-1, or 0 when n &lt;= 0.
		/// </summary>
		public static int Random(int n)
		{
			if (n <= 0)
				return 0;
			return random_.Next(n);
		}
	}
}
