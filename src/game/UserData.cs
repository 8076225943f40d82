/*
 * Tracks the club through league and quest competitions, folds each finished match into the saved
 * statistics, and builds the grouped rows for the lineup-edit screen. A league runs in this order:
 * League_start, then for each round GetNextBattleLeagueIndex to find the user's pairing, the
 * played match, and League_update. League_update simulates the other pairings with GetTeamScore,
 * updates the standings in league_data_, and calls League_finish after the last round. Team id 0
 * gets special handling throughout: its matches take the real gm_ scores instead of simulated
 * ones. Quest matches run Qm_start, then Qm_update after each match. Update_gameParam reads
 * matchInfoJoin_ to decide whether goals count as league goals, and ChangeEditPhase rebuilds the
 * position lists through SetMemberChangeList.
 */
using System;

using bririlin.lib;
using bririlin.unity.stream;
using bririlin.common.cfg;

using java.io;
using java.lang;
using java.util;

using bririlin.unity.util;
using bririlin.unity.form;

using data;
using main;

namespace game
{
	public partial class UserData
	{
		public void SetMatchInfoJoin(int join)
		{
			matchInfoJoin_ = join;
		}

		/// <summary>
		/// 0 league, 1 quest, 2 none.
		/// </summary>
		public int GetMatchInfoJoin()
		{
			return matchInfoJoin_;
		}

		/// <summary>
		/// Joins the league: a fresh table, one row a slot of matchEnemy_, ranked in slot order.
		/// </summary>
		public void League_start(int id)
		{
			selectLeagueId_ = id;
			// The team count is the length of the league's enemy list. League_finish reads
			// GetLeagueData(0), so it expects team id 0 to appear somewhere in this list.
			league_teamNum_ = apdat_.leagueData_[id].matchEnemy_.Length;
			league_setu_ = 0;
			league_data_ = new int[league_teamNum_][];
			league_dispOlder_ = new int[league_teamNum_][];
			for( int i = 0; i < league_teamNum_; i++ )
			{
				// Row layout used by every league method: index 0 points, 1 wins, 2 draws, 3
				// losses, 4 goals for, 5 goals against, 6 goal difference, 7 rank, 8 team id. Rank
				// starts as slot+1 and every count starts at zero.
				league_data_[i] = new int[9];
				league_data_[i][7] = i + 1;
				league_data_[i][8] = apdat_.leagueData_[id].matchEnemy_[i];
				league_dispOlder_[i] = new int[3];
			}
			// There are n/2 pairs per round; with n=4 that gives 2 pairs in each of 3 rounds.
			// retNextBattleData is one buffer that GetNextBattleLeagueIndex refills and returns on
			// every call.
			league_fightCombi_ = new int[league_teamNum_ / 2][];
			league_fightResult_ = new int[league_teamNum_ / 2][];
			for( int i = 0; i < league_teamNum_ / 2; i++ )
			{
				league_fightCombi_[i] = new int[2];
				league_fightResult_[i] = new int[2];
			}
			retNextBattleData = new int[2];
			SetMatchInfoJoin(0);
		}

		/// <summary>
		/// The pairs of slots of round setu by the circle method: slot 0 stays, the others turn
		/// one place a round, so over rounds 0..n-2 every two slots meet once.
		/// </summary>
		public void SetFightCombi(int setu)
		{
			// Trace with n=4 (turn=3): round 0 gives (0,1),(2,3); round 1 gives (0,2),(3,1); round
			// 2 gives (0,3),(1,2). Slots 1..n-1 come out of the mod-plus-one arithmetic, so slot 0
			// is never produced there.
			int turn = league_teamNum_ - 1;
			league_fightCombi_[0][0] = 0;
			league_fightCombi_[0][1] = setu % turn + 1;
			for( int i = 1; i < league_fightCombi_.Length; i++ )
			{
				league_fightCombi_[i][0] = (setu + i) % turn + 1;
				// Adding turn keeps the left operand non-negative, because i is always below the
				// pair count and so never exceeds setu+turn.
				league_fightCombi_[i][1] = (setu - i + turn) % turn + 1;
			}
		}

		public void Qm_start(int id)
		{
			selectQmId_ = id;
			battleQmIndex_ = 0;
			SetMatchInfoJoin(1);
		}

		/// <summary>
		/// Adds n to the club's record of kind: 1 won, 2 drawn, 3 lost.
		/// </summary>
		public void AddTestPlayerParam(int kind, int n)
		{
			// kind is used directly as an index, and Update_gameParam passes 1 to 3, so
			// testPlayerParam_ needs at least four entries.
			testPlayerParam_[kind] += n;
		}

