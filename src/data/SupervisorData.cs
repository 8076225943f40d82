/*
 * Holds one supervisor row read from a tab-separated line, with id, name and level filled in
 * column order by the constructor, and lets the level be changed afterwards.
 */
using data;
using game;
using bririlin.unity.util;
using main;
using java.lang;
using UnityEngine;

namespace data
{
	public class SupervisorData : BaseData
	{
		public string name_;
		public int lv_;
		public int winTotal_;

		public SupervisorData( string src )
		{
			Load( src );
		}

		/// <summary>
		/// Columns in order: id, name, lv.
		/// </summary>
		public void Load( string src )
		{
			// count moves one column per field read, so each field must be read at its column's
			// position.
			int count = 0;
			string[] str;

			str = StringUtil.Split (src, "\t");
			id_			= JInteger.ParseInt( str[count++] );
			name_		= str[count++];
			lv_			= JInteger.ParseInt( str[count++] );
		}

		public void SetLv( int lv )
		{
			lv_ = lv;
		}
	};
}
