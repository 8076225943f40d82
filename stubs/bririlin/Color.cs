// Stand-in for the maker's framework (bririlin.unity.ui): a drawing colour.
namespace bririlin.unity.ui
{
	/// <summary>
	/// An RGB colour.
	/// </summary>
	public class Color
	{
		public int r_, g_, b_;

		/// <summary>
		/// A colour of the given red, green and blue, each 0..255.
		/// </summary>
		public Color(int r, int g, int b)
		{
			r_ = r;
			g_ = g;
			b_ = b;
		}

		/// <summary>
		/// The colour as "#RRGGBB" in upper-case hex.
		/// </summary>
		public override string ToString()
		{
			return "#" + r_.ToString("X2") + g_.ToString("X2") + b_.ToString("X2");
		}
	}
}
