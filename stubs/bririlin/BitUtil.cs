// Stand-in for the maker's framework (bririlin.unity.util): bit flags.
namespace bririlin.unity.util
{
	/// <summary>
	/// Bit flag helpers.
	/// </summary>
	public static class BitUtil
	{
		/// <summary>
		/// True when bit number n of flag is set; bit 2 has the value 4.
		/// </summary>
		public static bool Check(int flag, int n)
		{
			return (flag & (1 << n)) != 0;
		}
	}
}
