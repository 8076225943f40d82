using data;
using game;
using bririlin.unity.util;
using main;
using java.lang;
using UnityEngine;

namespace data
{
	public class TradeData : BaseData
	{
		/// <summary>
		/// Index into AppData.pData_.
		/// </summary>
		public int playerId_;

		public TradeData( string src )
		{
			Load( src );
		}

		/// <summary>
		/// Columns in order: id, playerId.
		/// </summary>
		public void Load( string src )
		{
			int count = 0;
			string[] str;

			str = StringUtil.Split (src, "\t");
			id_			= JInteger.ParseInt( str[count++] );
			playerId_	= JInteger.ParseInt( str[count++] );
		}

		/// <summary>
		/// True when the traded player is already in the member list.
		/// </summary>
		public bool IsPlayerInMember()
		{
			PlayerData p = AppData.GetInstance().pData_[ playerId_ ];
			return UserData.GetInstance().memberPDataList_.IndexOf( p ) != -1;
		}
	};
}
