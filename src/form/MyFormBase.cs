using data;
using game;
using main;
using bririlin.unity.form;
using bririlin.unity.ui;
using bririlin.unity.util;

namespace form
{
	/// <summary>
	/// Base of the game's own forms.
	/// </summary>
	public class MyFormBase : FormBase
	{
		/// <summary>
		/// The text for the language; the texts are written once for every language.
		/// </summary>
		public static string LT( string s )
		{
			return s;
		}

		/// <summary>
		/// Pixel position of a pitch cell above viewY: row 0..8 top to bottom, column 0..8 right
		/// to left, so column 8 lies at the left goal.
		/// </summary>
		public static int[] CellPos( int row, int col, int viewY )
		{
			return new int[] { GameUtil.RateConvert( col, 8, 0, 20, 220, true ), GameUtil.RateConvert( row, 0, 8, 12, viewY - 12, true ) };
		}

		/// <summary>
		/// The pitch view of the team edit: the 11 starters where SetEditForPos laid them out and,
		/// in phases 2 to 4, the two chosen cells.
		/// </summary>
		protected void DrawEditPitch( Graphics g, int viewY )
		{
			UserData udat = UserData.GetInstance();
			for ( int i = 0; i < udat.editForPos_.Length; i++ ) {
				PlayerData p = (PlayerData)udat.memberPDataList_.ElementAt( i );
				udat.SetDispPlayerData( 0, udat.selectUniform_, p.faceImg_, 0, 1, p.role_, 0 );
				udat.DrawDispPlayer( g, udat.editForPos_[ i ][ 0 ], udat.editForPos_[ i ][ 1 ] );
				g.DrawString( p.name_, udat.editForPos_[ i ][ 0 ], udat.editForPos_[ i ][ 1 ] + 2, 2 );
			}
			if ( ( udat.phase_ >= 2 ) && ( udat.phase_ <= 4 ) ) {
				int[] pos = CellPos( udat.et_cur[ 2 ] / 10, udat.et_cur[ 2 ] % 10, viewY );
				udat.Draw_colorRect( g, pos[ 0 ] - 6, pos[ 1 ] - 6, udat.phaseCnt_, 12, 12 );
				if ( udat.phase_ != 2 ) {
					pos = CellPos( udat.et_cur[ 3 ] / 10, udat.et_cur[ 3 ] % 10, viewY );
					udat.Draw_colorRect( g, pos[ 0 ] - 6, pos[ 1 ] - 6, udat.phaseCnt_, 12, 12 );
				}
			}
		}
	}
}
