using data;
using game;
using bririlin.unity.util;
using main;
using java.lang;
using UnityEngine;

namespace data
{
	public class FormationData : BaseData
	{
		public string name_;
		public string explain_;
		/// <summary>
		/// 11 cells of { [0] 0..8 top to bottom, [1] 0..8 right to left }; cell 0 is the keeper.
		/// [1] 6..8 is DF, 3..5 MF, 0..2 FW.
		/// </summary>
		public int[][] formation_;

		public FormationData( string src )
		{
			Load( src );
		}

		/// <summary>
		/// Columns in order: id, name, explain, flag, state (0 locked / 1 unlocked), new (1/0),
		/// then 11 cells each "a,b". A cell with fewer than two values throws.
		/// </summary>
		public void Load( string src )
		{
			int count = 0;
			string[] str;

			str = StringUtil.Split (src, "\t");
			id_			= JInteger.ParseInt( str[count++] );
			name_		= str[count++];
			explain_	= str[count++];
			flag_		= JInteger.ParseInt( str[count++] );
			state_		= JInteger.ParseInt( str[count++] );
			new_		= JInteger.ParseInt( str[count++] ) == 1;
			formation_	= new int[ 11 ][];
			for ( int i = 0; i < 11; i++ ) {
				formation_[ i ] = ParseInts( StringUtil.Split (str[count++], ","), 2 );
			}
		}

		public static void RemoveNew()
		{
			FormationData[] list = AppData.GetInstance().formationData_;
			for ( int i = 0; i < list.Length; i++ ) {
				list[ i ].new_ = false;
			}
		}

		/// <summary>
		/// True when an unlocked formation is new; locked ones are ignored.
		/// </summary>
		public static bool IsExistNew()
		{
			FormationData[] list = AppData.GetInstance().formationData_;
			for ( int i = 0; i < list.Length; i++ ) {
				if ( ( list[ i ].state_ != 0 ) && list[ i ].new_ ) {
					return true;
				}
			}
			return false;
		}

		/// <summary>
		/// Gives each of the 11 starters (memberPDataList_[0..10]) the role of its cell in the
		/// selected formation: 0 for the keeper, then [1] 6..8 DF (1), 3..5 MF (2), 0..2 FW (3).
		/// </summary>
		public static void UpdateStamemRole()
		{
			UserData udat = UserData.GetInstance();
			int[][] formation = AppData.GetInstance().formationData_[ udat.selectFormationId_ ].formation_;
			for ( int i = 0; i < formation.Length; i++ ) {
				PlayerData p = (PlayerData)udat.memberPDataList_.ElementAt( i );
				if ( i == 0 ) {
					p.role_ = 0;
				}
				else if ( formation[ i ][ 1 ] >= 6 ) {
					p.role_ = 1;
				}
				else if ( formation[ i ][ 1 ] >= 3 ) {
					p.role_ = 2;
				}
				else {
					p.role_ = 3;
				}
			}
		}
	};
}
