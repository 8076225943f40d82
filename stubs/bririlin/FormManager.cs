// Stand-in for the maker's framework (bririlin.unity.form): the stack of open forms.
using System.Collections.Generic;
using bririlin.unity.ui;

namespace bririlin.unity.form
{
	/// <summary>
	/// The stack of open forms, bottom first; only the top one gets updated.
	/// </summary>
	public class FormManager
	{
		private static FormManager instance_;

		/// <summary>
		/// Open forms, bottom first.
		/// </summary>
		internal readonly List<FormBase> forms_ = new List<FormBase>();

		/// <summary>
		/// Becomes the instance returned by GetInstance.
		/// </summary>
		public FormManager()
		{
			instance_ = this;
		}

		/// <summary>
		/// The last FormManager constructed, or null when there is none.
		/// </summary>
		public static FormManager GetInstance()
		{
			return instance_;
		}

		/// <summary>
		/// Puts f at the top of the stack.
		/// </summary>
		public void Add(FormBase f)
		{
			Insert(null, f);
		}

		/// <summary>
		/// The topmost form, or null when none is open.
		/// </summary>
		public FormBase GetTopForm()
		{
			return forms_.Count == 0 ? null : forms_[forms_.Count - 1];
		}

		/// <summary>
		/// One frame: updates the top form only.
		/// </summary>
		public void Update()
		{
			FormBase top = GetTopForm();
			if (top != null)
				top.Update();
		}

		/// <summary>
		/// Draws every open form, bottom first. Works on a copy, so forms may open or close
		/// meanwhile.
		/// </summary>
		public void Draw(Graphics g)
		{
			foreach (FormBase f in forms_.ToArray())
				f.Draw(g);
		}

		/// <summary>
		/// Puts f on this stack directly above below (at the top when below is null), taking f
		/// off any stack it was on first, so a form is never on a stack twice.
		/// </summary>
		internal void Insert(FormBase below, FormBase f)
		{
			if (f == below)
				return;
			f.Close();
			int index = below == null ? forms_.Count : forms_.IndexOf(below) + 1;
			forms_.Insert(index, f);
			f.manager_ = this;
		}
	}
}
