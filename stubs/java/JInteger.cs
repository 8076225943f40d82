// Stand-in for Java's java.lang.Integer, as the ported code calls it.
using System;
using System.Globalization;

namespace java.lang
{
	/// <summary>
	/// A boxed int, kept in Vectors by the game code.
	/// </summary>
	public class JInteger
	{
		private readonly int value_;

		/// <summary>
		/// Wraps the given value.
		/// </summary>
		public JInteger(int value)
		{
			value_ = value;
		}

		/// <summary>
		/// Returns the wrapped value.
		/// </summary>
		public int IntValue()
		{
			return value_;
		}

		/// <summary>
		/// Parses a decimal int with an optional leading sign, using the invariant culture.
		/// White space is not trimmed. Throws FormatException on a non-number (or null) and
		/// OverflowException when the number does not fit an int.
		/// </summary>
		public static int ParseInt(string s)
		{
			if (s == null)
				throw new FormatException("null is not a number");
			return int.Parse(s, NumberStyles.AllowLeadingSign, CultureInfo.InvariantCulture);
		}
	}
}
