/*
 * Tests the edit screens in two ways: some feed a command script to Start.Run and check the
 * printed text and the singleton state it leaves, others set UserData fields directly and call its
 * methods. AppData, UserData and Canvas are read only after a run, as each run leaves its state in
 * them. Pick drives one step of the cell editor: it sets the phase, phase counter, cursors and
 * keys, calls Update_edit once, then clears the keys so no later call sees them pressed.
 */
using data;
using game;
using main;
using bririlin.unity.ui;
using Xunit;

namespace Game.Tests
{
	public class EditTests
	{
		[Fact]
		public void TownEditSwapsTwoMembersByKeys()
		{
			// Entry 1 (members), its first-time message closed, the slide to phase 6; then the
			// keeper and the first defender (slot 1) are picked, soft1 opens the second one's details,
			// and they are swapped.
			string output = Start.Run( "edit\nright\nok\ndraw\nok\nwait 9\nok\nright\nsoft1\ndraw\nok\nok\nwait 6\nsoft2\nwait 9\nsoft2\n" );
			UserData udat = UserData.GetInstance();
			Assert.Contains( System.Array.Find( AppData.GetInstance().eventData_, e => e.id_ == 162 ).text_, output );
			Assert.Contains( "text2 16 48 " + AppData.GetInstance().pData_[ 1 ].name_ + " Lv" + AppData.GetInstance().pData_[ 1 ].lv_ + "\n", output );
			// Slot 0 now holds player 1 and slot 1 holds player 0, so the two members traded
			// places.
			Assert.Equal( 1, ( (PlayerData)udat.memberPDataList_.ElementAt( 0 ) ).id_ );
			Assert.Equal( 0, ( (PlayerData)udat.memberPDataList_.ElementAt( 1 ) ).id_ );
			Assert.Equal( 0, AppData.GetInstance().frmGame_.state_ );
		}

		[Fact]
		public void LineOfFiveSplitsIntoTwoRows()
		{
			Start.Run( "" );
			UserData udat = UserData.GetInstance();
			udat.selectFormationId_ = 3;
			udat.SetMemberChangeList();
			// Formation 3 gives five rows; the third value of each row entry is a slot number, and
			// editTest_category gives one category per row.
			Assert.Equal( 5, udat.editTest_team.Length );
			int[][] rows = { new[] { 0 }, new[] { 2, 4 }, new[] { 1, 3, 5 }, new[] { 6, 7, 8 }, new[] { 9, 10 } };
			int[] categories = { 0, 1, 1, 2, 3 };
			for ( int i = 0; i < rows.Length; i++ ) {
				Assert.Equal( rows[ i ].Length, udat.editTest_team[ i ].Size() );
				for ( int j = 0; j < rows[ i ].Length; j++ ) {
					Assert.Equal( rows[ i ][ j ], ( (int[])udat.editTest_team[ i ].ElementAt( j ) )[ 2 ] );
				}
				Assert.Equal( categories[ i ], ( (java.lang.JInteger)udat.editTest_category.ElementAt( i ) ).IntValue() );
			}
		}

		[Fact]
		public void CellPicksSwapMoveOrReturn()
		{
			Start.Run( "edit\n" );
			UserData udat = UserData.GetInstance();
			udat.et_cur[ 1 ] = 1;
			// The cell table is fetched once, so the asserts below see only changes that
			// Update_edit makes to these same arrays.
			int[][] cells = ( (FormationData)udat.editTest_formation.ElementAt( 1 ) ).formation_;
			// Slot 1 at (1,7) and slot 9 at (4,1) trade cells.
			Pick( udat, 4, 17, 41 );
			Assert.Equal( new[] { 4, 1 }, cells[ 1 ] );
			Assert.Equal( new[] { 1, 7 }, cells[ 9 ] );
			// The position of slot 1 follows its new cell (4,1), not its old one.
			Assert.Equal( form.MyFormBase.CellPos( 4, 1, form.GameForm.VIEW_Y ), udat.editForPos_[ 1 ] );
			Assert.Equal( 2, udat.phase_ );
			// Slot 9 moves to the empty cell (8,8).
			Pick( udat, 4, 17, 88 );
			Assert.Equal( new[] { 8, 8 }, cells[ 9 ] );
			// Two empty cells: no swap, back to picking from the second.
			Pick( udat, 3, 0, 1 );
			Assert.Equal( 2, udat.phase_ );
			Assert.Equal( 1, udat.et_cur[ 2 ] );
		}

