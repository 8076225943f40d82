/*
 * Runs whole league seasons through Start.Run and checks the printed table, the trophies and the
 * resets after a season. It also checks that every pair of slots meets exactly once, that ranks
 * sort by points and then goal difference, and that team scores stay in range.
 */
using System;
using System.Linq;
using System.Text.RegularExpressions;

using data;
using game;
using main;
using Xunit;

namespace Game.Tests
{
	public class LeagueTests
	{
		/// <summary>
		/// One season: seven matches with the given result, the table, an eighth match that finds
		/// none, then the end of the season.
		/// </summary>
		private static string Season( string result )
		{
			return "league 0\n" + string.Concat( Enumerable.Repeat( "match\nok\nresult " + result + "\n", 7 ) ) + "table\nmatch\ndraw\nok\n";
		}

		[Fact]
		public void ASeasonEndsWithItsTableAndTrophy()
		{
			// Losing all seven games 0–3 puts the user last: 0 points, 7 lost, 0 for, 21 against,
			// -21.
			string output = Start.Run( Season( "0 3 900" ) );
			LeagueData league = AppData.GetInstance().leagueData_[ 0 ];
			string user = AppData.GetInstance().tData_[ 0 ].name_;
			Assert.Contains( "8\t" + user + "\t0\t0\t0\t7\t0\t21\t-21\n", output );
			Assert.Contains( "text2 16 48 " + string.Format( league.execsScript3_, 8 ) + "\n", output );
			Assert.Equal( 1, league.trophy_ );

			// Two winning seasons: seven wins 3–0 give 21 points and a difference of 21.
			output = Start.Run( Season( "3 0 900" ) + Season( "3 0 900 0 1 2" ) );
			AppData apdat = AppData.GetInstance();
			UserData udat = UserData.GetInstance();
			league = apdat.leagueData_[ 0 ];
			Assert.Equal( apdat.tData_.Skip( 1 ).Take( 7 ).Select( t => t.name_ ).OrderBy( s => s ),
				Regex.Matches( output, "opponent: (.*)\n" ).Select( m => m.Groups[ 1 ].Value ).Take( 7 ).OrderBy( s => s ) );
			Assert.Contains( "1\t" + user + "\t21\t7\t0\t0\t21\t0\t21\n", output );
			// Keeps the last eight rows of the table and drops the name column, so the column
			// indexes follow the comment below.
			int[][] table = output.Split( '\n' ).Where( l => Regex.IsMatch( l, @"^\d\t" ) ).TakeLast( 8 )
				.Select( l => l.Split( '\t' ).Where( ( s, i ) => i != 1 ).Select( int.Parse ).ToArray() ).ToArray();
			for ( int i = 0; i < 8; i++ ) {
				int[] r = table[ i ];	// rank, points, won, drawn, lost, for, against, difference
				// Each row needs rank i+1, seven games played, three points a win and one a draw,
				// and difference equal to goals for minus against.
				Assert.Equal( new[] { i + 1, 7, 3 * r[ 2 ] + r[ 3 ], r[ 5 ] - r[ 6 ] }, new[] { r[ 0 ], r[ 2 ] + r[ 3 ] + r[ 4 ], r[ 1 ], r[ 7 ] } );
				// Rows run by points descending, and by difference where points are level.
				Assert.True( i == 0 || ( table[ i - 1 ][ 1 ] > r[ 1 ] ) || ( table[ i - 1 ][ 1 ] == r[ 1 ] && table[ i - 1 ][ 7 ] >= r[ 7 ] ) );
			}
			// Across the league every win is someone's loss and every goal scored is someone's
			// conceded.
			Assert.Equal( table.Sum( r => r[ 2 ] ), table.Sum( r => r[ 4 ] ) );
			Assert.Equal( table.Sum( r => r[ 5 ] ), table.Sum( r => r[ 6 ] ) );
			Assert.Equal( 2, Regex.Matches( output, "no match\n" ).Count );
			int first = output.IndexOf( "text2 16 48 " + league.execsScript_ + "\n" );
			Assert.InRange( first, 0, output.IndexOf( "text2 16 48 " + league.execsScript2_ + "\n" ) );
			Assert.Equal( 4, league.trophy_ );
			FanBonusData bonus = apdat.fanBonus_[ FanBonusData.FB_LEAGUE_AMA ];
			Assert.Equal( 1, bonus.state_ );
			Assert.Equal( apdat.save_.ints.Skip( 1 ).Take( 3 ), bonus.achiveDay_ );
			// The next opponents follow column 8 of the rows, in rank order taken from column 7.
			Assert.Equal( udat.league_data_.OrderBy( r => r[ 7 ] ).Select( r => r[ 8 ] ), league.matchEnemyNext_ );
			Assert.All( apdat.tData_, t => Assert.Equal( 0, t.goalScore_[ 0 ] ) );
			Assert.All( apdat.pData_, p => Assert.Equal( 0, p.game_goalInLeague_ ) );
			Assert.Equal( 2, udat.GetMatchInfoJoin() );
		}

