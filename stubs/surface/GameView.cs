// Stand-in for the touch layer (surface.GameView): records touch areas, as there is no touch input.
using System.Collections.Generic;
using bririlin.unity.surface;
using bririlin.unity.ui;

namespace surface
{
	/// <summary>
	/// The touch layer. Touch input has no source here, so each AddTouch records its area as one
	/// string in touches_ (which the host clears each frame), and draws the hint sprite when one
	/// is given.
	/// </summary>
	public static class GameView
	{
		public static readonly List<string> touches_ = new List<string>();

		/// <summary>
		/// A touch area covering the whole screen: "touch type=T screen [opt]".
		/// </summary>
		public static void AddTouch(int type, TouchOption opt)
		{
			Record("touch type=" + type + " screen", opt);
		}

		/// <summary>
		/// A touch area on the hint sprite seb at (x, y), which is drawn with frame.
		/// </summary>
		public static void AddTouch(Graphics g, int type, int x, int y, Sprite seb, int frame, int value)
		{
			AddTouch(g, type, x, y, seb, frame, value, null);
		}

		/// <summary>
		/// A touch area on the hint sprite seb at (x, y), which is drawn with frame:
		/// "touch type=T x=X y=Y sprite=S frame=F value=V [opt]".
		/// </summary>
		public static void AddTouch(Graphics g, int type, int x, int y, Sprite seb, int frame, int value, TouchOption opt)
		{
			string sprite = seb == null ? "null" : seb.index_.ToString();
			Record("touch type=" + type + " x=" + x + " y=" + y + " sprite=" + sprite + " frame=" + frame + " value=" + value, opt);
			if (seb != null && g != null)
				seb.Draw(g, x, y, null, frame);
		}

		/// <summary>
		/// A touch area on the rectangle (x, y, w, h).
		/// </summary>
		public static void AddTouch(Graphics g, int type, int x, int y, int w, int h, int value)
		{
			AddTouch(g, type, x, y, w, h, value, null);
		}

		/// <summary>
		/// A touch area on the rectangle (x, y, w, h):
		/// "touch type=T x=X y=Y w=W h=H value=V [opt]".
		/// </summary>
		public static void AddTouch(Graphics g, int type, int x, int y, int w, int h, int value, TouchOption opt)
		{
			Record("touch type=" + type + " x=" + x + " y=" + y + " w=" + w + " h=" + h + " value=" + value, opt);
		}

		/// <summary>
		/// Adds s, followed by opt when there is one, to touches_.
		/// </summary>
		private static void Record(string s, TouchOption opt)
		{
			touches_.Add(opt == null ? s : s + " " + opt);
		}
	}
}