		[Fact]
		public void BackingOutOfTheFormationsKeepsTheChosenOneOnThePitch()
		{
			// 4-3-3 is browsed to and the list left with soft2; player 8 stands where 4-4-2 has him.
			string output = Start.Run( "edit\nok\nok\nwait 9\nright\nsoft2\nwait 10\ndraw\n" );
			Assert.Equal( 0, UserData.GetInstance().phase_ );
			Assert.Contains( "text 120 115 2 " + AppData.GetInstance().pData_[ 8 ].name_ + "\n", output );
		}

		[Fact]
		public void FirstSponsorVisitShowsItsMessageFirst()
		{
			string output = Start.Run( "edit\nright\nright\nok\ndraw\n" );
			Assert.EndsWith( "text2 16 48 " + System.Array.Find( AppData.GetInstance().eventData_, e => e.id_ == 163 ).text_ + "\n", output );
		}

		[Fact]
		public void SalariesInEnglishKeepTheirCommasOnAnyMachine()
		{
			System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentCulture;
			System.Environment.SetEnvironmentVariable( "GAME_LANG", "en" );
			// The culture is saved first so the finally block can restore it; de-DE groups
			// thousands with a period, so "$1,100" shows that English salaries ignore the
			// machine's culture.
			System.Globalization.CultureInfo.CurrentCulture = new System.Globalization.CultureInfo( "de-DE" );
			try {
				Assert.Contains( "$1,100", Start.Run( "edit\nright\nok\nok\nwait 9\nsoft1\nsoft1\nsoft1\nsoft1\ndraw\n" ) );
			}
			finally {
				// Both settings are reset even when the assert fails, because later tests in the
				// same process would otherwise run in English under de-DE.
				System.Environment.SetEnvironmentVariable( "GAME_LANG", null );
				System.Globalization.CultureInfo.CurrentCulture = culture;
			}
		}

		private static void Pick( UserData udat, int phase, int from, int to )
		{
			udat.phase_ = phase;
			udat.phaseCnt_ = 5;
			udat.et_cur[ 2 ] = from;
			udat.et_cur[ 3 ] = to;
			// Only phase 3 gets SELECT pressed; the other phases run with no key held.
			Canvas.GetInstance().SetKeys( phase == 3 ? Canvas.SELECT : 0 );
			udat.Update_edit( false );
			Canvas.GetInstance().SetKeys( 0 );
		}

		[Fact]
		public void KickOffEditOpensOnKickOffAndOkCloses()
		{
			string output = Start.Run( "league 0\nmatch\ndraw\n" );
			Assert.Equal( 1, UserData.GetInstance().et_cur[ 0 ] );
			Assert.Contains( "前半キックオフ", output );
			Assert.Contains( "試合開始です!", output );
			// The top row names the opponent; right slides the menu out from where it rests, and it
			// stays out while the opponent's info shows.
			string row = " 158 2 " + AppData.GetInstance().tData_[ 1 ].name_ + "\n";
			Assert.Contains( "text 115" + row, output );
			output = Start.Run( "league 0\nmatch\nright\ndraw\nwait 9\ndraw\n" );
			// The row at x 115 must be printed before the one at x -117, so the menu starts from
			// its resting place and then slides out.
			int resting = output.IndexOf( "text 115" + row );
			Assert.True( resting >= 0 && resting < output.IndexOf( "text -117" + row ) );
			Start.Run( "league 0\nmatch\nok\nhalftime\ndraw\nok\n" );
			// OK on the halftime edit screen leaves edit mode.
			Assert.False( AppData.GetInstance().frmSoccer_.isEdit_ );
			Assert.Contains( "後半キックオフ", Start.Run( "league 0\nmatch\nok\nhalftime\ndraw\n" ) );
		}
	}
}
