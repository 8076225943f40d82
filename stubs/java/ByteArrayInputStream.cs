// Stand-in for Java's java.io.ByteArrayInputStream, as the ported code calls it.
using System;

namespace java.io
{
	/// <summary>
	/// Reads the bytes of an array one at a time.
	/// </summary>
	public class ByteArrayInputStream
	{
		private readonly byte[] buf_;
		private int pos_;

		/// <summary>
		/// Reads from buf, which is not copied.
		/// </summary>
		public ByteArrayInputStream(byte[] buf)
		{
			if (buf == null)
				throw new ArgumentNullException(nameof(buf));
			buf_ = buf;
		}

		/// <summary>
		/// The next byte as 0..255, or -1 at the end.
		/// </summary>
		public int Read()
		{
			if (pos_ >= buf_.Length)
				return -1;
			return buf_[pos_++];
		}

		/// <summary>
		/// Does nothing, as in Java: there is nothing to release.
		/// </summary>
		public void Close()
		{
		}
	}
}
