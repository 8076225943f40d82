// Stand-in for the maker's framework (bririlin.common.cfg): build switches.
namespace bririlin.common.cfg
{
	/// <summary>
	/// Build-time switches.
	/// </summary>
	public static class Config
	{
		/// <summary>
		/// When true, the game code writes debug lines through Log.Info.
		/// </summary>
		public static bool DEBUG_CMD = false;
	}
}
