/*
 * Parses one tab-separated map chip match row into id, name, image, seb and flag, in that order,
 * without the fence column that MapchipMain reads.
 */
using data;
using game;
using bririlin.unity.util;
using main;
using java.lang;
using UnityEngine;

namespace data
{
	public class MapchipMatch : BaseData
	{
		/// <summary>
		/// These bit values differ from MapchipMain's; for example, 0x0004 is snow here but season
		/// change there.
		/// </summary>
		public const int FLAG_GROUND					= 0x0001;
		public const int FLAG_GROUND_CHANGE				= 0x0002;
		public const int FLAG_GROUND_SNOW				= 0x0004;
		public const int FLAG_GROUND_DESERT				= 0x0008;
		public const int FLAG_GROUND_GRAVEL				= 0x0010;

		public static AppData apdat_;
		public static UserData udat_;

		public string name_;
		public int img_;
		public int seb_;

		public MapchipMatch()
		{
			apdat_ = AppData.GetInstance();
			udat_ = UserData.GetInstance();
		}

		public MapchipMatch( string src )
		{
			apdat_ = AppData.GetInstance();
			udat_ = UserData.GetInstance();

			Load( src );
		}
		
		public void Load( string src )
		{
			int count = 0;
			string[] str;
			
			// A row with fewer than five columns throws when str is indexed, and any extra columns
			// are ignored.
			str = StringUtil.Split (src, "\t");
			id_			= JInteger.ParseInt( str[count++] );
			name_		= str[count++];
			img_		= JInteger.ParseInt( str[count++] );
			seb_		= JInteger.ParseInt( str[count++] );
			flag_		= JInteger.ParseInt( str[count++] );
		}
	};
}
