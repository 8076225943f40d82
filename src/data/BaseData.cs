using data;
using game;
using bririlin.unity.util;
using main;
using java.lang;
using UnityEngine;

namespace data
{
	public class BaseData
	{
		public int id_;
		public int flag_;
		public int state_;
		public bool new_;

		/// <summary>
		/// Sets state_. An entry that becomes available (state_ 0 to 1) is marked new; any other
		/// change leaves new_ as it is.
		/// </summary>
		public void ChangeState( int s )
		{
			if ( ( state_ == 0 ) && ( s == 1 ) ) {
				new_ = true;
			}
			state_ = s;
		}

		public bool IsNew()
		{
			return new_;
		}

		/// <summary>
		/// The first n fields of a list column as ints; fewer than n throw.
		/// </summary>
		protected static int[] ParseInts( string[] list, int n )
		{
			int[] values = new int[ n ];
			for ( int i = 0; i < n; i++ ) {
				values[ i ] = JInteger.ParseInt( list[ i ] );
			}
			return values;
		}
	};
}
