using data;
using game;
using bririlin.unity.util;
using main;
using java.lang;
using UnityEngine;

namespace data
{
	public class PlayerData : BaseData
	{
		public const int PHY_PARAM_MAX = 100;

		public string name_;
		public int faceImg_;
		/// <summary>
		/// 0 GK, 1 DF, 2 MF, 3 FW.
		/// </summary>
		public int role_;
		public int lv_;
		public int[] basePhysical_;
		public int[] paramPhysical_;
		public int[] trainingPoint_ = new int[ 5 ];
		/// <summary>
		/// Ranks 0..4 for GK, DF, MF, FW in that order.
		/// </summary>
		public int[] posRank_;
		public int salary_;
		public bool member_;

		public int game_goalInLeague_;
		public int game_goalConsecutive_;
		public int game_goalTotal_;
		public int matchNum_;

		public PlayerData( string src )
		{
			Load( src );
		}

		/// <summary>
		/// Columns in order: id, name, faceImg, role, lv, physical (five values joined by ","),
		/// posRank (four values GK,DF,MF,FW joined by ","), salary, member (1/0), new (1/0).
		/// Members start at state_ 1, others at 0. Fewer list values than five or four throw.
		/// </summary>
		public void Load( string src )
		{
			int count = 0;
			string[] str;

			str = StringUtil.Split (src, "\t");
			id_			= JInteger.ParseInt( str[count++] );
			name_		= str[count++];
			faceImg_	= JInteger.ParseInt( str[count++] );
			role_		= JInteger.ParseInt( str[count++] );
			lv_			= JInteger.ParseInt( str[count++] );
			basePhysical_	= ParseInts( StringUtil.Split (str[count++], ","), 5 );
			paramPhysical_	= (int[])basePhysical_.Clone();
			posRank_	= ParseInts( StringUtil.Split (str[count++], ","), 4 );
			salary_		= JInteger.ParseInt( str[count++] );
			member_		= JInteger.ParseInt( str[count++] ) == 1;
			new_		= JInteger.ParseInt( str[count++] ) == 1;
			state_		= member_ ? 1 : 0;
		}

		/// <summary>
		/// Sets the level and recomputes each physical value as base plus training points.
		/// </summary>
		public void SetLv( int lv )
		{
			lv_ = lv;
			for ( int k = 0; k < paramPhysical_.Length; k++ ) {
				paramPhysical_[ k ] = basePhysical_[ k ] + trainingPoint_[ k ];
			}
		}

		public int GetSallay()
		{
			return salary_;
		}

		/// <summary>
		/// True when any player in the member list is new.
		/// </summary>
		public static bool IsExistNew()
		{
			java.util.Vector mem = UserData.GetInstance().memberPDataList_;
			for ( int i = 0; i < mem.Size(); i++ ) {
				if ( ( (PlayerData)mem.ElementAt( i ) ).new_ ) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Bar width for a value out of PHY_PARAM_MAX; e.g. 50 over 40 pixels gives 20.
		/// </summary>
		public static int GetPhyParamBarW( int v, int w )
		{
			return v * w / PHY_PARAM_MAX;
		}

		/// <summary>
		/// cat is 0 GK, 1 DF, 2 MF, 3 FW.
		/// </summary>
		public static int GetPositionRank( int cat, PlayerData p )
		{
			return p.posRank_[ cat ];
		}
	};
}
