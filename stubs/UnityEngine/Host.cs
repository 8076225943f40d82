// Stand-in for the Unity engine, and for the match play that this code base does not hold: it
// creates the start, calls Start(), then runs one command a line from standard input, runs frames
// and prints. The town and match views start and end the matches; `result` only hands them the
// typed score, spectators and scorers.
using System;
using System.IO;
using System.Linq;

using data;
using game;
using main;
using java.lang;
using bririlin.unity.form;
using bririlin.unity.ui;

namespace UnityEngine
{
	public class Host
	{
		private readonly GameMain start_ = new GameMain();

		public static int Main( string[] args )
		{
			new Host( args.Length > 0 ? args[ 0 ] : null ).Run( Console.In, Console.Out );
			return 0;
		}

		/// <summary>
		/// The engine's part at launch: the key input, the form manager, then the start.
		/// </summary>
		public Host( string sysSavePath )
		{
			new bririlin.unity.ui.Canvas();
			new FormManager();
			start_.sysSavePath_ = sysSavePath;
			start_.Start();
		}

		public void Run( TextReader input, TextWriter output )
		{
			string line;
			while ( ( line = input.ReadLine() ) != null ) {
				try {
					Command( line.Trim().Split( ' ', StringSplitOptions.RemoveEmptyEntries ), output );
				}
				catch ( FormatException ) {
					output.WriteLine( "bad number: " + line );
				}
			}
		}

		/// <summary>
		/// One frame with these keys held.
		/// </summary>
		private void Frame( int keys )
		{
			bririlin.unity.ui.Canvas.GetInstance().SetKeys( keys );
			surface.GameView.touches_.Clear();
			start_.Update();
			bririlin.unity.ui.Canvas.GetInstance().SetKeys( 0 );
		}

		private void Command( string[] words, TextWriter output )
		{
			AppData apdat = AppData.GetInstance();
			UserData udat = UserData.GetInstance();
			string name = words.Length > 0 ? words[ 0 ] : "";
			int key = Array.IndexOf( new[] { "left", "up", "right", "down", "ok", "soft1", "soft2" }, name );
			if ( key >= 0 ) {
				Frame( bririlin.unity.ui.Canvas.LEFT << key );
			}
			else if ( name == "wait" ) {
				for ( int i = int.Parse( words[ 1 ] ); i > 0; i-- ) {
					Frame( 0 );
				}
			}
			else if ( name == "draw" ) {
				foreach ( string l in start_.graphics_ == null ? new string[ 0 ] : start_.graphics_.lines_.ToArray() ) {
					output.WriteLine( l );
				}
			}
			else if ( name == "table" ) {
				if ( udat.league_data_ == null ) {
					output.WriteLine( "no league" );
					return;
				}
				output.WriteLine( "rank\tteam\tpts\tW\tD\tL\tF\tA\tGD" );
				foreach ( int[] row in udat.league_data_.OrderBy( r => r[ 7 ] ) ) {
					output.WriteLine( row[ 7 ] + "\t" + apdat.tData_[ row[ 8 ] ].name_ + "\t" + string.Join( "\t", row.Take( 7 ) ) );
				}
			}
			else if ( name == "edit" ) {
				apdat.frmGame_.ChangeState( 1 );
				Frame( 0 );
			}
			else if ( name == "league" ) {
				udat.League_start( int.Parse( words[ 1 ] ) );
				Frame( 0 );
			}
			else if ( name == "quest" ) {
				udat.Qm_start( int.Parse( words[ 1 ] ) );
				Frame( 0 );
			}
			else if ( ( name == "match" ) && !IsMatchBegun( apdat ) ) {
				int enemy = apdat.frmGame_.StartNextMatch();
				output.WriteLine( enemy < 0 ? "no match" : "opponent: " + apdat.tData_[ enemy ].name_ );
				Frame( 0 );
			}
			else if ( ( name == "halftime" ) && IsMatchBegun( apdat ) ) {
				apdat.frmSoccer_.StartHalfTime();
				Frame( 0 );
			}
			else if ( ( name == "result" ) && IsMatchBegun( apdat ) ) {
				udat.gm_.score_[ 0 ] = int.Parse( words[ 1 ] );
				udat.gm_.score_[ 1 ] = int.Parse( words[ 2 ] );
				apdat.frmSoccer_.customerNum[ 0 ] = int.Parse( words[ 3 ] );
				for ( int i = 4; i < words.Length; i++ ) {
					udat.gm_.scorerListUserTeam.AddElement( new JInteger( int.Parse( words[ i ] ) ) );
				}
				apdat.frmSoccer_.EndMatch();
				Frame( 0 );
			}
			else if ( ( name == "halftime" ) || ( name == "result" ) ) {
				output.WriteLine( "no match begun" );
			}
			else if ( name == "match" ) {
				output.WriteLine( "match begun" );
			}
			else {
				output.WriteLine( "unknown command: " + string.Join( " ", words ) );
			}
		}

		private static bool IsMatchBegun( AppData apdat )
		{
			return ( apdat.frmSoccer_ != null ) && apdat.frmSoccer_.IsOpen();
		}
	}
}