		[Fact]
		public void EveryTwoSlotsMeetOnceInASeason()
		{
			Start.Run( "" );
			UserData udat = UserData.GetInstance();
			// League ids 2, 1 and 0 give 4, 6 and 8 teams.
			foreach ( int id in new[] { 2, 1, 0 } ) {
				udat.League_start( id );
				int n = udat.league_teamNum_;
				Assert.Equal( 8 - 2 * id, n );
				var pairs = Enumerable.Range( 0, n - 1 ).SelectMany( s => {
					udat.SetFightCombi( s );
					// Each round pairs every slot exactly once.
					Assert.Equal( Enumerable.Range( 0, n ), udat.league_fightCombi_.SelectMany( p => p ).OrderBy( x => x ) );
					return udat.league_fightCombi_.Select( p => ( Math.Min( p[ 0 ], p[ 1 ] ), Math.Max( p[ 0 ], p[ 1 ] ) ) ).ToArray();
				} ).ToList();
				// For 8 teams that is 7 rounds of 4 pairs, giving 28 distinct pairs, which is
				// 8·7/2, so nobody meets twice.
				Assert.Equal( n * ( n - 1 ) / 2, pairs.Distinct().Count() );
			}
		}

		[Fact]
		public void RanksGoByPointsThenDifference()
		{
			// Slots 0 and 1 meet in round 0 and draw, so they stay level on points, and the
			// difference orders them either way round; the others are too far apart for one
			// round to change their order.
			int[] points = { 60, 60, 100, 80, 40, 20, 10, 0 };
			foreach ( int d in new[] { 20, -20 } ) {
				Start.Run( "league 0\n" );
				UserData udat = UserData.GetInstance();
				int[] difference = { d, 0, -50, 0, 60, 0, 0, 0 };
				for ( int i = 0; i < 8; i++ ) {
					udat.league_data_[ i ][ 0 ] = points[ i ];
					udat.league_data_[ i ][ 4 ] = difference[ i ];
				}
				udat.gm_.score_ = new[] { 2, 2 };
				udat.Update_league();
				// Slot 4's difference of 60 still leaves it fifth, so points count before
				// difference.
				Assert.Equal( new[] { d > 0 ? 3 : 4, d > 0 ? 4 : 3, 1, 2, 5, 6, 7, 8 }, udat.league_data_.Select( r => r[ 7 ] ) );
			}
		}

		[Fact]
		public void TeamScoreStaysWithinZeroToSevenAndFollowsTheTables()
		{
			Start.Run( "" );
			UserData udat = UserData.GetInstance();
			foreach ( int gap in new[] { 0, UserData.WARP_SUB_MAX, 200, UserData.WARP_SUB_MIN, -200 } ) {
				for ( int k = 0; k < 2000; k++ ) {
					// The result is drawn at random, so many calls are made to test the 0–7 range.
					// The gaps cover the limits and values beyond them.
					Assert.InRange( udat.GetTeamScore( 100 + gap, 100 ), 0, 7 );
				}
				for ( int i = 0; i < 6; i++ ) {
					// temp_param holds the row from the last call: the MINUS table for negative
					// gaps, and otherwise the PLUS table, column 1 for a positive gap and column 0
					// for zero.
					int[] row = gap < 0 ? UserData.WARPSUB_BATTLESCORE_MINUS[ i ] : UserData.WARPSUB_BATTLESCORE_PLUS[ i ];
					Assert.Equal( gap > 0 ? row[ 1 ] : row[ 0 ], udat.temp_param[ i ] );
				}
			}
		}
	}
}
