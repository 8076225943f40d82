using data;
using game;
using bririlin.unity.util;
using main;
using java.lang;
using UnityEngine;

namespace data
{
	public class TeamData : BaseData
	{
		public string name_;
		public int war_offence_;
		public int war_deffence_;
		public int warPotential_;
		/// <summary>
		/// The league goal tally; League_resetScore clears it.
		/// </summary>
		public int[] goalScore_ = new int[ 1 ];

		public TeamData( string src )
		{
			Load( src );
		}

		/// <summary>
		/// Columns in order: id, name, war_offence, war_deffence, warPotential.
		/// </summary>
		public void Load( string src )
		{
			int count = 0;
			string[] str;

			str = StringUtil.Split (src, "\t");
			id_				= JInteger.ParseInt( str[count++] );
			name_			= str[count++];
			war_offence_	= JInteger.ParseInt( str[count++] );
			war_deffence_	= JInteger.ParseInt( str[count++] );
			warPotential_	= JInteger.ParseInt( str[count++] );
		}

		/// <summary>
		/// Adds goals to the league tally; isUser does not change the sum.
		/// </summary>
		public void SetScore( int goals, bool isUser )
		{
			goalScore_[ 0 ] += goals;
		}

		public void AddTeamEva( int d )
		{
			warPotential_ += d;
		}
	};
}
