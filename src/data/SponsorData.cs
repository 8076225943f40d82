using data;
using game;
using bririlin.unity.util;
using main;
using java.lang;
using UnityEngine;

namespace data
{
	public class SponsorData : BaseData
	{
		public string name_;
		public int satisfaction_;
		public bool contract_;

		public SponsorData( string src )
		{
			Load( src );
		}

		/// <summary>
		/// Columns in order: id, name, satisfaction, contract (1/0).
		/// </summary>
		public void Load( string src )
		{
			int count = 0;
			string[] str;

			str = StringUtil.Split (src, "\t");
			id_				= JInteger.ParseInt( str[count++] );
			name_			= str[count++];
			satisfaction_	= JInteger.ParseInt( str[count++] );
			contract_		= JInteger.ParseInt( str[count++] ) == 1;
		}

		/// <summary>
		/// After a match, each contracted sponsor's satisfaction moves by -10..10 from the match
		/// evaluation 0..1000; 500 (no change) gives 0.
		/// </summary>
		public static void UpdateSatisFactPoint()
		{
			SponsorData[] list = AppData.GetInstance().sponsorData_;
			int d = GameUtil.RateConvert( UserData.GetInstance().game_matchEva_, 0, 1000, -10, 10, true );
			for ( int i = 0; i < list.Length; i++ ) {
				if ( list[ i ].contract_ ) {
					list[ i ].satisfaction_ += d;
				}
			}
		}
	};
}