		public void AddTPlayBattleRecode(int teamId, int scoreFor, int scoreAgainst)
		{
			// Keyed by the opponent's team id; entry 0 sums the goals the club scored against that
			// team and entry 1 the goals it conceded.
			tPlayBattleRecode_[teamId][0] += scoreFor;
			tPlayBattleRecode_[teamId][1] += scoreAgainst;
		}

		public void RecordAddCustomerNum(int num)
		{
			// Keeps only the highest attendance seen so far, so equal or smaller numbers change
			// nothing.
			if( num > recordCustomerNum_ )
				recordCustomerNum_ = num;
		}

        //リーグ戦で次に対戦する相手のインデックス取得用の関数
        public int[] GetNextBattleLeagueIndex(int setu)
		{
			// Once setu reaches n-1 every round has been played, so there is no next opponent. The
			// returned array is the shared retNextBattleData buffer, and the next call overwrites
			// it.
			if( setu == league_teamNum_ - 1 )
			 return null;
			LeagueData league_data = apdat_.leagueData_[selectLeagueId_];
            SetFightCombi(setu);
			for( int i = 0; i < league_fightCombi_.Length; i++ )
			{
				// The result is the opponent's slot plus which side of the pair team id 0 holds: 0
				// for first, 1 for second. Example with n=4, setu 1 and id 0 in slot 3: pair (0,2)
				// misses, pair (3,1) matches on its first side, giving [1, 0].
				if( league_data.matchEnemy_[league_fightCombi_[i][0]] == 0 )
				{
					retNextBattleData[0] = league_fightCombi_[i][1];
					retNextBattleData[1] = 0;
					return retNextBattleData;
				}
				if( league_data.matchEnemy_[league_fightCombi_[i][1]] == 0 )
				{
					retNextBattleData[0] = league_fightCombi_[i][0];
					retNextBattleData[1] = 1;
					return retNextBattleData;
				}
			}
			// Reached only when no slot of the selected league holds team id 0.
			return null;
		}

		public int[] GetLeagueData(int teamId)
		{
			// The lookup goes through the slot order of matchEnemy_, which is the same order as
			// the rows of league_data_; a team not in the league gives null here and -1 in
			// GetLeagueDataIndex.
			LeagueData league_data = apdat_.leagueData_[selectLeagueId_];
			for( int i = 0; i < league_data.matchEnemy_.Length; i++ )
			{
				if( league_data.matchEnemy_[i] == teamId )
					return league_data_[i];
			}
			return null;
		}

		public int GetLeagueDataIndex(int teamId)
		{
			LeagueData league_data = apdat_.leagueData_[selectLeagueId_];
			for( int i = 0; i < league_data.matchEnemy_.Length; i++ )
			{
				if( league_data.matchEnemy_[i] == teamId )
					return i;
			}
			return -1;
		}

		public bool League_update()
		{
			// Update_league must run before the increment, because it pairs teams by the current
			// league_setu_.
			Update_league();
			league_setu_ ++;
			if( league_setu_ == league_teamNum_ - 1 )
			{
				League_finish();
				return true;
			}
			return false;
		}

		public void League_resetScore()
		{
			// Clears the per-league goal tallies of members and every team's goalScore_ entries
			// when a league ends.
			for( int i = 0; i < memberPDataList_.Size(); i++ )
			{
				PlayerData pdata = (PlayerData)memberPDataList_.ElementAt(i);
				pdata.game_goalInLeague_ = 0;
			}

			for( int i = 0;  i < apdat_.tData_.Length; i++ )
			{
				TeamData team_data = apdat_.tData_[i];
				for( int j = 0; j < team_data.goalScore_.Length; j++ )
					team_data.goalScore_[j] = 0;
			}
		}

