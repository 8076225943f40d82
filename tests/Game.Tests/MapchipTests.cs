/*
 * Checks the two kinds of map tile loaded at start, the main tiles and the match tiles, field by
 * field for one tile of each, and checks that a tile line one field short throws
 * IndexOutOfRangeException.
 */
using System;

using data;
using main;
using Xunit;

namespace Game.Tests
{
	public class MapchipTests
	{
		[Fact]
		public void TheStartReadsTheTilesOfBothKinds()
		{
			Start.Run( "" );
			AppData apdat = AppData.GetInstance();
			Assert.Equal( new[] { 4, 3 }, new[] { apdat.mapchipMain_.Length, apdat.mapchipMatch_.Length } );
			MapchipMain tree = apdat.mapchipMain_[ 1 ];
			Assert.Equal( new object[] { 1, "木", 0, 1, 0, MapchipMain.FLAG_GROUND | MapchipMain.FLAG_TREE },
				new object[] { tree.id_, tree.name_, tree.img_, tree.seb_, tree.fenceId_, tree.flag_ } );
			MapchipMatch snow = apdat.mapchipMatch_[ 1 ];
			Assert.Equal( new object[] { 1, 0, 1, MapchipMatch.FLAG_GROUND | MapchipMatch.FLAG_GROUND_SNOW },
				new object[] { snow.id_, snow.img_, snow.seb_, snow.flag_ } );
		}

		[Fact]
		public void ATileLineOfTooFewFieldsThrows()
		{
			Start.Run( "" );
			Action<string>[] loads = { s => new MapchipMain().Load( s ), s => new MapchipMatch().Load( s ) };
			// A main tile line has six fields and a match tile line five; removing everything from
			// the last tab leaves one field too few.
			string[] lines = { "1\tA\t0\t1\t0\t257", "1\tA\t0\t1\t5" };
			for ( int i = 0; i < 2; i++ ) {
				loads[ i ]( lines[ i ] );
				Assert.Throws<IndexOutOfRangeException>( () => loads[ i ]( lines[ i ].Remove( lines[ i ].LastIndexOf( '\t' ) ) ) );
			}
		}
	}
}
