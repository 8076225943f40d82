/*
 * Runs the team-edit screen as a per-frame state machine. Init_edit lists the unlocked formations,
 * clears the cursors and enters phase 0. Update_edit is then called once per frame: it reads key
 * repeats, key pulses and soft labels, moves the cursors kept in et_cur, and moves to another
 * phase through ChangeEditPhase. The et_cur slots are shared across phases: 0 is the menu, 1 the
 * formation index, 2 and 3 pitch squares, 4 the formation type, and 5 and 6 the member cursors.
 * Some phases only act once phaseCnt_ reaches a threshold, which gives the pitch view a few frames
 * to redraw.
 */
using UnityEngine;
using main;
using form;
using bririlin;
using bririlin.unity.form;
using bririlin.unity.ui;
using bririlin.unity.util;

namespace game {
	public partial class UserData {
		
		/// <summary>
		/// Opens the edit screen: the unlocked formations, the cursors and scroll reset (the
		/// soccer layout's cursor on kick-off), the menu phase and the pitch view.
		/// </summary>
		public void Init_edit( bool isSoccerForm ) {
			// The flag is kept in a field and also passed on to ChangeEditPhase and SetEditForPos.
			isSoccerForm_ = isSoccerForm;
			// Only formations whose state_ is nonzero are listed, in the order of
			// apdat_.formationData_. Later phases use et_cur[1] as an index into this list.
			editTest_formation.RemoveAllElements();
			foreach ( data.FormationData fd in apdat_.formationData_ ) {
				if ( fd.state_ != 0 ) {
					editTest_formation.AddElement( fd );
				}
			}
			// Every cursor starts at zero. The soccer layout starts at 1 because its menu update
			// forces slot 0 up to 1 on every frame anyway.
			for ( int i = 0; i < et_cur.Length; i++ ) {
				et_cur[ i ] = 0;
			}
			if ( isSoccerForm ) {
				et_cur[ 0 ] = 1;
			}
			// Resetting the scroll makes the formation grid start at its top row.
			scrollValue_ = 0;
			ChangeEditPhase( 0, isSoccerForm );
			SetEditForPos( isSoccerForm );
		}
		