		public void League_finish()
		{
			// The body runs only when all n-1 rounds have been counted; GetLeagueData(0) must then
			// return a row, or user_result is null.
			LeagueData league_data = apdat_.leagueData_[selectLeagueId_];
			//リーグ戦完了時
			if( league_setu_ == league_teamNum_ - 1 )
			{
				//リーグ戦完了
				//得失点クリア
				League_resetScore();
				int[] user_result = GetLeagueData(0);
				// The club's final rank is read from index 7 of its row. trophy_ is read before
				// the SetGetTrophy calls below, so it reflects the state from before this finish.
				if( user_result[7] == 1 )
				{
					if( league_data.trophy_ != 4 )
						apdat_.ExecuteScript(league_data.execsScript_, true, null, null, 0, 0, -1);
					else
						apdat_.ExecuteScript(league_data.execsScript2_, true, null, null, 0, 0, -1);
					if( Config.DEBUG_CMD )
						Log.Info("■UserData.java league_finish() league_data.trophy_ = " + league_data.trophy_);
					FanBonusData fdata = null;
					// League ids 0 to 4 each pick one fan bonus entry; any other id leaves fdata
					// null and awards nothing.
					if( league_data.id_ == 0 )
						fdata = apdat_.fanBonus_[FanBonusData.FB_LEAGUE_AMA];
					else if( league_data.id_ == 1 )
						fdata = apdat_.fanBonus_[FanBonusData.FB_LEAGUE_REGI];
					else if( league_data.id_ == 2 )
						fdata = apdat_.fanBonus_[FanBonusData.FB_LEAGUE_ALL];
					else if( league_data.id_ == 3 )
						fdata = apdat_.fanBonus_[FanBonusData.FB_LEAGUE_WORLD];
					else if( league_data.id_ == 4 )
						fdata = apdat_.fanBonus_[FanBonusData.FB_LEAGUE_BRIRILIN];
					// Only a bonus still in state 0 changes, so a repeat title neither re-awards
					// it nor restamps achiveDay_, which is copied from save_.ints[1] to [3].
					if( fdata != null && fdata.state_ == 0 )
					{
						fdata.ChangeState(1);
						fdata.achiveDay_[0] = apdat_.save_.ints[1];
						fdata.achiveDay_[1] = apdat_.save_.ints[2];
						fdata.achiveDay_[2] = apdat_.save_.ints[3];
					}
				}
				else
				{
					// Any rank other than first runs the third script with the rank passed as
					// text.
					apdat_.ExecuteScript(league_data.execsScript3_, true, "" + user_result[7], null, 0, 0, -1);
				}
				// SetGetTrophy(1) is called for every finish; the top three then also get 4, 3 or
				// 2 for ranks 1, 2 and 3.
				league_data.SetGetTrophy(1);
				if( user_result[7] >= 1 && user_result[7] <= 3 )
				{
					if( user_result[7] == 1 )
						league_data.SetGetTrophy(4);
					else if( user_result[7] == 2 )
						league_data.SetGetTrophy(3);
					else if( user_result[7] == 3 )
						league_data.SetGetTrophy(2);
				}
				if( Config.DEBUG_CMD )
					Log.Info("■UserData.java league_finish() 最終順位 = " + user_result[7]);
				league_data.userPriOlder_ = user_result[7];
				// Writes next season's order by final rank: the team ranked 2 lands at index 1.
				// matchEnemyNext_ therefore needs at least n entries.
				for( int i = 0; i < league_data_.Length; i++ )
				{
					int val = league_data_[i][8];
					int num = league_data_[i][7];
					league_data.matchEnemyNext_[num - 1] = val;
				}
				SetMatchInfoJoin(2);
			}
		}

        /// <summary>
        /// クエスト試合時の進行状況の更新を担当するメソッド
        /// </summary>
		public void Qm_update()
		{
			// The index advances before the check, so equalling the enemy count means the last
			// opponent has just been beaten.
			battleQmIndex_ ++;
			QuestMatchData q_data = apdat_.qmData_[selectQmId_];

			// SetGetTrophy(1) runs after every quest match whatever the score; only clearing the
			// whole quest also sets 4.
			q_data.SetGetTrophy(1);

			if( gm_.score_[0] > gm_.score_[1] )
			{
				if( battleQmIndex_ == q_data.matchEnemy_.Length )
				{
					// Clears the selection; q_data still refers to the quest, so the scripts below
					// run against the finished quest.
					selectQmId_ = -1;
					apdat_.frmGame_.ChangeState(0);
                    if (gm_.score_[0] > gm_.score_[1])
                    {
                        if (q_data.trophy_ != 4)
                            apdat_.ExecuteScript(q_data.execsScript_, true, null, null, 0, 0, -1);
                        else
                            apdat_.ExecuteScript(q_data.execsScript2_, true, null, null, 0, 0, -1);
                        q_data.SetGetTrophy(4);
                    }
                    
					SetMatchInfoJoin(2);
				}
                else
                {
                    // A win with opponents left raises event 134 with the quest name and keeps the
                    // join mode at 1, so the quest continues.
                    apdat_.ExecEvent(134, q_data.name_, null);
                }
			}
			else if( gm_.score_[0] == gm_.score_[1] )
			{
                apdat_.ExecEvent(135, null, null);
                SetMatchInfoJoin(2);
            }
			else
			{
				// The first loss raises event 136 and any later loss 137; draws and losses both
				// end the quest with mode 2.
				if (apdat_.CheckAlreadyEvent(136) == false)
					apdat_.ExecEvent(136, null, null);
				else
					apdat_.ExecEvent(137, null, null);
				SetMatchInfoJoin(2);
			}
		}

