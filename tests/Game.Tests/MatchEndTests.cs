using System.Linq;

using data;
using game;
using main;
using Xunit;

namespace Game.Tests
{
	public class MatchEndTests
	{
		[Fact]
		public void FinishedMatchesMoveTheClubsFigures()
		{
			// League 0's first four rounds against teams 1 (54), 2 (45), 3 (50) and 4 (64), then a
			// quest match against team 6 (40); the user's team starts at 60. Player 12 is a member
			// but not among the first 11.
			Start.Run( "league 0\nmatch\nok\nresult 4 1 1200 0 1 1 12\nmatch\nok\nresult 0 2 900\n"
				+ "match\nok\nresult 1 1 800 1\nmatch\nok\nresult 2 1 1500 1 2\nquest 1\nmatch\nok\nresult 1 0 100 0\n" );
			AppData apdat = AppData.GetInstance();
			UserData udat = UserData.GetInstance();
			// Win over a weaker side +5, loss -4, draw +1, win over a stronger side +6, win +3.
			Assert.Equal( 71, apdat.tData_[ 0 ].warPotential_ );
			Assert.Equal( 575, udat.game_matchEva_ );
			Assert.Equal( 2, udat.game_winConsecutive_ );
			Assert.Equal( 4500, udat.customer_total_ );
			Assert.Equal( 4500, udat.customer_month_[ apdat.save_.ints[ 2 ] ] );
			Assert.Equal( 1500, udat.recordCustomerNum_ );
			Assert.Equal( new[] { 0, 3, 1, 1 }, udat.testPlayerParam_ );
			Assert.Equal( new[] { new[] { 4, 1 }, new[] { 0, 2 }, new[] { 1, 1 }, new[] { 2, 1 }, new[] { 0, 0 }, new[] { 1, 0 } }, udat.tPlayBattleRecode_.Skip( 1 ).Take( 6 ) );
			Assert.Equal( 3, apdat.svisorData_[ udat.selectSupervisorId_ ].winTotal_ );
			// Matches, goals, goal streak and league goals of players 0, 1, 2, 10 and 12.
			int[][] expected = { new[] { 5, 2, 1, 1 }, new[] { 5, 4, 0, 4 }, new[] { 5, 1, 0, 1 }, new[] { 5, 0, 0, 0 }, new[] { 0, 0, 0, 0 } };
			Assert.Equal( expected, new[] { 0, 1, 2, 10, 12 }.Select( i => apdat.pData_[ i ] )
				.Select( p => new[] { p.matchNum_, p.game_goalTotal_, p.game_goalConsecutive_, p.game_goalInLeague_ } ) );
			Assert.All( apdat.sponsorData_, s => Assert.True( s.contract_ ? s.satisfaction_ > 50 : s.satisfaction_ == 50 ) );
		}
	}
}