		/// <summary>
		/// Handles one frame of input for the current phase_. It returns true only when the player
		/// leaves the edit screen from the basic menu. It returns false otherwise, including the
		/// frames where a subform is pushed.
		/// </summary>
		public bool Update_edit( bool isSoccerForm ) {
			
			{
				isSoccerForm_ = isSoccerForm;
				
				
				// The modulo wraps the counter back to 0 instead of letting it overflow. For
				// example, int.MaxValue - 1 plus 1 gives int.MaxValue, and int.MaxValue %
				// int.MaxValue is 0.
				phaseCnt_ = ( phaseCnt_ + 1 ) % int.MaxValue;
				
				// Without the soccer layout, the menu is a grid three columns wide over MENU_STR.
				// LEFT on column 0 jumps to column 2 of the same row, so 3 becomes 5. Any other
				// LEFT steps back by one and wraps across the whole array.
				if ( phase_ == 0 ) {	// 基本メニュー.
					if ( isSoccerForm == false ) {
						if ( canvas_.CheckKeyRepeat( Canvas.LEFT ) ) {
							if ( ( et_cur[ 0 ] ) % 3 == 0 ) {
								et_cur[ 0 ] += 2;
							}
							else {
								et_cur[ 0 ] = ( et_cur[ 0 ] - 1 + MENU_STR.Length ) % MENU_STR.Length;
							}
						}
						if ( canvas_.CheckKeyRepeat( Canvas.RIGHT ) ) {
							// RIGHT on column 2 returns to column 0 of the same row, so 5 becomes
							// 3. Otherwise the cursor steps forward by one.
							if ( ( et_cur[ 0 ] ) % 3 == 2 ) {
								et_cur[ 0 ] -= 2;
							}
							else {
								et_cur[ 0 ] = ( et_cur[ 0 ] + 1 + MENU_STR.Length ) % MENU_STR.Length;
							}
						}
						// Menu entries 0, 1 and 2 run events 161, 162 and 163, but only the first
						// time each is chosen. Entries 0 and 1 go through the shared transition
						// phases 9 and 10. Entries 2, 3 and 4 push popups and return at once,
						// which skips the rest of the frame.
						if ( canvas_.CheckKeyPulse( Canvas.SELECT ) ) {
							if ( et_cur[ 0 ] == 4 ) {
								FormBase fb = formMan_.GetTopForm();
								fb.Push( new SubForm( 53 ) );
								return false;
							}
							else if ( et_cur[ 0 ] == 2 ) {
								if ( apdat_.CheckAlreadyEvent( 163 ) == false ) {
									apdat_.ExecEvent( 163 );
								}
								apdat_.Push( new SubForm( POPUPMEM_ID_CON_SPONSOR ) );
								return false;
							}
							else if ( et_cur[ 0 ] == 0 ) {
								if ( apdat_.CheckAlreadyEvent( 161 ) == false ) {
									apdat_.ExecEvent( 161 );
								}
								ChangeEditPhase( 9, isSoccerForm );
							}
							else if ( et_cur[ 0 ] == 1 ) {
								if ( apdat_.CheckAlreadyEvent( 162 ) == false ) {
									apdat_.ExecEvent( 162 );
								}
								ChangeEditPhase( 10, isSoccerForm );
							}
							else if ( et_cur[ 0 ] == 3 ) {
								FormBase fb = formMan_.GetTopForm();
								fb.Push( new SubForm( 50 ) );
								return false;
							}
						}
						else if ( apdat_.IsPushSoftLabel( 2 ) ) {
							data.FormationData.RemoveNew();
							return true;
						}
					}
					else {
						// In the soccer layout, slot 1 sits alone on a top row and slots 2 to 4
						// form a row beneath it. UP from that row goes back to 1, and DOWN from 1
						// goes to 2.
						if ( et_cur[ 0 ] == 0 ) {
							et_cur[ 0 ] = 1;
						}
						
						if ( canvas_.CheckKeyRepeat( Canvas.UP ) ) {
							if ( et_cur[ 0 ] >= 2 ) {
								et_cur[ 0 ] = 1;
							}
						}
						
						if ( canvas_.CheckKeyRepeat( Canvas.DOWN ) ) {
							if ( et_cur[ 0 ] == 0 ) {
								et_cur[ 0 ] = 1;
							}
							else if ( et_cur[ 0 ] == 1 ) {
								et_cur[ 0 ] = 2;
							}
						}
						// LEFT and RIGHT only move within slots 2 to 4. RIGHT on slot 1 goes
						// straight to phase 15 instead.
						if ( canvas_.CheckKeyRepeat( Canvas.LEFT ) ) {
							if ( et_cur[ 0 ] >= 3 ) {
								et_cur[ 0 ]--;
							}
						}
						if ( canvas_.CheckKeyRepeat( Canvas.RIGHT ) ) {
							if ( et_cur[ 0 ] == 1 ) {
								ChangeEditPhase( 15, isSoccerForm );
							}
							else if ( (et_cur[0]==2) || ( et_cur[0]==3 )  ) {
								et_cur[ 0 ] ++;
							}
						}
						if ( canvas_.CheckKeyPulse( Canvas.SELECT ) ) {
							if ( et_cur[ 0 ] == 0 ) {
								
								
								ChangeEditPhase( 15, isSoccerForm );
							}
							else {
								
									
								// Slot 1 acts as the exit, the same way soft label 2 does in the
								// other layout.
								if ( et_cur[0]==1) {
									data.FormationData.RemoveNew();
									return true;
								}
								else if ( et_cur[ 0 ] == 2 ) {
									ChangeEditPhase( 9, isSoccerForm );
								}
								else if ( et_cur[ 0 ] == 3 ) {
									ChangeEditPhase( 10, isSoccerForm );
								}
								else if ( et_cur[ 0 ] == 4 ) {
									FormBase fb = formMan_.GetTopForm();
									fb.Push( new SubForm( POPUPMEM_ID_CON_SPONSOR ) );
									return false;
								}
							}
						}
						
						
					}
				}
				else if ( phase_ == 1 ) {	// フォーメーション選択.
					// Formations are shown three per row. Row = index / 3 and column = index % 3.
					int size = editTest_formation.Size();
					
					int oldCur = et_cur[ 1 ];
					
					if ( canvas_.CheckKeyRepeat( Canvas.UP ) ) {
						if ( ( et_cur[ 1 ] / 3 ) > 0 ) {
							et_cur[ 1 ] -= 3;
						}
					}
					// DOWN moves three entries ahead and clamps to the last entry. If the clamp
					// leaves the cursor on the same row, the move is undone. For example, with
					// size 8, cursor 6 becomes 9, is clamped to 7, and since row 2 is unchanged it
					// returns to 6. Cursor 4 moves to 7, on row 2, and stays there.
					if ( canvas_.CheckKeyRepeat( Canvas.DOWN ) ) {
						int tmpScroll = et_cur[ 1 ] / 3;
						int tmpCur = et_cur[ 1 ];
						et_cur[ 1 ] += 3;
						if ( et_cur[ 1 ] >= size ) {
							et_cur[ 1 ] = size - 1;
						}
						if ( ( et_cur[ 1 ] / 3 ) == tmpScroll ) {
							et_cur[ 1 ] = tmpCur;
						}
					}
					if ( canvas_.CheckKeyRepeat( Canvas.LEFT ) ) {
						if ( ( et_cur[ 1 ] % 3 ) != 0 ) {
							et_cur[ 1 ]--;
						}
					}
					// RIGHT is only clamped at the end of the list, not at the row edge. Column 2
					// therefore continues to column 0 of the next row, so 2 becomes 3.
					if ( canvas_.CheckKeyRepeat( Canvas.RIGHT ) ) {
						et_cur[ 1 ]++;
						if ( et_cur[ 1 ] >= size ) {
							et_cur[ 1 ] = size - 1;
						}
					}
					
					// The scroll keeps the cursor's row inside three visible rows. With scroll 0
					// and the cursor on row 3, scroll becomes 3 - 3 + 1 = 1.
					int DATA_COLUMN=3;
					int dispCnt = DATA_COLUMN;
					if ( scrollValue_ > ( et_cur[ 1 ] / 3 ) ) {
						scrollValue_ = et_cur[ 1 ] / 3;
					}
					if ( ( scrollValue_ + dispCnt ) <= ( et_cur[ 1 ] / 3 ) ) {
						scrollValue_ = ( et_cur[ 1 ] / 3 ) - dispCnt + 1;
					}
					
					// The redraw and the soft label are only updated when the cursor has actually
					// moved. Bit 2 of flag_ decides whether label 12, which opens position
					// editing, is offered instead of label 13.
					if ( oldCur != et_cur[ 1 ] ) {
						SetEditForPos( isSoccerForm );
						
						data.FormationData fd = (data.FormationData)editTest_formation.ElementAt( et_cur[ 1 ] );
						if ( BitUtil.Check( fd.flag_, 2 ) ) {
							FormBase fb = formMan_.GetTopForm();
							fb.SetSoftLabel( AppData.softLabels_[ 12 ], AppData.softLabels_[ 2 ] );
						}
						else {
							FormBase fb = formMan_.GetTopForm();
							fb.SetSoftLabel( AppData.softLabels_[ 13 ], AppData.softLabels_[ 2 ] );
						}
					}
					
					// SELECT or label 13 opens the type choice in phase 5. Label 2 returns to the
					// menu through phase 11. Label 12 records the formation's id and opens
					// position editing in phase 2.
					if ( ( canvas_.CheckKeyPulse( Canvas.SELECT ) ) || ( apdat_.IsPushSoftLabel( 13 ) ) ) {
						ChangeEditPhase( 5, isSoccerForm );
					}
					else if ( apdat_.IsPushSoftLabel( 2 ) ) {
						ChangeEditPhase( 11, isSoccerForm );
					}
					else if ( apdat_.IsPushSoftLabel( 12 ) ) {
						data.FormationData fd = (data.FormationData)editTest_formation.ElementAt( et_cur[ 1 ] );
						selectFormationId_ = fd.id_;
						ChangeEditPhase( 2, isSoccerForm );
					}
				}
				else if ( phase_ == 2 ) {	// カーソル1決め.
					// A pitch square is encoded as row * 10 + column, with rows 0–8 and columns
					// 0–8. LEFT raises the column and RIGHT lowers it. For example, 35 becomes 36
					// after LEFT.
					if ( canvas_.CheckKeyRepeat( Canvas.UP ) ) {
						if ( ( et_cur[ 2 ] / 10 ) > 0 ) {
							et_cur[ 2 ] -= 10;
						}
					}
					if ( canvas_.CheckKeyRepeat( Canvas.DOWN ) ) {
						if ( ( et_cur[ 2 ] + 10 ) < 90 ) {
							et_cur[ 2 ] += 10;
						}
					}
					if ( canvas_.CheckKeyRepeat( Canvas.LEFT ) ) {
						if ( ( et_cur[ 2 ] % 10 ) != 8 ) {
							et_cur[ 2 ]++;
						}
					}
					if ( canvas_.CheckKeyRepeat( Canvas.RIGHT ) ) {
						if ( ( et_cur[ 2 ] % 10 ) != 0 ) {
							et_cur[ 2 ]--;
						}
					}
					
					// The second cursor starts on the square where the first was confirmed.
					if ( canvas_.CheckKeyPulse( Canvas.SELECT ) ) {
						et_cur[ 3 ] = et_cur[ 2 ];
						ChangeEditPhase( 3, isSoccerForm );
					}
					else if ( apdat_.IsPushSoftLabel( 2 ) ) {
						ChangeEditPhase( 1, isSoccerForm );
					}
				}
				else if ( phase_ == 3 ) {	// カーソル2決め.
					if ( canvas_.CheckKeyRepeat( Canvas.UP ) ) {
						if ( ( et_cur[ 3 ] / 10 ) > 0 ) {
							et_cur[ 3 ] -= 10;
						}
					}
					if ( canvas_.CheckKeyRepeat( Canvas.DOWN ) ) {
						if ( ( et_cur[ 3 ] + 10 ) < 90 ) {
							et_cur[ 3 ] += 10;
						}
					}
					if ( canvas_.CheckKeyRepeat( Canvas.LEFT ) ) {
						if ( ( et_cur[ 3 ] % 10 ) != 8 ) {
							et_cur[ 3 ]++;
						}
					}
					if ( canvas_.CheckKeyRepeat( Canvas.RIGHT ) ) {
						if ( ( et_cur[ 3 ] % 10 ) != 0 ) {
							et_cur[ 3 ]--;
						}
					}
					
					// Entry 0 of formation_ is skipped. Each later entry holds a row and a column.
					// If a player stands on either chosen square, the swap phase follows. If
					// neither square is occupied, the first cursor moves to the second square and
					// editing returns to phase 2.
					if ( canvas_.CheckKeyPulse( Canvas.SELECT ) ) {
						data.FormationData fd = (data.FormationData)editTest_formation.ElementAt( et_cur[ 1 ] );
						int[][] formation = fd.formation_;
						int[] tmpForm1 = null;
						int[] tmpForm2 = null;
						for ( int i = 1; i < formation.Length; i++ ) {
							if ( ( formation[ i ][ 0 ] == ( et_cur[ 2 ] / 10 ) ) && ( formation[ i ][ 1 ] == ( et_cur[ 2 ] % 10 ) ) ) {
								tmpForm1 = formation[ i ];
							}
							if ( ( formation[ i ][ 0 ] == ( et_cur[ 3 ] / 10 ) ) && ( formation[ i ][ 1 ] == ( et_cur[ 3 ] % 10 ) ) ) {
								tmpForm2 = formation[ i ];
							}
						}
						if ( ( tmpForm1 != null ) || ( tmpForm2 != null ) ) {
							ChangeEditPhase( 4, isSoccerForm );
						}
						else {
							et_cur[ 2 ] = et_cur[ 3 ];
							ChangeEditPhase( 2, isSoccerForm );
						}
					}
					else if ( apdat_.IsPushSoftLabel( 2 ) ) {
						et_cur[ 2 ] = et_cur[ 3 ];
						ChangeEditPhase( 2, isSoccerForm );
					}
				}
				else if ( phase_ == 4 ) {	// スワップ.
					SetEditForPos( isSoccerForm );
					
					// Once six frames have passed, the squares are scanned again. The arrays found
					// are changed in place, so the stored formation itself is edited.
					if ( phaseCnt_ >= 6 ) {
						data.FormationData fd = (data.FormationData)editTest_formation.ElementAt( et_cur[ 1 ] );
						int[][] formation = fd.formation_;
						int[] tmpForm1 = null;
						int[] tmpForm2 = null;
						for ( int i = 1; i < formation.Length; i++ ) {
							if ( ( formation[ i ][ 0 ] == ( et_cur[ 2 ] / 10 ) ) && ( formation[ i ][ 1 ] == ( et_cur[ 2 ] % 10 ) ) ) {
								tmpForm1 = formation[ i ];
							}
							if ( ( formation[ i ][ 0 ] == ( et_cur[ 3 ] / 10 ) ) && ( formation[ i ][ 1 ] == ( et_cur[ 3 ] % 10 ) ) ) {
								tmpForm2 = formation[ i ];
							}
						}
						// If both squares hold players, they trade coordinates. If only one does,
						// that player moves onto the other square.
						if ( ( tmpForm1 != null ) && ( tmpForm2 != null ) ) {
							int tmpX = tmpForm1[ 0 ];
							tmpForm1[ 0 ] = tmpForm2[ 0 ];
							tmpForm2[ 0 ] = tmpX;
							tmpX = tmpForm1[ 1 ];
							tmpForm1[ 1 ] = tmpForm2[ 1 ];
							tmpForm2[ 1 ] = tmpX;
						}
						else if ( tmpForm1 != null ) {
							tmpForm1[ 0 ] = et_cur[ 3 ] / 10;
							tmpForm1[ 1 ] = et_cur[ 3 ] % 10;
						}
						else if ( tmpForm2 != null ) {
							tmpForm2[ 0 ] = et_cur[ 2 ] / 10;
							tmpForm2[ 1 ] = et_cur[ 2 ] % 10;
						}
						
						// The first cursor follows the player to its new square.
						et_cur[ 2 ] = et_cur[ 3 ];
						ChangeEditPhase( 2, isSoccerForm );
					}
				}
				else if ( phase_ == 5 ) {	// フォーメーションセット.
					// et_cur[4] cycles through 0 to 2, so UP on 0 gives 2 and DOWN on 2 gives 0.
					if ( canvas_.CheckKeyRepeat( Canvas.UP ) ) {
						et_cur[ 4 ] = ( et_cur[ 4 ] - 1 + 3 ) % 3;
					}
					if ( canvas_.CheckKeyRepeat( Canvas.DOWN ) ) {
						et_cur[ 4 ] = ( et_cur[ 4 ] + 1 + 3 ) % 3;
					}
					// The chosen id and type are stored before the event runs. Event 70 + type
					// receives the formation name and the type string, separated by a tab.
					if ( ( canvas_.CheckKeyPulse( Canvas.SELECT ) ) || ( apdat_.IsPushSoftLabel( 13 ) ) ) {
						data.FormationData fd = (data.FormationData)editTest_formation.ElementAt( et_cur[ 1 ] );
						selectFormationId_ = fd.id_;
						selectFormationType_ = et_cur[ 4 ];
						SetEditForPos( isSoccerForm );
						ChangeEditPhase( 12, isSoccerForm );
						apdat_.ExecEvent( 70+selectFormationType_, fd.name_+"\t"+FORMATIONTYPE_STR[selectFormationType_] );
					}
					else if ( apdat_.IsPushSoftLabel( 2 ) ) {
						ChangeEditPhase( 1, isSoccerForm );
					}
				}
				else if ( phase_ == 6 ) {	// メンバーエディット.
					// et_cur[5] is block * 10 + index within editTest_team[block]. Both parts are
					// clamped first, because blocks may differ in size. For example, with 2
					// blocks, 27 is clamped to block 1 and becomes 17. If block 1 holds 5 members,
					// 17 then becomes 14.
					emdm_cnt++;
					
					// A left label reading "ベンチ" is replaced with labels 6 and 2.
					FormBase fb = formMan_.GetTopForm();
					if ( fb.GetLeftSoftLabel() == "ベンチ" ) {
						fb.SetSoftLabel( AppData.softLabels_[ 6 ], AppData.softLabels_[ 2 ] );
					}
					
					int block = et_cur[ 5 ] / 10;
					if ( block >= editTest_team.Length ) {
						block = editTest_team.Length - 1;
					}
					et_cur[ 5 ] = ( et_cur[ 5 ] % 10 ) + ( block * 10 );
					block = et_cur[ 5 ] % 10;
					if ( block >= editTest_team[ et_cur[ 5 ] / 10 ].Size() ) {
						block = editTest_team[ et_cur[ 5 ] / 10 ].Size() - 1;
						et_cur[ 5 ] = ( ( et_cur[ 5 ] / 10 ) * 10 ) + block;
					}
					
					// UP and DOWN wrap within the current block. For example, 13 in a block of 4
					// goes down to index (3 + 1 + 4) % 4 = 0, which is 10.
					if ( canvas_.CheckKeyRepeat( Canvas.UP ) ) {
						int blockX = et_cur[ 5 ] / 10;
						et_cur[ 5 ] = et_cur[ 5 ] % 10;
						et_cur[ 5 ] = ( ( et_cur[ 5 ] - 1 + editTest_team[ blockX ].Size() ) % ( editTest_team[ blockX ].Size() ) );
						et_cur[ 5 ] += ( blockX * 10 );
					}
					if ( canvas_.CheckKeyRepeat( Canvas.DOWN ) ) {
						int blockX = et_cur[ 5 ] / 10;
						et_cur[ 5 ] = et_cur[ 5 ] % 10;
						et_cur[ 5 ] = ( ( et_cur[ 5 ] + 1 + editTest_team[ blockX ].Size() ) % ( editTest_team[ blockX ].Size() ) );
						et_cur[ 5 ] += ( blockX * 10 );
					}
					// LEFT and RIGHT wrap across the blocks. The index is kept, but it is clamped
					// to the size of the target block.
					if ( canvas_.CheckKeyRepeat( Canvas.LEFT ) ) {
						int index = et_cur[ 5 ] % 10;
						et_cur[ 5 ] = et_cur[ 5 ] / 10;
						et_cur[ 5 ] = ( ( et_cur[ 5 ] - 1 + editTest_team.Length ) % ( editTest_team.Length ) );
						et_cur[ 5 ] = et_cur[ 5 ] * 10;
						if ( index >= editTest_team[ et_cur[ 5 ] / 10 ].Size() ) {
							index = editTest_team[ et_cur[ 5 ] / 10 ].Size() - 1;
						}
						et_cur[ 5 ] += index;
					}
					if ( canvas_.CheckKeyRepeat( Canvas.RIGHT ) ) {
						int index = et_cur[ 5 ] % 10;
						et_cur[ 5 ] = et_cur[ 5 ] / 10;
						et_cur[ 5 ] = ( ( et_cur[ 5 ] + 1 + editTest_team.Length ) % ( editTest_team.Length ) );
						et_cur[ 5 ] = et_cur[ 5 ] * 10;
						if ( index >= editTest_team[ et_cur[ 5 ] / 10 ].Size() ) {
							index = editTest_team[ et_cur[ 5 ] / 10 ].Size() - 1;
						}
						et_cur[ 5 ] += index;
					}
					
					// Only slots whose mem[2] is not -1 can be picked up. The second cursor then
					// starts from the first.
					if ( canvas_.CheckKeyPulse( Canvas.SELECT ) ) {
						int[] mem = (int[])editTest_team[ et_cur[ 5 ] / 10 ].ElementAt( et_cur[ 5 ] % 10 );
						
						if ( mem[ 2 ] != -1 ) {
							ChangeEditPhase( 7, isSoccerForm );
							et_cur[ 6 ] = et_cur[ 5 ];
						}
					}
					else if ( apdat_.IsPushSoftLabel( 2 ) ) {
						ChangeEditPhase( 13, isSoccerForm );
					}
					else if ( apdat_.IsPushSoftLabel( 6 ) ) {
						// Label 6 cycles editMemDispMode through 0 to 4 and restarts emdm_cnt.
						editMemDispMode = ( editMemDispMode + 1 ) % 5;
						emdm_cnt = 0;
					}
				}
				else if ( phase_ == 7 ) {	// メンバーチェンジ カーソル2.
					// The second cursor moves by the same rules as the first.
					if ( canvas_.CheckKeyRepeat( Canvas.UP ) ) {
						int blockX = et_cur[ 6 ] / 10;
						et_cur[ 6 ] = et_cur[ 6 ] % 10;
						et_cur[ 6 ] = ( ( et_cur[ 6 ] - 1 + editTest_team[ blockX ].Size() ) % ( editTest_team[ blockX ].Size() ) );
						et_cur[ 6 ] += ( blockX * 10 );
					}
					if ( canvas_.CheckKeyRepeat( Canvas.DOWN ) ) {
						int blockX = et_cur[ 6 ] / 10;
						et_cur[ 6 ] = et_cur[ 6 ] % 10;
						et_cur[ 6 ] = ( ( et_cur[ 6 ] + 1 + editTest_team[ blockX ].Size() ) % ( editTest_team[ blockX ].Size() ) );
						et_cur[ 6 ] += ( blockX * 10 );
					}
					if ( canvas_.CheckKeyRepeat( Canvas.LEFT ) ) {
						int index = et_cur[ 6 ] % 10;
						et_cur[ 6 ] = et_cur[ 6 ] / 10;
						et_cur[ 6 ] = ( ( et_cur[ 6 ] - 1 + editTest_team.Length ) % ( editTest_team.Length ) );
						et_cur[ 6 ] = et_cur[ 6 ] * 10;
						if ( index >= editTest_team[ et_cur[ 6 ] / 10 ].Size() ) {
							index = editTest_team[ et_cur[ 6 ] / 10 ].Size() - 1;
						}
						et_cur[ 6 ] += index;
					}
					if ( canvas_.CheckKeyRepeat( Canvas.RIGHT ) ) {
						int index = et_cur[ 6 ] % 10;
						et_cur[ 6 ] = et_cur[ 6 ] / 10;
						et_cur[ 6 ] = ( ( et_cur[ 6 ] + 1 + editTest_team.Length ) % ( editTest_team.Length ) );
						et_cur[ 6 ] = et_cur[ 6 ] * 10;
						if ( index >= editTest_team[ et_cur[ 6 ] / 10 ].Size() ) {
							index = editTest_team[ et_cur[ 6 ] / 10 ].Size() - 1;
						}
						et_cur[ 6 ] += index;
					}
						
					// The swap only starts when the second slot also holds a player.
					if ( canvas_.CheckKeyPulse( Canvas.SELECT ) ) {
						
						int[] mem = (int[])editTest_team[ et_cur[ 6 ] / 10 ].ElementAt( et_cur[ 6 ] % 10 );
						if ( mem[ 2 ] != -1 ) {
							ChangeEditPhase( 8, isSoccerForm );
						}
					}
					else if ( apdat_.IsPushSoftLabel( 2 ) ) {
						ChangeEditPhase( 6, isSoccerForm );
					}
					else if ( apdat_.IsPushSoftLabel( 11 ) ) {
						// The popup shows the member under the second cursor, et_cur[6]. An empty
						// slot leaves playerData_ unset.
						FormBase fb = formMan_.GetTopForm();
						SubForm sf = new SubForm( POPUPMEM_ID_LVUP_PLAYER );
						int block = et_cur[ 6 ] / 10;
						int index = et_cur[ 6 ] % 10;
						java.util.Vector editBlock = editTest_team[ block ];
						int[] memNum = (int[])editBlock.ElementAt( index );
						
						if ( memNum[ 2 ] != -1 ) { // 選手の場合.
							int num = memNum[ 2 ];
							data.PlayerData pd = (data.PlayerData)memberPDataList_.ElementAt( num );
							sf.playerData_ = pd;
						}
						
						fb.Push( sf );
					}
				}
				else if ( phase_ == 8 ) {	// スワップ.
					SetEditForPos( isSoccerForm );
					if ( phaseCnt_ >= 6 ) {
						// mem[2] is an index into memberPDataList_. The two players trade places
						// there and the change list is then rebuilt. After the swap, the first
						// cursor follows the second.
						int[] mem = (int[])editTest_team[ et_cur[ 6 ] / 10 ].ElementAt( et_cur[ 6 ] % 10 );
						if ( mem[ 2 ] != -1 ) {
							// memNum1 belongs to the slot under the second cursor, and memNum2 to
							// the slot under the first.
							int[] mem1 = (int[])editTest_team[ et_cur[ 6 ] / 10 ].ElementAt( et_cur[ 6 ] % 10 );
							int memNum1 = mem1[ 2 ];
							mem1 = (int[])editTest_team[ et_cur[ 5 ] / 10 ].ElementAt( et_cur[ 5 ] % 10 );
							int memNum2 = mem1[ 2 ];
							
							// pd2 is read before its slot is overwritten, so both players survive
							// the exchange.
							data.PlayerData pd2 = (data.PlayerData)memberPDataList_.ElementAt( memNum2 );
							memberPDataList_.SetElementAt( memberPDataList_.ElementAt( memNum1 ), memNum2 );
							memberPDataList_.SetElementAt( pd2, memNum1 );
							
							SetMemberChangeList();
							
							ChangeEditPhase( 6, isSoccerForm );
							SetEditForPos( isSoccerForm );
							et_cur[ 5 ] = et_cur[ 6 ];
						}
					}
				}
				else if ( phase_ == 14 ) {	// 入れ替わりガイド.
					// LEFT or SELECT ends the guide through phase 16.
					if ( canvas_.CheckKeyRepeat( Canvas.LEFT ) ) {
						ChangeEditPhase( 16, isSoccerForm );
					}
					if ( canvas_.CheckKeyPulse( Canvas.SELECT ) ) {
						ChangeEditPhase( 16, isSoccerForm );
					}
				}
				
				
				// 共通.
				if ( ( phase_ == 9 ) || ( phase_ == 10 ) || ( phase_ == 11 ) || ( phase_ == 12 ) || ( phase_ == 13 ) || ( phase_ == 15 ) || ( phase_ == 16 ) ) {
					SetEditForPos( isSoccerForm );
					
					if ( phaseCnt_ > 8 ) {
						if ( phase_ == 9 ) {
							ChangeEditPhase( 1, isSoccerForm );
						}
						if ( phase_ == 10 ) {
							ChangeEditPhase( 6, isSoccerForm );
						}
						if ( phase_ == 11 ) {
							ChangeEditPhase( 0, isSoccerForm );
						}
						if ( phase_ == 12 ) {
							ChangeEditPhase( 0, isSoccerForm );
						}
						if ( phase_ == 13 ) {
							ChangeEditPhase( 0, isSoccerForm );
						}
						if ( phase_ == 15 ) {
							ChangeEditPhase( 14, isSoccerForm );
						}
						if ( phase_ == 16 ) {
							ChangeEditPhase( 0, isSoccerForm );
						}
					}
				}
				
				// Every path that reaches this point keeps the edit screen open.
				return false;
			}
			
		}
	}
}
