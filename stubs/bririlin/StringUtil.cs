// Stand-in for the maker's framework (bririlin.unity.util): string helpers.
namespace bririlin.unity.util
{
	/// <summary>
	/// String helpers.
	/// </summary>
	public static class StringUtil
	{
		/// <summary>
		/// The fields of src between occurrences of sep, empty ones kept: "a\t\tb" gives 3 fields
		/// and "a\t" gives 2.
		/// </summary>
		public static string[] Split(string src, string sep)
		{
			return src.Split(sep);
		}
	}
}
