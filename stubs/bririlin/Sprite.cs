// Stand-in for the maker's framework (bririlin.unity.ui): the sprite type.
namespace bririlin.unity.ui
{
	/// <summary>
	/// A sprite, named by its index; drawing it records one line in the Graphics.
	/// </summary>
	public class Sprite
	{
		internal readonly int index_;

		/// <summary>
		/// The sprite with the given index.
		/// </summary>
		public Sprite(int index)
		{
			index_ = index;
		}

		/// <summary>
		/// Draws frame at (x, y): adds the line "sprite {index} {x} {y} {frame}" to g. The image
		/// set is not used.
		/// </summary>
		public void Draw(Graphics g, int x, int y, Image[] imgs, int frame)
		{
			g.Line("sprite " + index_ + " " + x + " " + y + " " + frame);
		}
	}
}
