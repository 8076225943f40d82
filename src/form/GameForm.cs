using data;
using game;
using main;
using bririlin.unity.ui;

namespace form
{
	/// <summary>
	/// The town view. State 0 normal, 1 the team edit; it starts the next match.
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

		/// <summary>
		/// The next match of the joined league or quest opens the match view over the town view.
		/// Returns the opponent's team id, or -1 when there is none.
		/// </summary>
		public int StartNextMatch()
		{
			AppData apdat = AppData.GetInstance();
			UserData udat = UserData.GetInstance();
			int enemy = -1;
			if ( udat.GetMatchInfoJoin() == 0 ) {
				int[] next = udat.GetNextBattleLeagueIndex( udat.league_setu_ );
				if ( next != null ) {
					enemy = apdat.leagueData_[ udat.selectLeagueId_ ].matchEnemy_[ next[ 0 ] ];
				}
			}
			else if ( udat.GetMatchInfoJoin() == 1 ) {
				enemy = apdat.qmData_[ udat.selectQmId_ ].matchEnemy_[ udat.battleQmIndex_ ];
			}
			if ( enemy < 0 ) {
				return -1;
			}
			GameManager gm = udat.gm_;
			gm.teamId_ = new int[] { 0, enemy };
			gm.score_ = new int[ 2 ];
			gm.halfTime = false;
			gm.scorerListUserTeam.RemoveAllElements();
			apdat.frmSoccer_ = new SoccerForm();
			Push( apdat.frmSoccer_ );
			apdat.frmSoccer_.OpenEdit();
			return enemy;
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
