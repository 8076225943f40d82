// Stand-in for the maker's framework (bririlin.unity.surface): options of a touch area.
using System.Collections.Generic;

namespace bririlin.unity.surface
{
	/// <summary>
	/// Options of a touch area: flags, extra values and a margin. The setters return this, so
	/// they chain.
	/// </summary>
	public class TouchOption
	{
		private int flags_;
		private readonly List<int> values_ = new List<int>();
		private int[] margin_;

		/// <summary>
		/// Options with no flags.
		/// </summary>
		public static TouchOption Create()
		{
			return Create(0);
		}

		/// <summary>
		/// Options with the given flags.
		/// </summary>
		public static TouchOption Create(int flags)
		{
			TouchOption opt = new TouchOption();
			opt.flags_ = flags;
			return opt;
		}

		/// <summary>
		/// Adds an extra value of the area.
		/// </summary>
		public TouchOption ExtendValues(int v)
		{
			values_.Add(v);
			return this;
		}

		/// <summary>
		/// Widens the area by l, t, r and b pixels on the left, top, right and bottom.
		/// </summary>
		public TouchOption Margin(int l, int t, int r, int b)
		{
			margin_ = new int[] { l, t, r, b };
			return this;
		}

		/// <summary>
		/// e.g. "flags=16 margin=5,5,5,5" or "flags=0 values=65554".
		/// </summary>
		public override string ToString()
		{
			string s = "flags=" + flags_;
			if (values_.Count > 0)
				s += " values=" + string.Join(",", values_);
			if (margin_ != null)
				s += " margin=" + string.Join(",", margin_);
			return s;
		}
	}
}
