using java.util;

namespace game
{
	/// <summary>
	/// The match in play: the two teams, the score and the user's scorers.
	/// </summary>
	public class GameManager
	{
		/// <summary>
		/// [0] the user's team, [1] the opponent.
		/// </summary>
		public int[] teamId_ = new int[2];

		public int[] score_ = new int[2];

		/// <summary>
		/// JInteger player ids of the user's team, one entry a goal.
		/// </summary>
		public Vector scorerListUserTeam = new Vector();

		public bool halfTime;
	}
}
