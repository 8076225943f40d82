using data;
using game;
using main;
using bririlin.unity.ui;

namespace form
{
	/// <summary>
	/// A window over the form: a menu screen, a player's popup or a message. OK or SOFT2 closes it.
	/// </summary>
	public class SubForm : MyFormBase
	{
		public static readonly Color SC_WINDOW_BLACK = Graphics.GetColorOfRGB( 0, 0, 0 );
		public static readonly Color SC_WINDOW_SELECT = Graphics.GetColorOfRGB( 255, 200, 0 );

		/// <summary>
		/// The id of a message window.
		/// </summary>
		public const int POPUP_ID_MESSAGE = -1;

		private const int FONT_SIZE = 12;

		public int id_;
		public PlayerData playerData_;
		private string text_;

		public SubForm( int id )
		{
			id_ = id;
		}

		public SubForm( int id, string text )
		{
			id_ = id;
			text_ = text;
		}

		public static void SetFontSize( Graphics g, int size )
		{
			g.fontSize_ = size;
		}

		public static void ResetFontSize( Graphics g )
		{
			g.fontSize_ = FONT_SIZE;
		}

		/// <summary>
		/// The NEW mark, bobbing with cnt.
		/// </summary>
		public static void Draw_newMark( Graphics g, int x, int y, int cnt )
		{
			g.DrawString2( "NEW", x, y - cnt % 8 / 4 );
		}

		/// <summary>
		/// The title: the message, the player, or the menu entry that opens the window.
		/// </summary>
		public string GetTitle()
		{
			UserData udat = UserData.GetInstance();
			if ( id_ == POPUP_ID_MESSAGE ) {
				return text_;
			}
			if ( id_ == UserData.POPUPMEM_ID_LVUP_PLAYER ) {
				return playerData_ == null ? "" : playerData_.name_ + " Lv" + playerData_.lv_;
			}
			if ( id_ == UserData.POPUPMEM_ID_CON_SPONSOR ) {
				return udat.MENU_STR[ 2 ];
			}
			return udat.MENU_STR[ id_ == 50 ? 3 : 4 ];
		}

		public override void Update()
		{
			bririlin.unity.ui.Canvas canvas = bririlin.unity.ui.Canvas.GetInstance();
			if ( canvas.CheckKeyPulse( bririlin.unity.ui.Canvas.SELECT ) || canvas.CheckKeyPulse( bririlin.unity.ui.Canvas.SOFT2 ) ) {
				Close();
			}
		}

		public override void Draw( Graphics g )
		{
			g.SetColor( SC_WINDOW_BLACK );
			g.DrawRect( 8, 40, 224, 120 );
			g.DrawString2( GetTitle(), 16, 48 );
		}
	}
}
