/*
 * Writes system saves to temporary files and starts the program on them, checking that their
 * blocks override a new game. The saves cover player levels and training, formation flags, tenant
 * and supervisor levels, and trade states. It also checks that an empty players block keeps the
 * defaults, and that a short block or a cut file ends in EndOfStreamException.
 */
using System;
using System.IO;
using System.Linq;

using data;
using main;
using Xunit;

namespace Game.Tests
{
	public class CarryOverTests
	{
		/// <summary>
		/// Reverses the bytes BitConverter gives for each int, which is big-endian order on a
		/// little-endian machine.
		/// </summary>
		private static byte[] Ints( params int[] v )
		{
			return v.SelectMany( x => BitConverter.GetBytes( x ).Reverse() ).ToArray();
		}

		/// <summary>
		/// A system save of 15 ints and the blocks, less its last cut bytes.
		/// </summary>
		private static string Save( int cut, params byte[][] blocks )
		{
			// Layout: the int 15, sixty zero bytes, the block count, then each block as its byte
			// length followed by its bytes.
			byte[] file = Ints( 15 ).Concat( new byte[ 60 ] ).Concat( Ints( blocks.Length ) )
				.Concat( blocks.SelectMany( b => Ints( b.Length ).Concat( b ) ) ).ToArray();
			// A fresh Guid name keeps each save in its own file.
			string path = Path.Combine( Path.GetTempPath(), Guid.NewGuid() + ".sav" );
			File.WriteAllBytes( path, file.Take( file.Length - cut ).ToArray() );
			return path;
		}

		[Fact]
		public void ANewGameTakesOverTheSystemSave()
		{
			// Each player: level 20 + id, then training points 1..5.
			byte[] players = Enumerable.Range( 0, 16 ).SelectMany( i => Ints( 20 + i, 1, 2, 3, 4, 5 ) ).ToArray();
			byte[] formations = { 0, 0, 0, 0, 0, 0, 1 };
			// Save 2 drops a player's first four bytes but writes the shorter length, so the
			// player data runs out. Save 3 cuts two bytes off the end of the file.
			string[] paths = {
				Save( 0, players, formations, Ints( 4, 5, 6 ), Ints( 7, 8, 9 ), new byte[] { 1, 0, 1 } ),
				Save( 0, new byte[ 0 ], formations ),
				Save( 0, players.Skip( 4 ).ToArray() ),
				Save( 2, players )
			};
			try {
				// The formation grid, then the members shown by level (display mode 3).
				string output = Start.Run( "edit\nok\nok\nwait 9\ndraw\nsoft2\nwait 9\nright\nok\nok\nwait 9\nsoft1\nsoft1\nsoft1\ndraw\n", paths[ 0 ] );
				AppData apdat = AppData.GetInstance();
				for ( int i = 0; i <= 10; i++ ) {
					// Players 0 to 10 are shown with their saved levels, 20 to 30.
					Assert.Contains( " 4 " + ( 20 + i ) + "\n", output );
				}
				Assert.Equal( new[] { 56, 62, 53, 49, 85 }, apdat.pData_[ 0 ].paramPhysical_ );
				string[] lines = output.Split( '\n' );
				// Formation 6's flag byte is 1, so the grid cell under its name has no NEW mark.
				// The range check also fails if the name is missing or on the last line.
				int cell = Array.FindIndex( lines, l => l.EndsWith( " " + apdat.formationData_[ 6 ].name_ ) );
				Assert.InRange( cell, 0, lines.Length - 2 );
				Assert.DoesNotContain( "NEW", lines[ cell + 1 ] );
				// Blocks 3 and 4 give the tenant levels 4, 5, 6 and the supervisor levels 7, 8, 9.
				Assert.Equal( new[] { 4, 5, 6, 7, 8, 9 }, apdat.tenantData_.Select( t => t.lv_ ).Concat( apdat.svisorData_.Select( s => s.lv_ ) ) );
				Assert.Equal( new[] { 1, 0, 2 }, apdat.tradeData_.Select( t => t.state_ ) );

				// An empty block leaves the players as a new game has them.
				Start.Run( "", paths[ 1 ] );
				PlayerData first = AppData.GetInstance().pData_[ 0 ];
				Assert.Equal( 3, first.lv_ );
				Assert.Equal( first.basePhysical_, first.paramPhysical_ );
				Assert.Equal( 1, AppData.GetInstance().formationData_[ 6 ].state_ );

				Assert.Throws<EndOfStreamException>( () => Start.Run( "", paths[ 2 ] ) );
				Assert.Throws<EndOfStreamException>( () => Start.Run( "", paths[ 3 ] ) );
			}
			finally {
				foreach ( string path in paths ) {
					File.Delete( path );
				}
			}
		}
	}
}
