using data;
using game;
using main;
using bririlin.unity.ui;

namespace form
{
	/// <summary>
	/// The match view: the team edit before kick-off and at half-time; the match itself is
	/// played by the host.
	/// </summary>
	public class SoccerForm : MyFormBase
	{
		/// <summary>
		/// Bottom of the pitch view; the edit window lies below it.
		/// </summary>
		public const int VIEW_Y = 136;

		/// <summary>
		/// [0] the spectators of this match.
		/// </summary>
		public int[] customerNum = new int[ 1 ];

		public bool isEdit_;

		/// <summary>
		/// Opens the kick-off edit; the form must be the top form.
		/// </summary>
		public void OpenEdit()
		{
			isEdit_ = true;
			UserData.GetInstance().Init_edit( true );
		}

		/// <summary>
		/// Half-time: the edit opens again for the second half.
		/// </summary>
		public void StartHalfTime()
		{
			UserData.GetInstance().gm_.halfTime = true;
			OpenEdit();
		}

		/// <summary>
		/// The match has ended, its score, spectators and scorers set: the view closes and the
		/// result goes to the club and to the league or quest.
		/// </summary>
		public void EndMatch()
		{
			UserData udat = UserData.GetInstance();
			Close();
			udat.Update_gameParam();
			if ( udat.GetMatchInfoJoin() == 0 ) {
				udat.League_update();
			}
			else if ( udat.GetMatchInfoJoin() == 1 ) {
				udat.Qm_update();
			}
		}

		public override void Update()
		{
			if ( isEdit_ && UserData.GetInstance().Update_edit( true ) ) {
				isEdit_ = false;
			}
		}

		public override void Draw( Graphics g )
		{
			GameManager gm = UserData.GetInstance().gm_;
			if ( isEdit_ ) {
				DrawEditPitch( g, VIEW_Y );
				UserData.GetInstance().Draw_edit( g, true );
			}
			else {
				TeamData[] teams = AppData.GetInstance().tData_;
				g.DrawString2( teams[ gm.teamId_[ 0 ] ].name_ + " " + gm.score_[ 0 ] + " - " + gm.score_[ 1 ] + " " + teams[ gm.teamId_[ 1 ] ].name_, 8, 8 );
			}
		}
	}
}
