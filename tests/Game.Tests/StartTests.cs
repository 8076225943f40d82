/*
 * Runs the edit menu, a draw, an unknown command and a table request through Start.Run, and checks
 * the menu and help text, the formation grid and the replies.
 */
using main;
using Xunit;

namespace Game.Tests
{
	public class StartTests
	{
		[Fact]
		public void EditOpensTheMenuAndUnknownCommandsAreAnswered()
		{
			// Then the formation grid: two rows of three, all in view.
			string output = Start.Run( "edit\ndraw\nfoo\ntable\nok\nok\nwait 9\ndraw\n" );
			Assert.Contains( "fill 0 140 240 100\n", output );
			Assert.Contains( "fill 221 260 3 59\n", output );
			// Every menu entry is drawn with the mode 2 prefix.
			foreach ( string entry in game.UserData.GetInstance().MENU_STR ) {
				Assert.Contains( " 2 " + entry + "\n", output );
			}
			Assert.Contains( "text2 36 228 " + game.UserData.GetInstance().HELP_STR[ 0 ], output );
			Assert.Contains( "unknown command: foo", output );
			// A table asked for outside a league is answered with "no league".
			Assert.Contains( "no league", output );
		}
	}
}
