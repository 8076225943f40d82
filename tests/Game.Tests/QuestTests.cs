/*
 * Plays quests through Start.Run: winning every match clears the quest, and a draw or a loss ends
 * it, as seen in the titles printed and the trophies.
 */
using System.Linq;
using System.Text.RegularExpressions;

using data;
using game;
using main;
using Xunit;

namespace Game.Tests
{
	public class QuestTests
	{
		/// <summary>
		/// Prints an event's text, filled in with args, as a title line at 16,48.
		/// </summary>
		private static string Title( int id, params object[] args )
		{
			return "text2 16 48 " + string.Format( AppData.GetInstance().eventData_.First( e => e.id_ == id ).text_, args ) + "\n";
		}

		[Fact]
		public void WinningEveryMatchClearsTheQuest()
		{
			string win = "match\nok\nresult 2 0 500\ndraw\nok\n";
			// Quest 0 is played twice: three wins then a match that finds none, and again with an
			// edit between the second and third wins.
			string output = Start.Run( "quest 0\n" + win + win + win + "match\nquest 0\n" + win + win + "edit\n" + win + "match\n" );
			AppData apdat = AppData.GetInstance();
			QuestMatchData quest = apdat.qmData_[ 0 ];
			// Both runs meet the quest's enemies in their order.
			Assert.Equal( quest.matchEnemy_.Concat( quest.matchEnemy_ ).Select( t => "opponent: " + apdat.tData_[ t ].name_ ),
				Regex.Matches( output, "opponent: .*" ).Select( m => m.Value ) );
			Assert.Equal( 4, Regex.Matches( output, Regex.Escape( Title( 134, quest.name_ ) ) ).Count );
			// Both no-match lines come from the matches tried after each quest ended.
			Assert.Equal( 2, Regex.Matches( output, "no match\n" ).Count );
			int first = output.IndexOf( "text2 16 48 " + quest.execsScript_ + "\n" );
			Assert.InRange( first, 0, output.IndexOf( "text2 16 48 " + quest.execsScript2_ + "\n" ) );
			Assert.Equal( 4, quest.trophy_ );
			Assert.Equal( 0, apdat.frmGame_.state_ );
			Assert.Equal( 2, UserData.GetInstance().GetMatchInfoJoin() );
		}

		[Fact]
		public void ADrawOrALossEndsTheQuest()
		{
			string draw = "quest 1\nmatch\nok\nresult 1 1 500\ndraw\nok\nmatch\n";
			string loss = "quest 0\nmatch\nok\nresult 0 1 500\ndraw\nok\nmatch\n";
			string output = Start.Run( draw + loss + loss );
			// Titles 135, 136 and 137 appear in this order, and 136 only once.
			int i135 = output.IndexOf( Title( 135 ) ), i136 = output.IndexOf( Title( 136 ) );
			Assert.InRange( i135, 0, i136 );
			Assert.InRange( i136, 0, output.IndexOf( Title( 137 ) ) );
			Assert.Equal( i136, output.LastIndexOf( Title( 136 ) ) );
			// Each of the three quests ends after one match, so each next match finds none.
			Assert.Equal( 3, Regex.Matches( output, "no match\n" ).Count );
			Assert.All( AppData.GetInstance().qmData_, q => Assert.Equal( 1, q.trophy_ ) );
			Assert.Equal( 2, UserData.GetInstance().GetMatchInfoJoin() );
		}
	}
}
