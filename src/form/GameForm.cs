using data;
using game;
using main;
using bririlin.unity.ui;

namespace form
{
	/// <summary>
	/// The town view. State 0 normal, 1 the team edit.
	/// </summary>
	public class GameForm : MyFormBase
	{
		/// <summary>
		/// Bottom of the pitch view; the edit window lies below it.
		/// </summary>
		public const int VIEW_Y = 140;

		public int state_;

		public void ChangeState( int s )
		{
			state_ = s;
			if ( s == 1 ) {
				UserData.GetInstance().Init_edit( false );
			}
		}

		public override void Update()
		{
			if ( ( state_ == 1 ) && UserData.GetInstance().Update_edit( false ) ) {
				ChangeState( 0 );
			}
		}

		public override void Draw( Graphics g )
		{
			if ( state_ == 1 ) {
				DrawEditPitch( g, VIEW_Y );
				UserData.GetInstance().Draw_edit( g, false );
			}
			else {
				AppData apdat = AppData.GetInstance();
				g.DrawString2( apdat.tData_[ 0 ].name_ + " " + apdat.save_.ints[ 1 ] + "/" + ( apdat.save_.ints[ 2 ] + 1 ) + "/" + apdat.save_.ints[ 3 ], 8, 8 );
			}
		}
	}
}
