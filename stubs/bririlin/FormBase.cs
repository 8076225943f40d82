// Stand-in for the maker's framework (bririlin.unity.form): a screen on the form stack.
using System;
using bririlin.unity.ui;

namespace bririlin.unity.form
{
	/// <summary>
	/// A screen kept on a FormManager's stack, with two soft-key labels.
	/// </summary>
	public class FormBase
	{
		public string leftLabel_, rightLabel_;

		/// <summary>
		/// Sub labels of the soft keys; stored only.
		/// </summary>
		public string leftSubLabel_, rightSubLabel_;

		/// <summary>
		/// The manager whose stack holds this form, or null.
		/// </summary>
		public FormManager manager_;

		/// <summary>
		/// Sets the left and right soft-key labels.
		/// </summary>
		public void SetSoftLabel(string l, string r)
		{
			leftLabel_ = l;
			rightLabel_ = r;
		}

		/// <summary>
		/// Sets the left and right soft-key labels and their sub labels a and b.
		/// </summary>
		public void SetSoftLabel(string l, string r, string a, string b)
		{
			SetSoftLabel(l, r);
			leftSubLabel_ = a;
			rightSubLabel_ = b;
		}

		/// <summary>
		/// The left soft-key label.
		/// </summary>
		public string GetLeftSoftLabel()
		{
			return leftLabel_;
		}

		/// <summary>
		/// The right soft-key label.
		/// </summary>
		public string GetRightSoftLabel()
		{
			return rightLabel_;
		}

		/// <summary>
		/// Puts form on this form's stack directly above this form. Throws
		/// InvalidOperationException when this form is not open.
		/// </summary>
		public void Push(FormBase form)
		{
			if (!IsOpen())
				throw new InvalidOperationException("Push on a form that is not open");
			manager_.Insert(this, form);
		}

		/// <summary>
		/// Runs one frame; does nothing here.
		/// </summary>
		public virtual void Update()
		{
		}

		/// <summary>
		/// Draws the form; does nothing here.
		/// </summary>
		public virtual void Draw(Graphics g)
		{
		}

		/// <summary>
		/// Removes this form from its manager's stack; does nothing when it is not open.
		/// </summary>
		public void Close()
		{
			if (manager_ != null)
				manager_.forms_.Remove(this);
			manager_ = null;
		}

		/// <summary>
		/// True while this form is on a manager's stack.
		/// </summary>
		public bool IsOpen()
		{
			return manager_ != null && manager_.forms_.Contains(this);
		}
	}
}
