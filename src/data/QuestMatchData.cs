using data;
using game;
using bririlin.unity.util;
using main;
using java.lang;
using UnityEngine;

namespace data
{
	public class QuestMatchData : BaseData
	{
		public string name_;
		/// <summary>
		/// Opponent team ids in the order they are played.
		/// </summary>
		public int[] matchEnemy_;
		/// <summary>
		/// 0 none, 1 took part, 4 won.
		/// </summary>
		public int trophy_;
		public string execsScript_;
		public string execsScript2_;

		public QuestMatchData( string src )
		{
			Load( src );
		}

		/// <summary>
		/// Columns in order: id, name, matchEnemy (team ids joined by ","), execsScript (first
		/// win), execsScript2 (win again).
		/// </summary>
		public void Load( string src )
		{
			int count = 0;
			string[] str;
			string[] list;

			str = StringUtil.Split (src, "\t");
			id_			= JInteger.ParseInt( str[count++] );
			name_		= str[count++];
			list		= StringUtil.Split (str[count++], ",");
			matchEnemy_	= ParseInts( list, list.Length );
			execsScript_	= str[count++];
			execsScript2_	= str[count++];
		}

		/// <summary>
		/// Only raises trophy_; a lower n is ignored.
		/// </summary>
		public void SetGetTrophy( int n )
		{
			if ( n > trophy_ ) {
				trophy_ = n;
			}
		}
	};
}