        /// <summary>
        /// リーグ戦のチームの進行状況を更新を担当するメソッド
        /// </summary>
        public void Update_league()
		{
			LeagueData league_data = apdat_.leagueData_[selectLeagueId_];
			SetFightCombi(league_setu_);
			for( int i = 0; i < league_fightCombi_.Length; i++ )
			{
				int idx1 = league_fightCombi_[i][0];
				int idx2 = league_fightCombi_[i][1];
				int team1 = league_data.matchEnemy_[idx1];
				int team2 = league_data.matchEnemy_[idx2];
				TeamData tData1 = apdat_.tData_[team1];
				TeamData tData2 = apdat_.tData_[team2];
				// Both scores are simulated for every pairing, including the club's own, whose
				// values are then replaced below.
				int score1 = GetTeamScore(tData1.war_offence_, tData2.war_deffence_);
				int score2 = GetTeamScore(tData2.war_offence_, tData1.war_deffence_);
				if( league_data.matchEnemy_[idx1] == 0 || league_data.matchEnemy_[idx2] == 0 )
				{
					if( league_data.matchEnemy_[idx1] == 0 )
					{
						// gm_.score_[0] is the club's side, so the two scores are swapped when
						// team id 0 sits second in the pair.
						score1 = gm_.score_[0];
						score2 = gm_.score_[1];
					}
					else
					{
						score1 = gm_.score_[1];
						score2 = gm_.score_[0];
					}
				}
				league_fightResult_[i][0] = score1;
				league_fightResult_[i][1] = score2;
				// Goals for, goals against and goal difference are updated for both slots, each
				// from its own point of view.
				league_data_[idx1][4] += score1;
				league_data_[idx1][5] += score2;
				league_data_[idx1][6] = league_data_[idx1][4] - league_data_[idx1][5];
				league_data_[idx2][4] += score2;
				league_data_[idx2][5] += score1;
				league_data_[idx2][6] = league_data_[idx2][4] - league_data_[idx2][5];
				if( score1 > score2 )
				{
					// League_setFightResult codes: 0 win, 1 draw, 2 loss; these are applied to
					// slot indexes, not team ids.
					League_setFightResult(0, idx1);
					League_setFightResult(2, idx2);
				}
				else if( score1 == score2 )
				{
					League_setFightResult(1, idx1);
					League_setFightResult(1, idx2);
				}
				else
				{
					League_setFightResult(0, idx2);
					League_setFightResult(2, idx1);
				}
				// The second argument of SetScore is true only for team id 0.
				if( team1 == 0 )
					tData1.SetScore(score1, true);
				else
					tData1.SetScore(score1, false);
				if( team2 == 0 )
					tData2.SetScore(score2, true);
				else
					tData2.SetScore(score2, false);
			}
			// Snapshot of [team id, points, goal difference] per slot, used for ranking.
			for( int j = 0; j < league_dispOlder_.Length; j++ )
			{
				league_dispOlder_[j][0] = league_data.matchEnemy_[j];
				league_dispOlder_[j][1] = league_data_[j][0];
				league_dispOlder_[j][2] = league_data_[j][6];
			}
			// Each pass moves the best remaining entry to position k: more points first, then
			// larger goal difference. Entries equal on both keys are never swapped.
			for( int k = 0; k < league_dispOlder_.Length - 1; k++ )
			{
				for( int l = league_dispOlder_.Length - 1; l > k; l-- )
				{
					if( league_dispOlder_[l][1] > league_dispOlder_[k][1] || league_dispOlder_[l][1] == league_dispOlder_[k][1] && league_dispOlder_[l][2] > league_dispOlder_[k][2] )
					{
						int temp = league_dispOlder_[k][0];
						league_dispOlder_[k][0] = league_dispOlder_[l][0];
						league_dispOlder_[l][0] = temp;
						temp = league_dispOlder_[k][1];
						league_dispOlder_[k][1] = league_dispOlder_[l][1];
						league_dispOlder_[l][1] = temp;
						temp = league_dispOlder_[k][2];
						league_dispOlder_[k][2] = league_dispOlder_[l][2];
						league_dispOlder_[l][2] = temp;
					}
				}
			}
			for( int m = 0; m < league_dispOlder_.Length; m++ )
			{
				// The sorted position m becomes rank m+1, written back into index 7 of the team's
				// row through a team id lookup.
				int id_num = league_dispOlder_[m][0];
				int[] league_data1 = GetLeagueData(id_num);
				league_data1[7] = m + 1;
			}
		}

		public void League_setFightResult(int league_result, int team_id)
		{
			// A win adds 3 points and a win, a draw adds 1 point and a draw, and a loss adds only
			// a loss. Any other code changes nothing.
			if( league_result == 0 )
			{
				league_data_[team_id][0] += 3;
				league_data_[team_id][1] ++;
			}
			else if( league_result == 1 )
			{
				league_data_[team_id][0] += 1;
				league_data_[team_id][2] ++;
			}
			else if( league_result == 2 )
			{
				league_data_[team_id][3] ++;
			}
		}

