// Stand-in for the maker's framework (bririlin.unity.ui): an image, here a blank placeholder.
namespace bririlin.unity.ui
{
	/// <summary>
	/// A placeholder for a loaded image; it holds no pixels, only an index to name it by.
	/// </summary>
	public class Image
	{
		public int index_;

		/// <summary>
		/// A placeholder named by index.
		/// </summary>
		public Image(int index)
		{
			index_ = index;
		}

		/// <summary>
		/// "img" followed by the index.
		/// </summary>
		public override string ToString()
		{
			return "img" + index_;
		}
	}
}
