using data;
using game;
using bririlin.unity.util;
using main;
using java.lang;
using UnityEngine;

namespace data
{
	public class FanBonusData : BaseData
	{
		/// <summary>
		/// Row indexes of the league bonuses in the table.
		/// </summary>
		public const int FB_LEAGUE_AMA			= 0;
		public const int FB_LEAGUE_REGI			= 1;
		public const int FB_LEAGUE_ALL			= 2;
		public const int FB_LEAGUE_WORLD		= 3;
		public const int FB_LEAGUE_BRIRILIN		= 4;

		public string name_;
		/// <summary>
		/// The save day when the bonus was won, copied from save_.ints[1..3].
		/// </summary>
		public int[] achiveDay_ = new int[ 3 ];

		public FanBonusData( string src )
		{
			Load( src );
		}

		/// <summary>
		/// Columns in order: id, name.
		/// </summary>
		public void Load( string src )
		{
			int count = 0;
			string[] str;

			str = StringUtil.Split (src, "\t");
			id_			= JInteger.ParseInt( str[count++] );
			name_		= str[count++];
		}
	};
}
