// Stand-in for the maker's framework (bririlin.unity.util): reading values from a byte stream.
using System.IO;
using java.io;

namespace bririlin.unity.util
{
	/// <summary>
	/// Reads saved values written in Java's DataOutputStream layout.
	/// </summary>
	public static class StreamUtil
	{
		/// <summary>
		/// Reads 4 bytes as a big-endian int. Throws EndOfStreamException when a byte is missing.
		/// </summary>
		public static int ReadInt(ByteArrayInputStream s)
		{
			int v = 0;
			for (int i = 0; i < 4; i++)
				v = (v << 8) | ReadByte(s);
			return v;
		}

		/// <summary>
		/// Reads 1 byte; non-zero is true. Throws EndOfStreamException when it is missing.
		/// </summary>
		public static bool ReadBoolean(ByteArrayInputStream s)
		{
			return ReadByte(s) != 0;
		}

		/// <summary>
		/// The next byte as 0..255, or EndOfStreamException at the end.
		/// </summary>
		private static int ReadByte(ByteArrayInputStream s)
		{
			int b = s.Read();
			if (b < 0)
				throw new EndOfStreamException("stream ended before the value was complete");
			return b;
		}
	}
}