		public int GetTeamScore(int t1_offence, int t2_deffence)
		{
			// The sign of offence minus defence chooses between the PLUS table, scaled over
			// 0..WARP_SUB_MAX, and the MINUS table, scaled over WARP_SUB_MIN..0.
			int param = t1_offence - t2_deffence;
			int tmp = 0;
			// temp_param is a shared scratch array; entries 0 and 1 bound the base roll and
			// entries 2 to 5 are percent chances, so it needs at least six entries.
			for( int i = 0; i < temp_param.Length; ++i ) {
				if( param >= 0 ) {
					temp_param[i] = GameUtil.RateConvert( param, 0, WARP_SUB_MAX, WARPSUB_BATTLESCORE_PLUS[i][0], WARPSUB_BATTLESCORE_PLUS[i][1], true );
				} else {
					temp_param[i] = GameUtil.RateConvert( param, WARP_SUB_MIN, 0, WARPSUB_BATTLESCORE_MINUS[i][0], WARPSUB_BATTLESCORE_MINUS[i][1], true );
				}
			}
			// The score is kept in hundredths of a goal until the division below.
			tmp = GameUtil.Random( temp_param[1] - temp_param[0] ) + temp_param[0];
			// The four rolls apply in this fixed order: halve, double, add one goal, subtract one
			// goal.
			if( GameUtil.Random( 100 ) < temp_param[2] ) {
				tmp /= 2;
			}
			if( GameUtil.Random( 100 ) < temp_param[3] ) {
				tmp *= 2;
			}
			if( GameUtil.Random( 100 ) < temp_param[4] ) {
				tmp += 100;
			}
			if( GameUtil.Random( 100 ) < temp_param[5] ) {
				tmp -= 100;
			}
			// The division truncates, so 260 doubled to 520 and then raised to 620 gives 6 goals.
			// A negative total is raised to zero by ClampMin, and anything from 8 up is capped at
			// 7.
			tmp = main.AppData.ClampMin( tmp / 100, 0 );
			if( tmp >= 8 ) tmp = 7;
			return tmp;
		}

        /// <summary>
        /// 試合終了時の計算処理（下記対戦試合の内容更新）
        /// </summary>
		public void Update_gameParam()
		{
			// Side 0 is the club: only its team evaluation, players and supervisor are updated
			// below, while side 1 only keys the opponent record.
			TeamData tdata0 = apdat_.tData_[gm_.teamId_[0]];
			TeamData tdata1 = apdat_.tData_[gm_.teamId_[1]];
			bool winCheck = false;
			bool drawCheck = false;
			bool loseCheck = false;
			if( gm_.score_[0] > gm_.score_[1] )
				winCheck = true;
			else if( gm_.score_[0] == gm_.score_[1] )
				drawCheck = true;
			else
				loseCheck = true;

			// Join mode 0 means the match is a league match, which decides whether goals count
			// toward game_goalInLeague_.
			int league_win = GetMatchInfoJoin();

			int wpDif = tdata0.warPotential_ - tdata1.warPotential_;
			int  warPot = tdata0.warPotential_;
			int dif = 0;

            //チーム全体のEVA　試合ごとの基礎実力値
            if (winCheck)
			{
				// The evaluation change scales with the war potential gap: a win as the stronger
				// side maps a gap of 0..50 onto 5..1, a win as the underdog maps 0..-50 onto
				// 5..30, and draws and losses map -50..50 onto 6..-3 and 0..-6.
				if( wpDif >= 0 )
					dif += (GameUtil.RateConvert(wpDif, 0, 50, 5, 1, true));
				else
					dif += (GameUtil.RateConvert(wpDif, 0, -50, 5, 30, true));
			}
			else if( drawCheck )
				dif += (GameUtil.RateConvert(wpDif, -50, 50, 6, -3, true));
			else
				dif += (GameUtil.RateConvert(wpDif, -50, 50, 0, -6, true));

			tdata0.AddTeamEva(dif);

            // warPot is saved before AddTeamEva, so this measures how far that call moved
            // warPotential_, mapping a change of -20..20 onto 0..1000.
            game_matchEva_ = GameUtil.RateConvert(tdata0.warPotential_ - warPot, -20, 20, 0, 1000, true);
			if( winCheck )
				game_winConsecutive_ ++;
			else
				game_winConsecutive_ = 0;

			customer_total_ += apdat_.frmSoccer_.customerNum[0];
			// save_.ints[2] selects the month slot in customer_month_.
			customer_month_[apdat_.save_.ints[2]] += apdat_.frmSoccer_.customerNum[0];
			// The first 11 entries of memberPDataList_ are treated as the players in the match, so
			// the list needs at least 11.
			for( int i = 0; i < 11; i++ )
			{
				PlayerData player = (PlayerData)(memberPDataList_.ElementAt(i));
				player.matchNum_ ++;
				int num = 0;
                //選手の試合実績計算部分
				for( int j = 0; j < gm_.scorerListUserTeam.Size(); j++ )
				{
					// A player's goals are the number of times their id appears in the scorer
					// list, so two goals count as 2 and extend the goal streak only once.
					int id_num = ((JInteger)(gm_.scorerListUserTeam.ElementAt(j))).IntValue();
					if( id_num == player.id_ )
						num ++;
				}
				if( num > 0 )
					player.game_goalConsecutive_ ++;
				else
				player.game_goalConsecutive_ = 0;
				if( league_win == 0 )
					player.game_goalInLeague_ += num;
				player.game_goalTotal_ += num;
			}
			if( winCheck )
				apdat_.svisorData_[selectSupervisorId_].winTotal_ ++;

            SponsorData.UpdateSatisFactPoint();
			if( winCheck )
				AddTestPlayerParam(1, 1);
			else if( drawCheck )
				AddTestPlayerParam(2, 1);
			else
				AddTestPlayerParam(3, 1);
			// The opponent's id keys the head-to-head record; the club's score goes first.
			AddTPlayBattleRecode(gm_.teamId_[1], gm_.score_[0], gm_.score_[1]);

			RecordAddCustomerNum( apdat_.frmSoccer_.customerNum[0] );
		}

