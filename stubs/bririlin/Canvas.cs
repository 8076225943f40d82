// Stand-in for the maker's framework (bririlin.unity.ui): the key input.
namespace bririlin.unity.ui
{
	/// <summary>
	/// Key input of the current frame. The host (engine) constructs it and sets the keys of each
	/// frame with SetKeys.
	/// </summary>
	public class Canvas
	{
		public const int LEFT = 65536, UP = 131072, RIGHT = 262144, DOWN = 524288, SELECT = 1048576, SOFT1 = 1 << 21, SOFT2 = 1 << 22;

		private static Canvas instance_;

		private int keys_;

		/// <summary>
		/// Becomes the instance returned by GetInstance.
		/// </summary>
		public Canvas()
		{
			instance_ = this;
		}

		/// <summary>
		/// The last Canvas constructed, creating one if there is none.
		/// </summary>
		public static Canvas GetInstance()
		{
			if (instance_ == null)
				new Canvas();
			return instance_;
		}

		/// <summary>
		/// Sets the keys held in this frame, as a mask of the constants above.
		/// </summary>
		public void SetKeys(int keys)
		{
			keys_ = keys;
		}

		/// <summary>
		/// True while any key of mask is held.
		/// </summary>
		public bool CheckKeyPulse(int mask)
		{
			return (keys_ & mask) != 0;
		}

		/// <summary>
		/// True while any key of mask is held.
		/// </summary>
		public bool CheckKeyRepeat(int mask)
		{
			return (keys_ & mask) != 0;
		}
	}
}
