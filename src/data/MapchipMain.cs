/*
 * Parses one tab-separated map chip row into id, name, image, seb, fence id and flag, read in that
 * fixed column order. Both constructors store the AppData and UserData singletons in static fields
 * that all instances share.
 */
using data;
using game;
using bririlin.unity.util;
using main;
using java.lang;
using UnityEngine;

namespace data
{
	public class MapchipMain : BaseData
	{
		/// <summary>
		/// Each flag is a distinct bit, so flag_ may combine several; for example, 0x0101 means
		/// FLAG_GROUND and FLAG_TREE.
		/// </summary>
		public const int FLAG_GROUND					= 0x0001;
		public const int FLAG_OUT_MAP					= 0x0002;
		public const int FLAG_GROUND_SEASON_CHANGE		= 0x0004;
		public const int FLAG_GROUND_GROUND				= 0x0008;
		public const int FLAG_GROUND_SNOW				= 0x0010;
		public const int FLAG_GROUND_GRAVEL				= 0x0020;
		public const int FLAG_GROUND_GRASS2				= 0x0040;
		public const int FLAG_VACANT					= 0x0080;
		public const int FLAG_TREE						= 0x0100;
		public const int FLAG_FENCE_GRASS				= 0x0200;

		public static AppData apdat_;
		public static UserData udat_;

		public string name_;
		public int img_;
		public int seb_;
		public int fenceId_;

		public MapchipMain()
		{
			apdat_ = AppData.GetInstance();
			udat_ = UserData.GetInstance();
		}

		public MapchipMain( string src )
		{
			apdat_ = AppData.GetInstance();
			udat_ = UserData.GetInstance();

			Load( src );
		}
		
		public void Load( string src )
		{
			int count = 0;
			string[] str;
			
			// A row with fewer than six columns throws when str is indexed, and any extra columns
			// are ignored.
			str = StringUtil.Split (src, "\t");
			id_			= JInteger.ParseInt( str[count++] );
			name_		= str[count++];
			img_		= JInteger.ParseInt( str[count++] );
			seb_		= JInteger.ParseInt( str[count++] );
			fenceId_	= JInteger.ParseInt( str[count++] );
			flag_		= JInteger.ParseInt( str[count++] );
		}
	};
}