		public void ChangeEditPhase(int next_phase, bool isSoccerForm)
		{
			phase_ = next_phase;
			// phaseCnt_ restarts with every phase change, even when the phase number stays the
			// same.
			phaseCnt_ = 0;

            if (phase_ == 10)
            {
                // Phase 10 rebuilds the position rows from the selected formation before the
                // screen uses them.
                SetMemberChangeList();
                editMemDispMode = 0;
            }

            if (phase_ == 0)
            {
                FormationData.UpdateStamemRole();
                // Outside the soccer form the right soft label is entry 2; inside it both labels
                // are entry 0.
                if (isSoccerForm == false)
                {
                    FormBase form = formMan_.GetTopForm();
                    form.SetSoftLabel(AppData.softLabels_[0], AppData.softLabels_[2], null, null);
                }
                else
                {
                    FormBase form = formMan_.GetTopForm();
                    form.SetSoftLabel(AppData.softLabels_[0], AppData.softLabels_[0], null, null);
                }
            }
            else if (phase_ == 6)
            {
                FormBase form = formMan_.GetTopForm();
                form.SetSoftLabel(AppData.softLabels_[6], AppData.softLabels_[2], null, null);
                emdm_cnt = 0;
            }
            else if (phase_ == 7)
            {
                FormBase form = formMan_.GetTopForm();
                form.SetSoftLabel(AppData.softLabels_[11], AppData.softLabels_[2], null, null);
            }
            else if (phase_ == 1)
            {
                FormBase form = formMan_.GetTopForm();
                form.SetSoftLabel(AppData.softLabels_[0], AppData.softLabels_[2], null, null);
            }

            //選択されている戦術布陣のカソルの動作
            if (phase_ == 0)
            {
                // Puts the cursor on the selected formation and scrolls so its row, index/3, lies
                // in the 3 visible rows. For index 10 (row 3) with scrollValue_ 0, scrolling
                // becomes 3-3+1 = 1.
                FormationData formation_data = apdat_.formationData_[selectFormationId_];
				int index = editTest_formation.IndexOf(formation_data);
				if( index != -1 )
				{
					et_cur[1] = index;
					int visible = 3;
					if( scrollValue_ > et_cur[1] / 3 )
						scrollValue_ = et_cur[1] / 3;
					if( scrollValue_ + visible <= et_cur[1] / 3 )
						scrollValue_ = et_cur[1] / 3 - visible + 1;
				}
			}
            else if (phase_ == 9)
            {
                FormationData formationData = apdat_.formationData_[selectFormationId_];
                int index = editTest_formation.IndexOf(formationData);
                if (index != -1)
                {
                    et_cur[1] = index;
                    int visible = 3;
                    if (scrollValue_ > et_cur[1] / 3)
                        scrollValue_ = et_cur[1] / 3;
                    if (scrollValue_ + visible <= et_cur[1] / 3)
                        scrollValue_ = et_cur[1] / 3 - visible + 1;
                }
            }

            // The size check keeps ElementAt inside the list when the cursor is past its end.
            if (phase_ == 1 && et_cur[1] < editTest_formation.Size())
            {
                FormationData formation_data = (FormationData)(editTest_formation.ElementAt(et_cur[1]));
                // The phase 1 label depends on bit 2 of the formation's flag_.
                if (BitUtil.Check(formation_data.flag_, 2))
                {
                    FormBase form = formMan_.GetTopForm();
                    form.SetSoftLabel(AppData.softLabels_[12], AppData.softLabels_[2], null, null);
                }
                else
                {
                    FormBase form = formMan_.GetTopForm();
                    form.SetSoftLabel(AppData.softLabels_[13], AppData.softLabels_[2], null, null);
                }
            }
        }

