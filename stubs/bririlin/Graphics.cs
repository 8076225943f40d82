// Stand-in for the maker's framework (bririlin.unity.ui): the renderer, recording text lines.
using System.Collections.Generic;
using System.Globalization;

namespace bririlin.unity.ui
{
	/// <summary>
	/// Records each drawing call as exactly one text line in lines_, which the host prints.
	/// </summary>
	public class Graphics
	{
		public readonly List<string> lines_ = new List<string>();

		/// <summary>
		/// Current font size in points.
		/// </summary>
		public int fontSize_ = 12;


		/// <summary>
		/// Line "color #RRGGBB".
		/// </summary>
		public void SetColor(Color c)
		{
			Line("color " + Name(c));
		}

		/// <summary>
		/// Line "fill x y w h".
		/// </summary>
		public void FillRect(int x, int y, int w, int h)
		{
			Line("fill " + x + " " + y + " " + w + " " + h);
		}

		/// <summary>
		/// Line "rect x y w h".
		/// </summary>
		public void DrawRect(int x, int y, int w, int h)
		{
			Line("rect " + x + " " + y + " " + w + " " + h);
		}

		/// <summary>
		/// Line "text x y anchor s".
		/// </summary>
		public void DrawString(string s, int x, int y, int anchor)
		{
			Line("text " + x + " " + y + " " + anchor + " " + s);
		}

		/// <summary>
		/// Line "text2 x y s".
		/// </summary>
		public void DrawString2(string s, int x, int y)
		{
			Line("text2 " + x + " " + y + " " + s);
		}

		/// <summary>
		/// Line "image {img} x y sx sy w h": the part of img at (sx, sy) of size w x h, drawn at
		/// (x, y).
		/// </summary>
		public void DrawImage(Image img, int x, int y, int sx, int sy, int w, int h)
		{
			Line("image " + Name(img) + " " + x + " " + y + " " + sx + " " + sy + " " + w + " " + h);
		}

		/// <summary>
		/// Line "clip x y w h"; no real clipping is done.
		/// </summary>
		public void ClipRect(float x, float y, float w, float h, bool push)
		{
			Line("clip " + F(x) + " " + F(y) + " " + F(w) + " " + F(h));
		}

		/// <summary>
		/// Line "popclip".
		/// </summary>
		public void PopClip()
		{
			Line("popclip");
		}

		/// <summary>
		/// Appends s as one line.
		/// </summary>
		public void Line(string s)
		{
			lines_.Add(s);
		}

		/// <summary>
		/// A new colour of the given red, green and blue.
		/// </summary>
		public static Color GetColorOfRGB(int r, int g, int b)
		{
			return new Color(r, g, b);
		}

		/// <summary>
		/// o as text, or "null".
		/// </summary>
		private static string Name(object o)
		{
			return o == null ? "null" : o.ToString();
		}

		/// <summary>
		/// A float in the invariant culture, e.g. "4" or "13.5".
		/// </summary>
		private static string F(float v)
		{
			return v.ToString(CultureInfo.InvariantCulture);
		}
	}
}
