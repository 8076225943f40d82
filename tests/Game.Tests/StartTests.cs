using main;
using Xunit;

namespace Game.Tests
{
	public class StartTests
	{
		[Fact]
		public void EditOpensTheMenuAndUnknownCommandsAreAnswered()
		{
			string output = Start.Run( "edit\ndraw\nfoo\ntable\n" );
			foreach ( string entry in game.UserData.GetInstance().MENU_STR ) {
				Assert.Contains( " 2 " + entry + "\n", output );
			}
			Assert.Contains( "text2 36 228 " + game.UserData.GetInstance().HELP_STR[ 0 ], output );
			Assert.Contains( "unknown command: foo", output );
			Assert.Contains( "no league", output );
		}
	}
}