		public void SetMemberChangeList()
		{
			// Empties every list before the rebuild, so repeated calls do not stack entries.
			if( editTest_fw.Size() > 0 )
				editTest_fw.RemoveAllElements();
			if( editTest_mf.Size() > 0 )
				editTest_mf.RemoveAllElements();
			if( editTest_df.Size() > 0 )
				editTest_df.RemoveAllElements();
			if( editTest_gk.Size() > 0 )
				editTest_gk.RemoveAllElements();
			if( editTest_temp.Size() > 0 )
				editTest_temp.RemoveAllElements();
            if( editTest_category.Size() > 0 )
                editTest_category.RemoveAllElements();

            int[][] formation = apdat_.formationData_[selectFormationId_].formation_;
			// Formation row 0 is always the goalkeeper. Each entry is {first value, position code,
			// formation row index}.
			editTest_gk.AddElement(new int[]{ formation[0][0], formation[0][1], 0});
			for( int i = 1; i < formation.Length; i++ ) {
				// Codes 6–8 go to the df row, 3–5 to mf and 0–2 to fw; rows with any other code
				// are left out.
				if( formation[i][1] >= 6 && formation[i][1] <= 8 )
					editTest_df.AddElement(new int[]{ formation[i][0], formation[i][1], i});
				if( formation[i][1] >= 3 && formation[i][1] <= 5 )
					editTest_mf.AddElement(new int[]{ formation[i][0], formation[i][1], i});
				if( formation[i][1] >= 0 && formation[i][1] <= 2 )
					editTest_fw.AddElement(new int[]{ formation[i][0], formation[i][1], i});
			}
			// An empty line gets a placeholder with row index -1, so each line keeps an entry.
			if( editTest_df.Size() == 0 )
				editTest_df.AddElement( new int[]{0, 0, -1});
			if( editTest_mf.Size() == 0 )
				editTest_mf.AddElement( new int[]{0, 0, -1});
			if( editTest_fw.Size() == 0 )
				editTest_fw.AddElement( new int[]{0, 0, -1});
            
            //守備のアイコン並び
			for( int m = 0; m < editTest_df.Size() - 1; m++ )
			{
				// Rows of up to 4 entries sort ascending by first value, then code; longer rows
				// sort by code first, so same-code entries group together for splitting.
				for( int j = editTest_df.Size() - 1; j > m; j-- )
				{
					int[] front = (int[])editTest_df.ElementAt(m);
					int[] back = (int[])editTest_df.ElementAt(j);
					if( editTest_df.Size() <= 4 )
					{
						if( back[0] < front[0] || back[0] == front[0] && back[1] < front[1] )
						{
							editTest_df.SetElementAt(back, m);
							editTest_df.SetElementAt(front, j);
						}
					}
					else if( back[1] < front[1] || back[1] == front[1] && back[0] < front[0] )
					{
						editTest_df.SetElementAt(back, m);
						editTest_df.SetElementAt(front, j);
					}
				}
            }

            //中盤のアイコン並び
            for ( int outer = 0; outer < editTest_mf.Size() - 1; ++outer )
			{
				for( int inner = editTest_mf.Size() - 1; inner > outer; --inner )
				{
					int[] front = (int[])editTest_mf.ElementAt(outer);
					int[] back = (int[])editTest_mf.ElementAt(inner);
					if( editTest_mf.Size() <= 4 )
					{
						if( back[0] < front[0] || back[0] == front[0] && back[1] < front[1] )
						{
							editTest_mf.SetElementAt(back, outer);
							editTest_mf.SetElementAt(front, inner);
						}
					}
					else if( back[1] < front[1] || back[1] == front[1] && back[0] < front[0] )
					{
						editTest_mf.SetElementAt(back, outer);
						editTest_mf.SetElementAt(front, inner);
					}
				}
			}

            //攻撃アイコン並び
            for ( int outer = 0; outer < editTest_fw.Size() - 1; ++outer )
			{
				for( int index = editTest_fw.Size() - 1; index > outer; --index )
				{
					int[] front = (int[])editTest_fw.ElementAt(outer);
					int[] back = (int[])editTest_fw.ElementAt(index);

					if( editTest_fw.Size() <= 4 )
					{
						if( back[0] < front[0] || back[0] == front[0] && back[1] < front[1] )
						{
							editTest_fw.SetElementAt(back, outer);
							editTest_fw.SetElementAt(front, index);
						}
					}
					else if( back[1] < front[1] || back[1] == front[1] && back[0] < front[0] )
					{
						editTest_fw.SetElementAt(back, outer);
						editTest_fw.SetElementAt(front, index);
					}
				}
			}

			bool flag = true;
			int rowCount = 4;
			// Five display rows are needed when any line exceeds 4, because that line is split in
			// two.
			if( editTest_df.Size() > rowCount || editTest_mf.Size() > rowCount || editTest_fw.Size() > rowCount )
			{
				rowCount = 5;
				flag = false;
			}

			editTest_team = new Vector[rowCount];

			int teamIndex = 0;
			// editTest_category gets one line number per entry of editTest_team: 0 keeper, 1 df, 2
			// mf, 3 fw.
			editTest_category.AddElement(new JInteger(0));
			editTest_team[teamIndex++] = editTest_gk;

			editTest_category.AddElement(new JInteger(1));
			// Only the first over-long line is split, because flag becomes true afterwards; later
			// long lines stay whole in one row.
			if( editTest_df.Size() > 4 && flag == false )
			{
				for( int index1 = 0; index1 < 3; ++index1 )
				{
					// Entries move from the highest code down into editTest_temp, keeping their
					// order. Example: df codes [6,6,7,7,8,8] move both 8s, then stop because df
					// has 4 ≤ 5 left, giving rows [8,8] and [6,6,7,7].
					for( int index2 = editTest_df.Size() - 1; index2 >= 0; --index2 )
					{
						int[] pos = (int[])editTest_df.ElementAt(index2);
						if( pos[1] == 8 - index1 )
						{
							editTest_temp.InsertElementAt(editTest_df.ElementAt(index2), 0);
							editTest_df.RemoveElementAt(index2);
						}
						if( editTest_temp.Size() == 5 )
							break;
						if( editTest_df.Size() == 1 )
							break;
					}
					if( editTest_temp.Size() == 5 )
						break;
					if( editTest_temp.Size() > 0 && editTest_df.Size() <= 5 )
						break;
				}
				// A second category entry marks the split row for the same line.
				editTest_category.AddElement(new JInteger(1));
				if( editTest_temp.Size() > 0 )
					editTest_team[teamIndex ++] = editTest_temp;
				editTest_team[teamIndex ++] = editTest_df;
				flag = true;
			}
			else
				editTest_team[teamIndex ++] = editTest_df;

			editTest_category.AddElement(new JInteger(2));
			if( editTest_mf.Size() > 4 && flag == false )
			{
				// Same split as the df line, using codes 5 down to 3.
				for( int index1 = 0; index1 < 3; ++index1 )
				{
					for( int index2 = editTest_mf.Size() - 1; index2 >= 0; --index2 )
					{
						int[] pos = (int[])editTest_mf.ElementAt(index2);
						if( pos[1] == 5 - index1 )
						{
							editTest_temp.InsertElementAt(editTest_mf.ElementAt(index2), 0);
							editTest_mf.RemoveElementAt(index2);
						}
						if( editTest_temp.Size() == 5 )
							break;
						if( editTest_mf.Size() == 1 )
							break;
					}
					if( editTest_temp.Size() == 5 )
						break;
					if( editTest_temp.Size() > 0 && editTest_mf.Size() <= 5 )
						break;
				}
				editTest_category.AddElement(new JInteger(2));
				if( editTest_temp.Size() > 0 )
					editTest_team[teamIndex ++] = editTest_temp;
				editTest_team[teamIndex ++] = editTest_mf;
				flag = true;
			}
			else
				editTest_team[teamIndex ++] = editTest_mf;

			editTest_category.AddElement(new JInteger(3));
			// Same split for the fw line, using codes 2 down to 0; flag is not reset after it.
			if( editTest_fw.Size() > 4 && flag == false )
			{
				for( int index1 = 0; index1 < 3; ++index1 )
				{
					for( int index2 = editTest_fw.Size() - 1; index2 >= 0; --index2 )
					{
						int[] pos = (int[])editTest_fw.ElementAt(index2);
						if( pos[1] == 2 - index1 )
						{
							editTest_temp.InsertElementAt(editTest_fw.ElementAt(index2), 0);
							editTest_fw.RemoveElementAt(index2);
						}
						if( editTest_temp.Size() == 5 )
							break;
						if( editTest_fw.Size() == 1 )
							break;
					}
					if( editTest_temp.Size() == 5 )
						break;
					if( editTest_temp.Size() > 0 && editTest_fw.Size() <= 5 )
						break;
				}
				editTest_category.AddElement(new JInteger(3));
				if( editTest_temp.Size() > 0 )
					editTest_team[teamIndex ++] = editTest_temp;
				editTest_team[teamIndex ++] = editTest_fw;
			}
			else
				editTest_team[teamIndex ++] = editTest_fw;
		}
	}
}
