using data;
using game;
using bririlin.unity.util;
using main;
using java.lang;
using UnityEngine;

namespace data
{
	public class EventData : BaseData
	{
		/// <summary>
		/// May hold {0} and {1} for the event's arguments.
		/// </summary>
		public string text_;

		public EventData( string src )
		{
			Load( src );
		}

		/// <summary>
		/// Columns in order: id (the event id, not a row index), text.
		/// </summary>
		public void Load( string src )
		{
			int count = 0;
			string[] str;

			str = StringUtil.Split (src, "\t");
			id_			= JInteger.ParseInt( str[count++] );
			text_		= str[count++];
		}
	};
}
