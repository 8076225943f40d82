// Stand-in for the maker's framework (bririlin.lib): the debug log.
using System;

namespace bririlin.lib
{
	/// <summary>
	/// Debug log, written to standard error.
	/// </summary>
	public static class Log
	{
		/// <summary>
		/// Writes s as one line on standard error.
		/// </summary>
		public static void Info(string s)
		{
			Console.Error.WriteLine(s);
		}
	}
}
