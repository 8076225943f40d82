/*
 * Holds the club's game state as one UserData object tied to the current AppData, and draws the
 * edit screen in the area below the pitch view. On each call, Draw_edit reads phase_ to decide
 * which panels appear: the top menu, the help strip, the formation list and the member grid. It
 * reads phaseCnt_ to move them between the row-0 and row-1 positions of the EDIT_POS_* tables
 * during the transition phases 9 to 16. Cursor state is kept in et_cur. The member grid reads
 * editTest_team, editTest_category and memberPDataList_, so these must describe the current squad
 * before a member phase is drawn. SetEditForPos, SetDispPlayerData, DrawDispPlayer,
 * Draw_editButton and Draw_colorRect are helpers; the buttons register touch areas with GameView,
 * each with a value that packs a mode above bit 16 and an index below it.
 */
namespace game {
    using data;
    using form;
    using java.lang;
    using bririlin.unity.ui;
    using bririlin.unity.surface;
    using bririlin.unity.util;
    using main;
    using surface;
    using java.util;

    /// <summary>
    /// ユーザーデータを格納して、ユーザーが行った処理を保存する。
    /// </summary>
    public partial class UserData {

        /// <summary>
        /// 編集画面の基準X座標
        /// </summary>
        public static readonly int[][] EDIT_POS_MENU = {
                                                   new int[] { 8, 154 },
                                                   new int[] { 8, 154 }
                                               };

        /// <summary>
        /// サッカーモードの編集画面の基準座標
        /// </summary>
        public static readonly int[][] EDIT_POS_MENU_SOC = {
                new int[] { 8, 154 },
                new int[] { 8, 154 }
        };

        /// <summary>
        /// ゲームフェイズ進行状態が 1 の時の編集画面の基準座標
        /// </summary>
        public static readonly int[][] EDIT_POS_MENU_F = {
                                                                  new int[] { 8, 260 },
                                                                  new int[] { 8, 260 }
                                                              };

        /// <summary>
        /// ゲームフェイズ進行状態が 6 の時の編集画面の基準座標
        /// </summary>
        public static readonly int[][] EDIT_POS_MENU_M = {
                                                                  new int[] { 8, 228 },
                                                                  new int[] { 8, 228 }
                                                              };

        /// <summary>
        /// ゲームフェイズ進行状態が 14 の時の編集画面の基準座標
        /// </summary>
        public static readonly int[][] EDIT_POS_MENU_ENE = {
            new int[] { 8, 154 },
            new int[] { -224, 154 }
        };

        /// <summary>
        /// ゲームフェイズ進行状態が 1 の時のヘルプ用ウィンドウの基準座標
        /// </summary>
        public static readonly int[][] EDIT_POS_TOPHELP_F = {
                                                       new int[] { 8, 222 },
                                                       new int[] { 8, 260 }
                                                   };

        /// <summary>
        /// ゲームフェイズ進行状態が 6 の時のヘルプ用ウィンドウの基準座標
        /// </summary>
        public static readonly int[][] EDIT_POS_TOPHELP_M = {
                                                       new int[] { 8, 30 },
                                                       new int[] { 8, 228 }
                                                   };

        /// <summary>
        /// The cursor sprite's index into resCom2_.seb.
        /// </summary>
        public const int FPT_UPRATE_CENTER = 60;

        /// <summary>
        /// 理想的なチケットの売れ行き
        /// </summary>
        public const int TICKETSALSE_IDEAL_MIN = 65;

        public const int EDIT_FOR_RW = 144;

        /// <summary>
        /// Width shared by the member grid's columns in Draw_edit. With 4 columns, each column
        /// centre sits 212 / 4 / 2 = 26 pixels in from the edges and each button is 212 / 4 - 2 =
        /// 51 wide. With 5 columns these become 21 and 40, and the 51- and 40-pixel cuts of
        /// img[127] used by the grid match those widths.
        /// </summary>
        public const int EDIT_MEM_W = 212;

        public const int POPUPMEM_ID_E_ASSIST_DECRE = 17;

        public const int POPUPMEM_ID_E_NVALUE = 18;

        public const int POPUPMEM_ID_E_NVALUE_DECRE = 19;

        public const int POPUPMEM_ID_E_TEVA_DECRE = 21;

        public const int POPUPMEM_ID_E_SPONSOR = 22;

        public const int POPUPMEM_ID_E_TRAINING = 23;

        public const int POPUPMEM_ID_E_TENANT = 24;

        public const int POPUPMEM_ID_E_SVISOR = 26;

        public const int POPUPMEM_ID_LVUP_PLAYER = 28;

        public const int POPUPMEM_ID_REGARDS_YEAR = 36;

        /// <summary>
        /// The sponsor window of the edit menu.
        /// </summary>
        public const int POPUPMEM_ID_CON_SPONSOR = 40;

        /// <summary>
        /// The widest gap of offence over defence that GetTeamScore reads, and the widest below.
        /// </summary>
        public const int WARP_SUB_MAX = 60;

        public const int WARP_SUB_MIN = -60;

        /// <summary>
        /// GetTeamScore's table for a gap of 0..WARP_SUB_MAX, each row the value at 0 and at the
        /// maximum: the base score low and high in hundredths of a goal, then the chances in % to
        /// halve, double, add 100 and take 100.
        /// </summary>
        public static readonly int[][] WARPSUB_BATTLESCORE_PLUS = {
            new int[] { 50, 150 },
            new int[] { 250, 450 },
            new int[] { 20, 5 },
            new int[] { 10, 25 },
            new int[] { 10, 30 },
            new int[] { 10, 5 }
        };

        /// <summary>
        /// The same for a gap of WARP_SUB_MIN..0; each row ends on the PLUS row's start, so the
        /// two tables meet at a gap of 0.
        /// </summary>
        public static readonly int[][] WARPSUB_BATTLESCORE_MINUS = {
            new int[] { 0, 50 },
            new int[] { 100, 250 },
            new int[] { 40, 20 },
            new int[] { 5, 10 },
            new int[] { 5, 10 },
            new int[] { 20, 10 }
        };

        /// <summary>
        /// Shared instance returned by GetInstance; it is replaced whenever AppData.GetInstance()
        /// returns a different object from the one it was built with.
        /// </summary>
        private static UserData instance_;

        /// <summary>
        /// The AppData captured at construction. GetInstance compares it by reference to decide
        /// whether to start over, and all sprite, team, player and formation data are read through
        /// it.
        /// </summary>
        private main.AppData apdat_;

        /// <summary>
        /// Created fresh with each UserData. Draw_edit reads teamId_[0] and teamId_[1] as indexes
        /// into apdat_.tData_, and reads halfTime to choose the kick-off label.
        /// </summary>
        public GameManager gm_;

        /// <summary>
        /// Column of the face sheet that DrawDispPlayer cuts from; the source x is this value times
        /// 13.
        /// </summary>
        public int selectUniform_;

        /// <summary>
        /// Edit-screen state read by Draw_edit and SetEditForPos. 0 is the top menu and 1 the
        /// formation list. 2 and 3 pick the source and destination cell, and 4 previews the swap. 5
        /// shows the tactic help, 6 to 8 pick and swap members, and 9 to 13 move panels between
        /// screens, with 12 also showing the tactic help. In the soccer form, 14 to 16 are the
        /// opponent view.
        /// </summary>
        public int phase_;

        /// <summary>
        /// Frame count within the current phase. The tweens read it over 0..4 or 4..8, while the
        /// pointer offset and Draw_colorRect take it modulo small periods.
        /// </summary>
        public int phaseCnt_;

        /// <summary>
        /// Formation-list rows scrolled past; the list starts at element scrollValue_ * 3 and shows
        /// at most three rows of three.
        /// </summary>
        public int scrollValue_;

        /// <summary>
        /// One Vector per grid column, left to right, each holding int[] slots whose [2] is an
        /// index into memberPDataList_ or -1 for an empty slot. The constructor does not create it,
        /// so it has to be set before Draw_edit reaches phases 6, 7, 8, 10 or 13, which read its
        /// Length.
        /// </summary>
        public java.util.Vector[] editTest_team;

        /// <summary>
        /// What each member-grid slot shows: 0 the name, 1 physical bars, 2 position rank, 3 level,
        /// 4 salary. Any other value draws no slot contents.
        /// </summary>
        public int editMemDispMode;

        /// <summary>
        /// Players with member_ set, in apdat_.pData_ order. The slot values in editTest_team are
        /// positions in this list, so its order has to hold while those slots refer to it.
        /// </summary>
        public java.util.Vector memberPDataList_;

        /// <summary>
        /// One cursor per level. [0] is the top menu, [1] an index into editTest_formation, [2] and
        /// [3] the two formation cells as row * 10 + column, and [4] the tactic 0..2. [5] and [6]
        /// are the two member slots as column * 10 + row, a packing that limits a column to 10
        /// slots.
        /// </summary>
        public int[] et_cur;

        /// <summary>
        /// One JInteger per editTest_team column, in the same order. The value selects the column's
        /// header sprite frame and is passed to DrawPositionStatus and GetPositionRank.
        /// </summary>
        public java.util.Vector editTest_category;

        /// <summary>
        /// Top-menu labels, set in the constructor; HELP_STR holds the matching help line at the
        /// same index.
        /// </summary>
        internal string[] MENU_STR;

        /// <summary>
        /// Indexed by et_cur[0] in the plain form and by et_cur[0] - 2 in the soccer form, where
        /// entries 0 and 1 are the opponent bar and the kick-off button.
        /// </summary>
        internal string[] HELP_STR;

        /// <summary>
        /// フォーメーションデータリスト
        /// </summary>
        public java.util.Vector editTest_formation;

        public java.util.Vector editTest_gk;

        public java.util.Vector editTest_df;

        public java.util.Vector editTest_mf;

        public java.util.Vector editTest_fw;

        /// <summary>
        /// The part of an over-long line that SetMemberChangeList moves to a row of its own.
        /// </summary>
        public java.util.Vector editTest_temp;

        /// <summary>
        /// Labels in selectFormationType_ order, the same 0, 1, 2 order Draw_edit uses when it
        /// picks the tactic help line by et_cur[4].
        /// </summary>
        internal string[] FORMATIONTYPE_STR = { "ﾊﾞﾗﾝｽ", "攻撃的", "守備的" };

        /// <summary>
        /// Taken once from the form manager's instance at construction, like canvas_ below.
        /// </summary>
        public bririlin.unity.form.FormManager formMan_;

        public bririlin.unity.ui.Canvas canvas_;

        public bool isSoccerForm_;

        /// <summary>
        /// Frames since the member display mode last changed.
        /// </summary>
        public int emdm_cnt;

        /// <summary>
        /// Index into apdat_.formationData_ of the chosen formation. The constructor sets it to the
        /// first entry whose state_ is not 0 and leaves it at 0 if there is none. Outside phases 1
        /// to 5, SetEditForPos lays out this formation.
        /// </summary>
        public int selectFormationId_;

        /// <summary>
        /// 0 balance, 1 attack, 2 defence.
        /// </summary>
        public int selectFormationType_;

        /// <summary>
        /// Pixel positions of the 11 starters on the pitch view, from SetEditForPos.
        /// </summary>
        public int[][] editForPos_;

        /// <summary>
        /// What DrawDispPlayer draws, from SetDispPlayerData.
        /// </summary>
        private int[] dispPlayerData_ = new int[ 7 ];

        /// <summary>
        /// 0 league, 1 quest, 2 none.
        /// </summary>
        private int matchInfoJoin_;

        public int selectLeagueId_ = -1;

        public int league_teamNum_;

        /// <summary>
        /// The round being played, 0..league_teamNum_ - 2.
        /// </summary>
        public int league_setu_;

        /// <summary>
        /// A row a slot: [0] points, [1] won, [2] drawn, [3] lost, [4] for, [5] against, [6]
        /// difference, [7] rank, [8] the slot's team id.
        /// </summary>
        public int[][] league_data_;

        /// <summary>
        /// The pairs of slots of the round.
        /// </summary>
        public int[][] league_fightCombi_;

        public int[][] league_fightResult_;

        /// <summary>
        /// The table order: team id, points, difference.
        /// </summary>
        public int[][] league_dispOlder_;

        public int[] retNextBattleData;

        public int selectQmId_ = -1;

        /// <summary>
        /// The quest opponent to play next.
        /// </summary>
        public int battleQmIndex_;

        public int[] temp_param = new int[ 6 ];

        /// <summary>
        /// The last match's evaluation, 0..1000; 500 for no change.
        /// </summary>
        public int game_matchEva_;

        public int game_winConsecutive_;

        public int customer_total_;

        /// <summary>
        /// Spectators a month, indexed by save_.ints[2].
        /// </summary>
        public int[] customer_month_ = new int[ 12 ];

        public int selectSupervisorId_;

        /// <summary>
        /// The club's record: [1] won, [2] drawn, [3] lost.
        /// </summary>
        public int[] testPlayerParam_ = new int[ 4 ];

        /// <summary>
        /// A row an opponent team: [0] goals for, [1] goals against.
        /// </summary>
        public int[][] tPlayBattleRecode_;

        /// <summary>
        /// The best attendance of a match.
        /// </summary>
        public int recordCustomerNum_;

        /// <summary>
        /// The one instance; a new one, a new game, for each new AppData.
        /// </summary>
        public static UserData GetInstance() {
            // The check is on the object AppData.GetInstance() returns now. A new instance starts
            // from the constructor's defaults, so every value held here is dropped when AppData
            // changes.
            if ((instance_ == null) || (instance_.apdat_ != main.AppData.GetInstance())) {
                instance_ = new UserData();
            }
            return instance_;
        }

        private UserData() {
            // Captured first because every later step reads player, team and formation data
            // through it.
            apdat_ = main.AppData.GetInstance();
            gm_ = new GameManager();
            formMan_ = bririlin.unity.form.FormManager.GetInstance();
            canvas_ = bririlin.unity.ui.Canvas.GetInstance();
            // Seven cursors, one for each entry described on et_cur, all 0 at the start.
            et_cur = new int[7];
            editTest_category = new Vector();
            editTest_formation = new Vector();
            editTest_gk = new Vector();
            editTest_df = new Vector();
            editTest_mf = new Vector();
            editTest_fw = new Vector();
            editTest_temp = new Vector();
            // Eleven rows, one per starter; they stay null until SetEditForPos fills them.
            editForPos_ = new int[11][];
            memberPDataList_ = new Vector();
            // Keeps the pData_ order, which fixes the index each member has in the grid slots;
            // index 0 is the first player with member_ set.
            foreach (data.PlayerData pd in apdat_.pData_) {
                if (pd.member_) {
                    memberPDataList_.AddElement(pd);
                }
            }
            // One [for, against] pair per team in tData_, indexed by team id, each starting at 0.
            tPlayBattleRecode_ = new int[apdat_.tData_.Length][];
            for (int i = 0; i < tPlayBattleRecode_.Length; i++) {
                tPlayBattleRecode_[i] = new int[2];
            }
            // Stops at the first formation with a non-zero state_; if there is none, the loop ends
            // without a match and selectFormationId_ keeps 0.
            for (int i = 0; i < apdat_.formationData_.Length; i++) {
                if (apdat_.formationData_[i].state_ != 0) {
                    selectFormationId_ = i;
                    break;
                }
            }
            // Six labels, which Draw_edit lays out as two rows of three in the plain form.
            MENU_STR = new string[] { "ﾌｫｰﾒｰｼｮﾝ", "ﾒﾝﾊﾞｰ", "ｽﾎﾟﾝｻｰ", "練習", "移籍", "戦績" };
            HELP_STR = new string[] {
                "ﾌｫｰﾒｰｼｮﾝと戦術を決めます。", "ｽﾀﾒﾝを入れ替えます。", "ｽﾎﾟﾝｻｰを確認します。",
                "選手を練習させます。", "移籍の話を確認します。", "これまでの戦績です。"
            };
            // Runs last, after every field above exists; 2 matches the "none" value listed on
            // matchInfoJoin_.
            SetMatchInfoJoin(2);
        }

        /// <summary>
        /// 編集画面を描画する。
        /// </summary>
        /// <param name="isSoccerForm">サッカーモードの描画か？</param>
        public void Draw_edit(bririlin.unity.ui.Graphics g, bool isSoccerForm) {
            data.TeamData team0 = apdat_.tData_[gm_.teamId_[0]];
            int x = 0;
            int y = 0;
            int w = 0;
            int h = 0;
            if (isSoccerForm) {
                h = SoccerForm.VIEW_Y;
                apdat_.DrawWindow2(g, 240, 240 - SoccerForm.VIEW_Y + 2 + 2, 9, h);
            }
            else {
                h = GameForm.VIEW_Y;
                apdat_.DrawWindow2(g, 240, 240 - GameForm.VIEW_Y, 11, h);
            }
            // Clips to x 4..236 and from y h down to 236, where h is the form's VIEW_Y. The clip
            // is pushed here and popped at the end of the method, so nothing drawn in between
            // shows above the panel's top edge. The face clips in the member grid are pushed and
            // popped inside it. From here on, w and h are reused as button coordinates.
            g.ClipRect(4.0f, h, 232.0f, 236 - h, true);
            // Top menu: shown at rest in phase 0 and in every transition phase from 9 to 16.
            if ((this.phase_ == 0) || (this.phase_ == 9) || (this.phase_ == 10)
               || (this.phase_ == 11) || (this.phase_ == 12) || (this.phase_ == 13) || (this.phase_ == 14) || (this.phase_ == 15)
               || (this.phase_ == 16)) {
                // Plain menu buttons are 64x20 with gaps of 8 and 2, so columns are 72 apart and
                // rows 22 apart.
                int ww = 64;
                int xx = 8;
                int hh = 20;
                int yy = 2;
                if (!isSoccerForm) {
                    x = EDIT_POS_MENU[0][0];
                    y = EDIT_POS_MENU[0][1];
                    if ((this.phase_ == 9) || (this.phase_ == 10)) { //スタメン決めへ遷移
                        // Here the menu's tween runs over phaseCnt_ 0..4, while in the same phases
                        // the formation list and member grid tween over 4..8, so one movement
                        // completes before the other starts. Phases 11 to 13 run the menu over
                        // 4..8 instead and the other panels over 0..4.
                        y = GameUtil.RateConvert(this.phaseCnt_, 0, 4, EDIT_POS_MENU[0][1], EDIT_POS_MENU[1][1], true);
                    }
                    else if ((this.phase_ == 11) || (this.phase_ == 12) || (this.phase_ == 13)) { //控えメンバー決めへ遷移
                        y = GameUtil.RateConvert(this.phaseCnt_, 4, 8, EDIT_POS_MENU[1][1], EDIT_POS_MENU[0][1], true);
                    }
                    // Item i sits at column i % 3 and row i / 3. For i = 4 with x = 8 and y = 154:
                    // w = 8 + 72 = 80 and h = 154 + 22 = 176.
                    for (int i = 0; i < this.MENU_STR.Length; i++) {
                        w = x + (ww + xx) * (i % 3);
                        h = y + (hh + yy) * (i / 3);
                        if (i == this.et_cur[0]) {
                            this.Draw_editButton(g, w, h, ww, hh, true, 0, i, true, false);
                        }
                        else {
                            this.Draw_editButton(g, w, h, ww, hh, false, 0, i, true, false);
                        }
                        g.SetColor(SubForm.SC_WINDOW_BLACK);
                        SubForm.SetFontSize(g, 10);
                        // The label goes at the button's horizontal middle, w + 32; English text
                        // is placed one pixel lower.
                        if (bririlin.unity.util.Language.English()) {
                            g.DrawString(this.MENU_STR[i], w + ww / 2, h + 4 + 1, 2);
                        }
                        else {
                            g.DrawString(this.MENU_STR[i], w + ww / 2, h + 4, 2);
                        }
                        SubForm.ResetFontSize(g);
                        // Item 0 carries the new mark when FormationData.IsExistNew() is true, and
                        // item 2 when PlayerData.IsExistNew() is; the mark is drawn with
                        // phaseCnt_.
                        if ((i == 0) && data.FormationData.IsExistNew()) {
                            SubForm.Draw_newMark(g, w + 20, h - 5, this.phaseCnt_);
                        }
                        else if ((i == 2) && data.PlayerData.IsExistNew()) {
                            SubForm.Draw_newMark(g, w + 20, h - 5, this.phaseCnt_);
                        }
                        // The cursor sprite is drawn after the label so it lies on top, 1 pixel
                        // left of the button at mid-height.
                        if (i == this.et_cur[0]) {
                            apdat_.resCom2_.seb[FPT_UPRATE_CENTER].Draw(g, w - 1, h + 10, apdat_.resCom2_.img, -1);
                        }
                    }
                }
                else {
                    // Soccer form: an opponent bar at y, a kick-off button at y + 26 and three
                    // menu buttons at y + 52, which et_cur[0] reaches as 0, 1, and 2 to 4.
                    x = EDIT_POS_MENU_SOC[0][0];
                    y = EDIT_POS_MENU_SOC[0][1];
                    if ((this.phase_ == 9) || (this.phase_ == 10)) { //スタメン決めへ遷移
                        y = GameUtil.RateConvert(this.phaseCnt_, 0, 4, EDIT_POS_MENU_SOC[0][1], EDIT_POS_MENU_SOC[1][1], true);
                    }
                    else if ((this.phase_ == 11) || (this.phase_ == 12) || (this.phase_ == 13)) { //控えメンバー決めへ遷移
                        y = GameUtil.RateConvert(this.phaseCnt_, 4, 8, EDIT_POS_MENU_SOC[1][1], EDIT_POS_MENU_SOC[0][1], true);
                    }
                    else if (this.phase_ == 14) {
                        // The enemy-info phases move only x. Phase 15 slides out from 8 to -224,
                        // phase 14 holds at -224, and phase 16 slides back in to 8.
                        x = EDIT_POS_MENU_ENE[1][0];
                    }
                    else if (this.phase_ == 15) {
                        x = GameUtil.RateConvert(this.phaseCnt_, 0, 4, EDIT_POS_MENU_ENE[0][0], EDIT_POS_MENU_ENE[1][0], true);
                    }
                    else if (this.phase_ == 16) {
                        x = GameUtil.RateConvert(this.phaseCnt_, 0, 4, EDIT_POS_MENU_ENE[1][0], EDIT_POS_MENU_ENE[0][0], true);
                    }
                    // The bar and the kick-off button are 164 wide and start 26 pixels in from x;
                    // labels at w + 81 fall near their middle.
                    w = x + 26;
                    h = y;
                    // Unlike the other entries, the opponent bar is highlighted with a fill 17
                    // pixels high starting at h + 2, not with a button frame.
                    if (this.et_cur[0] == 0) {
                        g.SetColor(SubForm.SC_WINDOW_SELECT);
                        g.FillRect(w, h + 2, 164, 17);
                        apdat_.resCom2_.seb[FPT_UPRATE_CENTER].Draw(g, w - 1, h + 10, apdat_.resCom2_.img, -1);
                    }
                    // The bar shows the name of the team at gm_.teamId_[1], whose information the
                    // help strip announces when this entry is current.
                    data.TeamData team1 = apdat_.tData_[gm_.teamId_[1]];
                    g.SetColor(SubForm.SC_WINDOW_BLACK);
                    g.DrawString(team1.name_, w + 81, h + 4, 2);
                    if (this.phase_ == 0) {
                        if (this.et_cur[0] == 1) {
                            // In phase 0 a pointer is added beside the bar. phaseCnt_ % 16 / 8 * 4
                            // shifts it 0 pixels for frames 0..7 and 4 pixels for frames 8..15 of
                            // every 16. The two calls differ in whether the kick-off button is the
                            // current entry.
                            GameView.AddTouch(g, 1, w + 171 + this.phaseCnt_ % 16 / 8 * 4, h + 10 + 26, apdat_.resCom2_.seb[24], 1, 18);
                        }
                        else {
                            GameView.AddTouch(g, 26, w + 171 + this.phaseCnt_ % 16 / 8 * 4, h + 10 + 26, apdat_.resCom2_.seb[24], 1, 786433, TouchOption.Create().ExtendValues(65554));
                        }
                    }
                    w = x + 26;
                    h = y + 26;
                    if (this.et_cur[0] == 1) {
                        this.Draw_editButton(g, w, h, 164, 21, true, 0, 1, true, false);
                        apdat_.resCom2_.seb[FPT_UPRATE_CENTER].Draw(g, w - 1, h + 10, apdat_.resCom2_.img, -1);
                    }
                    else {
                        this.Draw_editButton(g, w, h, 164, 21, false, 0, 1, true, false);
                    }
                    // The kick-off label uses its own blue and reads first or second half from
                    // gm_.halfTime; two sprites at w + 19 and w + 144 flank it.
                    g.SetColor(Graphics.GetColorOfRGB(0, 60, 183));
                    if (!this.gm_.halfTime) {
                        g.DrawString("前半キックオフ", w + 81, h + 4, 2);
                    }
                    else {
                        g.DrawString("後半キックオフ", w + 81, h + 4, 2);
                    }
                    apdat_.DrawSeb(g, w + 19, h + 16, apdat_.resCom2_.seb[0], apdat_.resCom2_.img[2], 0);
                    apdat_.DrawSeb(g, w + 162 - 18, h + 16, apdat_.resCom2_.seb[0], apdat_.resCom2_.img[2], 0);
                    // The three menu buttons share the plain form's 72-pixel spacing on a single
                    // row; their touch and cursor index is i + 2, after the bar and kick-off
                    // entries.
                    y = y + 52;
                    for (int i = 0; i < 3; i++) {
                        w = x + (ww + xx) * (i % 3);
                        h = y;
                        if ((i + 2) == this.et_cur[0]) {
                            this.Draw_editButton(g, w, h, ww, hh, true, 0, i + 2, true, false);
                        }
                        else {
                            this.Draw_editButton(g, w, h, ww, hh, false, 0, i + 2, true, false);
                        }
                        g.SetColor(SubForm.SC_WINDOW_BLACK);
                        SubForm.SetFontSize(g, 10);
                        if (bririlin.unity.util.Language.English()) {
                            g.DrawString(this.MENU_STR[i], w + ww / 2, h + 4 + 1, 2);
                        }
                        else {
                            g.DrawString(this.MENU_STR[i], w + ww / 2, h + 4, 2);
                        }
                        SubForm.ResetFontSize(g);
                        if ((i == 0) && data.FormationData.IsExistNew()) {
                            SubForm.Draw_newMark(g, w + 20, h - 5, this.phaseCnt_);
                        }
                        else if ((i == 2) && data.PlayerData.IsExistNew()) {
                            SubForm.Draw_newMark(g, w + 20, h - 5, this.phaseCnt_);
                        }
                        if ((i + 2) == this.et_cur[0]) {
                            apdat_.resCom2_.seb[FPT_UPRATE_CENTER].Draw(g, w - 1, h + 10, apdat_.resCom2_.img, -1);
                        }
                    }
                }
                if (this.phase_ == 14) {
                    GameView.AddTouch(2, TouchOption.Create(2));
                }
            }
            // Help strip: shown in every phase from 0 to 16 except 6, 7 and 8.
            if ((phase_ == 0) || (phase_ == 1) || (phase_ == 9) || (phase_ == 10) || (phase_ == 11) || (phase_ == 12) || (phase_ == 13)
               || (phase_ == 2) || (phase_ == 3) || (phase_ == 4) || (phase_ == 5) || (phase_ == 14) || (phase_ == 16) || (phase_ == 15)) {
                //上の小窓ヘルプ
                if (!isSoccerForm) {
                    // Plain form: row 0 of EDIT_POS_TOPHELP_F is the resting place for the top
                    // menu and row 1 the place while a formation is handled in phases 1 to 5.
                    // Phases 9 to 13 tween between these rows and the rows of the M table.
                    x = EDIT_POS_TOPHELP_F[0][0];
                    y = EDIT_POS_TOPHELP_F[0][1];
                    if ((phase_ == 1) || (phase_ == 2) || (phase_ == 3) || (phase_ == 4) || (phase_ == 5)) {
                        x = EDIT_POS_TOPHELP_F[1][0];
                        y = EDIT_POS_TOPHELP_F[1][1];
                    }
                    else if (phase_ == 9) {
                        // Every help tween uses phaseCnt_ over 0..4.
                        y = GameUtil.RateConvert(phaseCnt_, 0, 4, EDIT_POS_TOPHELP_F[0][1], EDIT_POS_TOPHELP_F[1][1], true);
                    }
                    else if ((phase_ == 11) || (phase_ == 12)) {
                        y = GameUtil.RateConvert(phaseCnt_, 0, 4, EDIT_POS_TOPHELP_F[1][1], EDIT_POS_TOPHELP_F[0][1], true);
                    }
                    else if (phase_ == 10) {
                        y = GameUtil.RateConvert(phaseCnt_, 0, 4, EDIT_POS_TOPHELP_M[0][1], EDIT_POS_TOPHELP_M[1][1], true);
                    }
                    else if (phase_ == 13) {
                        y = GameUtil.RateConvert(phaseCnt_, 0, 4, EDIT_POS_TOPHELP_M[1][1], EDIT_POS_TOPHELP_M[0][1], true);
                    }
                }
                else {
                    // The soccer form keeps the help at row 1 of the F table and moves it toward
                    // the M row only in phases 10 and 13.
                    x = EDIT_POS_TOPHELP_F[1][0];
                    y = EDIT_POS_TOPHELP_F[1][1];
                    if (phase_ == 10) {
                        y = GameUtil.RateConvert(phaseCnt_, 0, 4, EDIT_POS_TOPHELP_F[1][1], EDIT_POS_TOPHELP_M[1][1], true);
                    }
                    else if (phase_ == 13) {
                        y = GameUtil.RateConvert(phaseCnt_, 0, 4, EDIT_POS_TOPHELP_M[1][1], EDIT_POS_TOPHELP_F[1][1], true);
                    }
                }
                // The box is passed x - 2 to x + 211 and y - 11 to y + 11, so y lies at its
                // vertical middle; the icon is a 16x21 cut of img[172] placed at x + 5.
                apdat_.DrawBox(g, x - 2, y - 11, x - 2 + 213, y - 11 + 22);
                g.DrawImage(apdat_.resCom2_.img[172], x + 5, y - 0, 0, 0, 16, 21);
                g.SetColor(SubForm.SC_WINDOW_BLACK);
                // Phases tied to the formation list choose their own line first; the remaining
                // phases fall back on menu help chosen by cursor.
                if ((phase_ == 1) || (phase_ == 2) || (phase_ == 3) || (phase_ == 4) || (phase_ == 5) || (phase_ == 12)) {
                    if ((phase_ == 5) || (phase_ == 12)) {
                        string strex = string.Empty;
                        // et_cur[4] values 0 and 1 pick their own lines; any other value picks the
                        // defensive one.
                        if (et_cur[4] == 0) {
                            strex = "ﾊﾞﾗﾝｽ重視で試合に臨みます。";
                        }
                        else if (et_cur[4] == 1) {
                            strex = "攻める意識がやや高くなります。";
                        }
                        else {
                            strex = "下がり目でﾃﾞｨﾌｪﾝｽします。";
                        }
                        // The text starts at x + 28, past the 16-pixel icon drawn at x + 5.
                        g.DrawString2(strex, x + 28, y + 6);
                    }
                    else if (phase_ == 1) {
                        // Explains the formation under the cursor; when BitUtil.Check(flag_, 2)
                        // holds, a fixed hint about the left soft key replaces the explanation.
                        data.FormationData tempData = (data.FormationData)editTest_formation.ElementAt(et_cur[1]);
                        if (BitUtil.Check(tempData.flag_, 2)) {
                            g.DrawString2("左ｿﾌﾄｷｰで編集できます。", x + 28, y + 6);
                        }
                        else {
                            g.DrawString2(tempData.explain_, x + 28, y + 6);
                        }
                    }
                    else if (phase_ == 2) {
                        g.DrawString2("移動元を選択してください。", x + 28, y + 6);
                    }
                    else {
                        g.DrawString2("移動先を選択してください。", x + 28, y + 6);
                    }
                }
                else if (!isSoccerForm) {
                    // Plain form: et_cur[0] must be 0..5 to index HELP_STR.
                    g.DrawString2(HELP_STR[this.et_cur[0]], x + 28, y + 6);
                }
                else if (((this.phase_ == 14) || (this.phase_ == 16) || (this.phase_ == 15))) {
                    g.DrawString2("相手ﾁｰﾑの情報です。", x + 28, y + 6);
                }
                else if (this.et_cur[0] == 0) {
                    g.DrawString2("相手ﾁｰﾑの情報です。", x + 28, y + 6);
                }
                else if (this.et_cur[0] == 1) {
                    if (!this.gm_.halfTime) {
                        g.DrawString2("試合開始です!", x + 28, y + 6);
                    }
                    else {
                        g.DrawString2("後半キックオフです!", x + 28, y + 6);
                    }
                }
                else {
                    g.DrawString2(HELP_STR[this.et_cur[0] - 2], x + 28, y + 6);
                }
            }
            // Formation list: shown in phase 1, while cells are edited in 2 to 5, and while it
            // moves in 9, 11 and 12.
            if ((this.phase_ == 1) || (this.phase_ == 9) || (this.phase_ == 11) || (this.phase_ == 12) || (this.phase_ == 2) || (this.phase_ == 3) || (this.phase_ == 4) || (this.phase_ == 5)) {
                // List buttons are 60x18 with gaps of 4 and 2, so columns are 64 apart and rows 20
                // apart.
                int ww = 60;
                int xx = 4;
                int hh = 18;
                int yy = 2;
                x = EDIT_POS_MENU_F[0][0];
                y = EDIT_POS_MENU_F[0][1];
                if (this.phase_ == 9) { //メンバー編集からフォーメーション編集（今の位置から戻す場合の移動用）
                    y = GameUtil.RateConvert(this.phaseCnt_, 4, 8, EDIT_POS_MENU_F[1][1], EDIT_POS_MENU_F[0][1], true);
                }
                else if ((this.phase_ == 11) || (this.phase_ == 12)) { //控えメンバーからフォーメーション編集へ遷移
                    y = GameUtil.RateConvert(this.phaseCnt_, 0, 4, EDIT_POS_MENU_F[0][1], EDIT_POS_MENU_F[1][1], true);
                }
                // List buttons register touch areas only in phase 1; this flag is passed as
                // Draw_editButton's touch argument.
                bool isExistNew = false;
                if (this.phase_ == 1) {
                    isExistNew = true;
                }
                // Starts scrollValue_ rows down and stops after three visible rows. With
                // scrollValue_ 2 and 10 formations, j runs 6..9 and i 0..3, filling row 0 and one
                // slot of row 1.
                for (int j = this.scrollValue_ * 3; j < this.editTest_formation.Size(); j++) {
                    int i = j - this.scrollValue_ * 3;
                    if ((i / 3) >= 3) {
                        break;
                    }
                    data.FormationData tempData = (data.FormationData)editTest_formation.ElementAt(j);
                    w = x + (ww + xx) * (i % 3);
                    h = y + (hh + yy) * (i / 3);
                    // The button index is j, the absolute list index that et_cur[1] holds, not the
                    // position on screen.
                    if (j == et_cur[1]) {
                        Draw_editButton(g, w, h, ww, hh, true, 1, j, isExistNew, true);
                    }
                    else {
                        this.Draw_editButton(g, w, h, ww, hh, false, 1, j, isExistNew, true);
                    }
                    g.SetColor(SubForm.SC_WINDOW_BLACK);
                    g.DrawString(tempData.name_, w + ww / 2, h + 4, 2);
                    if (tempData.IsNew()) {
                        SubForm.Draw_newMark(g, w + 20, h - 5, this.phaseCnt_);
                    }
                    if (j == this.et_cur[1]) {
                        // While cells are picked or swapped in phases 2 to 5, the cursor stays on
                        // the chosen formation but is drawn from img[70] alone.
                        if ((phase_ == 2) || (phase_ == 3) || (phase_ == 4) || (phase_ == 5)) {
                            apdat_.DrawSeb(g, w - 4, h + 9, apdat_.resCom2_.seb[FPT_UPRATE_CENTER], apdat_.resCom2_.img[70], 0);
                        }
                        else {
                            apdat_.resCom2_.seb[FPT_UPRATE_CENTER].Draw(g, w - 4, h + 9, apdat_.resCom2_.img, -1);
                        }
                    }
                }
                if (this.phase_ == 1) {
                    // The scroll bar is given (Size + 2) / 3 rows, the ceiling of Size / 3: 10
                    // formations give 4 rows, 3 of them visible.
                    apdat_.DrawVerticalScroll3(g, 221, y, 3, 59, this.scrollValue_, (this.editTest_formation.Size() + 2) / 3, 3); //フォーメーション編集は別処理
                }
            }
            // Member grid: shown in phases 6 to 8 and in the transitions 10 and 13.
            if ((this.phase_ == 6) || (this.phase_ == 7) || (this.phase_ == 8) || (this.phase_ == 10) || (this.phase_ == 13)) {
                x = EDIT_POS_MENU_M[0][0];
                y = EDIT_POS_MENU_M[0][1];
                if (this.phase_ == 10) {
                    y = GameUtil.RateConvert(this.phaseCnt_, 4, 8, EDIT_POS_MENU_M[1][1], EDIT_POS_MENU_M[0][1], true);
                }
                else if (this.phase_ == 13) {
                    y = GameUtil.RateConvert(this.phaseCnt_, 0, 4, EDIT_POS_MENU_M[0][1], EDIT_POS_MENU_M[1][1], true);
                }
                // Slots are 18 high; xx here is the vertical gap between them, 0.
                int hh = 18;
                int xx = 0;
                int category = 0;
                for (int i = 0; i < this.editTest_team.Length; i++) {
                    // The first and last column centres, x + half a column and x + EDIT_MEM_W -
                    // half a column, are passed to RateConvert with i over 0..Length - 1. With 4
                    // columns and x = 8 those ends are 34 and 194.
                    int centX = GameUtil.RateConvert(i, 0, this.editTest_team.Length - 1, x + EDIT_MEM_W / this.editTest_team.Length / 2, x + EDIT_MEM_W - EDIT_MEM_W / this.editTest_team.Length / 2, true);
                    java.util.Vector posVec = this.editTest_team[i];
                    category = ((java.lang.JInteger)this.editTest_category.ElementAt(i)).IntValue();
                    apdat_.DrawSeb(g, centX - 12, y + 3, apdat_.resCom2_.seb[47], apdat_.resCom2_.img[51], category);
                    // Leaves 2 pixels between neighbouring columns' buttons.
                    int ww = EDIT_MEM_W / this.editTest_team.Length - 2;
                    for (int j = 0; j < posVec.Size(); j++) {
                        int[] datas = (int[])posVec.ElementAt(j);
                        w = centX - ww / 2;
                        // Row j starts at y + 18 * (j + 1) - 2, below the column's header sprite
                        // at y + 3; with y = 228, rows 0 and 1 start at 244 and 262.
                        h = y + (hh + xx) * (j + 1) - 2;
                        if (datas[2] != -1) {
                            int memID = datas[2];
                            // Phase 8 draws the two picked slots as if their members were already
                            // exchanged: whichever of the two ids this slot holds is shown as the
                            // other. Both et_cur[5] and et_cur[6] must point at existing slots.
                            if (this.phase_ == 8) { //メンバー入れ替え
                                int[] datas1 = (int[])editTest_team[this.et_cur[5] / 10].ElementAt(this.et_cur[5] % 10);
                                int[] datas2 = (int[])editTest_team[this.et_cur[6] / 10].ElementAt(this.et_cur[6] % 10);
                                if (memID == datas1[2]) {
                                    memID = datas2[2];
                                }
                                else if (memID == datas2[2]) {
                                    memID = datas1[2];
                                }
                            }
                            // memID indexes memberPDataList_, so every slot value has to be below
                            // that list's Size.
                            data.PlayerData pData = (data.PlayerData)memberPDataList_.ElementAt(memID);
                            bool isSpml = false;
                            if (editMemDispMode == 0) {
                                // Mode 0 draws the button under et_cur[5] as selected in phase 6,
                                // and the one under et_cur[6] in phase 7. The mode value 5 or 6
                                // goes into the touch entry's upper bits, with i * 10 + j as the
                                // slot code below.
                                if ((this.phase_ == 6) && (i == this.et_cur[5] / 10) && (j == this.et_cur[5] % 10)) {
                                    this.Draw_editButton(g, w, h, ww, hh, true, 5, i * 10 + j, true, isSpml);
                                }
                                else if ((this.phase_ == 7) && (i == this.et_cur[6] / 10) && (j == this.et_cur[6] % 10)) {
                                    this.Draw_editButton(g, w, h, ww, hh, true, 6, i * 10 + j, true, isSpml);
                                }
                                else {
                                    int mode = 5;
                                    if (this.phase_ == 7) {
                                        mode = 6;
                                    }
                                    this.Draw_editButton(g, w, h, ww, hh, false, mode, i * 10 + j, true, isSpml);
                                }
                                g.SetColor(SubForm.SC_WINDOW_BLACK);
                                if (bririlin.unity.util.Language.Japanese()) {
                                    g.DrawString(pData.name_, w + ww / 2, h + 3, 2);
                                }
                                else {
                                    // Non-Japanese names shrink to size 10 with 4 columns and to 8
                                    // with more, moving down 1 or 2 pixels.
                                    if (editTest_team.Length == 4) {
                                        SubForm.SetFontSize(g, 10);
                                        g.DrawString(pData.name_, w + ww / 2, h + 3 + 1, 2);
                                    }
                                    else {
                                        SubForm.SetFontSize(g, 8);
                                        g.DrawString(pData.name_, w + ww / 2, h + 3 + 1 + 1, 2);
                                    }
                                    SubForm.ResetFontSize(g);
                                }
                            }
                            else if (editMemDispMode == 1) {
                                if (editTest_team.Length == 4) {
                                    g.DrawImage(apdat_.resCom2_.img[127], w + 0, h, 0, 0, 51, 18);
                                }
                                else {
                                    g.DrawImage(apdat_.resCom2_.img[127], w + 0, h, 51, 0, 40, 18);
                                }
                                // The face is clipped to a 13x17 box at the slot's top left. Drawn
                                // at (w + 7, h + 21), it starts at (w + 1, h + 4), so its bottom 4
                                // rows fall outside the clip and are cut.
                                g.ClipRect(w, h, 13f, 17f, true);
                                this.SetDispPlayerData(0, this.selectUniform_, pData.faceImg_, 0, 1, pData.role_, 0);
                                DrawDispPlayer(g, w + 7, h + 16 + 5);
                                g.PopClip();
                                // The first player in memberPDataList_ gets a single bar from
                                // paramPhysical_[4]; every other player gets four bars from
                                // paramPhysical_[0] to [3]. Each bar width comes from
                                // GetPhyParamBarW with ww - 11 as the full width.
                                if (memID == 0) {
                                    int barW = data.PlayerData.GetPhyParamBarW(pData.paramPhysical_[4], ww - 11);
                                    if (editTest_team.Length == 4) {
                                        g.DrawImage(apdat_.resCom2_.img[127], w + 13, h + 1 + 5, 13, 52, barW, 6);
                                    }
                                    else {
                                        g.DrawImage(apdat_.resCom2_.img[127], w + 13, h + 1 + 5, 64, 52, barW, 6);
                                    }
                                }
                                else {
                                    int barW = 0;
                                    for (int k = 0; k < 4; k++) {
                                        barW = data.PlayerData.GetPhyParamBarW(pData.paramPhysical_[k], ww - 11);
                                        if (editTest_team.Length == 4) {
                                            // The four 4-pixel bars come from rows 36, 40, 44
                                            // and 48 of img[127], and the single 6-pixel bar
                                            // above is taken from row 52.
                                            g.DrawImage(apdat_.resCom2_.img[127], w + 13, h + 1 + k * 4, 13, 36 + k * 4, barW, 4);
                                        }
                                        else {
                                            g.DrawImage(apdat_.resCom2_.img[127], w + 13, h + 1 + k * 4, 64, 36 + k * 4, barW, 4);
                                        }
                                    }
                                }
                            }
                            else if (editMemDispMode == 2) {
                                // Mode 2 draws the position status for the column's category
                                // beside the face, and the player's rank for that category as a
                                // sprite frame at the right edge, 6 pixels further in with 4
                                // columns.
                                if (editTest_team.Length == 4) {
                                    g.DrawImage(apdat_.resCom2_.img[127], w + 0, h, 0, 18, 51, 18);
                                }
                                else if (Language.English()) {
                                    g.DrawImage(apdat_.resCom2_.img[127], w + 0, h, 51, 18, 40, 18);
                                }
                                else {
                                    g.DrawImage(apdat_.resCom2_.img[127], w + 0, h, 51, 18, 51, 18);
                                }
                                g.ClipRect(w, h, 13f, 17f, true);
                                this.SetDispPlayerData(0, this.selectUniform_, pData.faceImg_, 0, 1, pData.role_, 0);
                                DrawDispPlayer(g, w + 7, h + 16 + 5);
                                g.PopClip();
                                g.SetColor(Graphics.GetColorOfRGB(208, 237, 246));
                                apdat_.DrawPositionStatus(g, category, -1, w + 13 + 2, h + 3);
                                int rirSt = data.PlayerData.GetPositionRank(category, pData);
                                if (editTest_team.Length == 4) {
                                    apdat_.DrawSeb(g, w + ww - 8 - 6, h + 15, apdat_.resCom2_.seb[65], apdat_.resCom2_.img[75], rirSt);
                                }
                                else {
                                    apdat_.DrawSeb(g, w + ww - 8, h + 15, apdat_.resCom2_.seb[65], apdat_.resCom2_.img[75], rirSt);
                                }
                            }
                            else if (editMemDispMode == 3) {
                                // Mode 3 draws the Lv label and then the level with anchor 4 at
                                // the slot's right edge.
                                if (editTest_team.Length == 4) {
                                    g.DrawImage(apdat_.resCom2_.img[127], w + 0, h, 0, 18, 51, 18);
                                }
                                else if (Language.English()) {
                                    g.DrawImage(apdat_.resCom2_.img[127], w + 0, h, 51, 18, 40, 18);
                                }
                                else {
                                    g.DrawImage(apdat_.resCom2_.img[127], w + 0, h, 51, 18, 51, 18);
                                }
                                g.ClipRect(w, h, 13f, 17f, true);
                                this.SetDispPlayerData(0, this.selectUniform_, pData.faceImg_, 0, 1, pData.role_, 0);
                                DrawDispPlayer(g, w + 7, h + 16 + 5);
                                g.PopClip();
                                g.SetColor(Graphics.GetColorOfRGB(208, 237, 246));
                                if (editTest_team.Length == 4) {
                                    this.apdat_.DrawLv(g, MyFormBase.LT("Lv"), w + 13 + 2 + 2, h + 3);
                                    g.DrawString(pData.lv_ + "", w + ww - 1 - 3, h + 3, 4);
                                }
                                else {
                                    this.apdat_.DrawLv(g, MyFormBase.LT("Lv"), w + 15 - (Language.English() ? 2 : 0), h + 3);
                                    g.DrawString(pData.lv_ + "", w + ww - 1, h + 3, 4);
                                }
                            }
                            else if (editMemDispMode == 4) {
                                // Mode 4 draws an unselected frame without a touch area of its
                                // own, then the salary; the slot's touch area is added below, as
                                // for modes 1 to 3.
                                this.Draw_editButton(g, w, h, ww, hh, false, 0, j, false, false);
                                int sallay = pData.GetSallay();
                                if (editTest_team.Length == 4) {
                                    if (Language.Japanese()) {
                                        apdat_.DrawNumImage(g, 78, sallay, w + ww - 2 - 9 - 2, h + 4, 0, 4);
                                        apdat_.DrawSeb(g, w + ww - 2 - 9 + 1 - 2, h + 4, apdat_.resCom2_.seb[78], apdat_.resCom2_.img[105], 17);
                                    }
                                    else if (AppData.IsLanguageOther()) {
                                        apdat_.DrawMoney(g, 78, sallay, w + ww - 2 - 9 - 2 + 10, h + 4, 0, 0, 4);
                                    }
                                    else {
                                        // In this format the layout depends on sysSave_.ints[14].
                                        // When it is not 1, the text moves 1 pixel right and
                                        // amounts of 1000 or more go through DrawMoney3.
                                        bool flag_add = AppData.GetInstance().sysSave_.ints[14] == 1;
                                        int add = 0;
                                        if (!flag_add) {
                                            add = 1;
                                        }
                                        if (sallay >= 1000 && !flag_add) {
                                            apdat_.DrawMoney3(g, 78, sallay, w + ww - 2 - 9 - 2 + 10 + add, h + 4, 0, 0, 4);
                                        }
                                        else {
                                            apdat_.DrawMoney(g, 78, sallay, w + ww - 2 - 9 - 2 + 10 + add, h + 4, 0, 0, 4);
                                        }
                                    }
                                }
                                else {
                                    if (Language.Japanese()) {
                                        apdat_.DrawNumImage(g, 78, sallay, w + ww - 2 - 2, h + 4, 0, 4);
                                    }
                                    else if (AppData.IsLanguageOther()) {
                                        apdat_.DrawMoney2(g, 78, sallay, w + ww - 2 - 2, h + 4, -1, 0, 4);
                                    }
                                    else {
                                        // The same choice for 5 or more columns, all through
                                        // DrawMoney2. The x is w + ww - 2 when ints[14] is 1;
                                        // otherwise it is w + ww - 7 for 1000 or more and w + ww -
                                        // 9 below that.
                                        bool flag_add = AppData.GetInstance().sysSave_.ints[14] == 1;
                                        if (flag_add) {
                                            apdat_.DrawMoney2(g, 78, sallay, w + ww - 2 - 2 + 2, h + 4, 0, 0, 4);
                                        }
                                        else if (sallay >= 1000) {
                                            apdat_.DrawMoney2(g, 78, sallay, w + ww - 2 - 2 - 8 + 5, h + 4, -1, 0, 4);
                                        }
                                        else {
                                            apdat_.DrawMoney2(g, 78, sallay, w + ww - 2 - 2 - 8 + 3, h + 4, -1, 0, 4);
                                        }
                                    }
                                }
                            }
                            // Modes 1 to 4 add the slot's touch area here, with the phase's type
                            // combined with the slot code i * 10 + j. Because | binds after * and
                            // +, the code is combined whole. Mode 0 got its touch area from
                            // Draw_editButton.
                            if ((editMemDispMode == 1) || (editMemDispMode == 2) || (editMemDispMode == 3) || (editMemDispMode == 4)) {
                                int type = 1114112;
                                if (this.phase_ == 7) {
                                    type = 1179648;
                                }
                                if (isSpml) {
                                    GameView.AddTouch(g, 23, w, h, ww, hh, type | i * 10 + j, TouchOption.Create(16).Margin(5, 5, 5, 5));
                                }
                                else {
                                    GameView.AddTouch(g, 23, w, h, ww, hh, type | i * 10 + j);
                                }
                            }
                        }
                        // Also drawn for empty slots, since this sits outside the datas[2] check:
                        // in phase 7 the first pick at et_cur[5] keeps a colour-cycling frame
                        // while the second slot is chosen.
                        if ((phase_ == 7) && (i == et_cur[5] / 10) && (j == et_cur[5] % 10)) {
                            this.Draw_colorRect(g, w, h, phaseCnt_, ww - 1, hh - 1);
                        }
                        // The pointer sprite goes on last so it lies over the button and frame: at
                        // et_cur[5] in phase 6 and at et_cur[6] in phase 7.
                        if ((this.phase_ == 6) && (i == this.et_cur[5] / 10) && (j == this.et_cur[5] % 10)) {
                            apdat_.resCom2_.seb[FPT_UPRATE_CENTER].Draw(g, w - 3, h + 9, apdat_.resCom2_.img, -1);
                        }
                        else if ((this.phase_ == 7) && (i == this.et_cur[6] / 10) && (j == this.et_cur[6] % 10)) {
                            apdat_.resCom2_.seb[FPT_UPRATE_CENTER].Draw(g, w - 3, h + 9, apdat_.resCom2_.img, -1);
                        }
                    }
                }
            }
            // Pops the clip pushed at the top; each face clip was popped right after its own draw.
            g.PopClip();
        }

        /// <summary>
        /// Lays the 11 of a formation out on the pitch view above the form's VIEW_Y: while the
        /// formations are browsed or edited (phases 1 to 5) the one under et_cur[1], otherwise the
        /// chosen one, so backing out of the list leaves the chosen one in view. In phase 4 the
        /// players on the cells et_cur[2] and et_cur[3] already stand on each other's cell, as the
        /// swap will leave them.
        /// </summary>
        public void SetEditForPos(bool isSoccerForm) {
            // Needs et_cur[1] to be within editTest_formation in phases 1 to 5, and
            // selectFormationId_ to be within apdat_.formationData_ otherwise; fd.formation_ needs
            // at least 11 rows.
            data.FormationData fd = ((phase_ >= 1) && (phase_ <= 5)) ? (data.FormationData)editTest_formation.ElementAt(et_cur[1]) : apdat_.formationData_[selectFormationId_];
            for (int i = 0; i < editForPos_.Length; i++) {
                // A cell packs row and column as row * 10 + column, the same code et_cur[2] and
                // et_cur[3] are compared with; a formation_ row {3, 2} gives 32.
                int cell = fd.formation_[i][0] * 10 + fd.formation_[i][1];
                // Index 0 is skipped, so the first entry keeps its cell in the swap preview. With
                // cells 32 and 41 picked, a player on 32 is placed on 41 and one on 41 on 32;
                // every other cell stays where it is.
                if ((phase_ == 4) && (i > 0)) {
                    cell = (cell == et_cur[2]) ? et_cur[3] : (cell == et_cur[3]) ? et_cur[2] : cell;
                }
                // CellPos turns row and column back into a pixel position against the form's
                // VIEW_Y.
                editForPos_[i] = MyFormBase.CellPos(cell / 10, cell % 10, isSoccerForm ? SoccerForm.VIEW_Y : GameForm.VIEW_Y);
            }
        }

        /// <summary>
        /// Keeps what DrawDispPlayer draws: kind, uniform, face, direction, scale, role, frame.
        /// </summary>
        public void SetDispPlayerData(int kind, int uniform, int face, int dir, int scale, int role, int frame) {
            // A new array is made on each call, so a reference taken from an earlier call keeps
            // the old values.
            dispPlayerData_ = new int[] { kind, uniform, face, dir, scale, role, frame };
        }

        /// <summary>
        /// The player kept by SetDispPlayerData, standing at x, y: its face in the uniform's
        /// column and the role's row.
        /// </summary>
        public void DrawDispPlayer(Graphics g, int x, int y) {
            // Cuts a 13x17 frame from the sheet img[face] at column uniform * 13 and row role *
            // 17, and places its top left at (x - 6, y - 17), so x, y is the frame's bottom edge
            // near its centre. Uniform 2 with role 1 reads from (26, 17). Only the face, uniform
            // and role entries are read here.
            g.DrawImage(apdat_.resCom2_.img[dispPlayerData_[2]], x - 6, y - 17, dispPlayerData_[1] * 13, dispPlayerData_[5] * 17, 13, 17);
        }

        /// <summary>
        /// A button's frame, a selected one in SC_WINDOW_SELECT, and with touch its touch area.
        /// </summary>
        public void Draw_editButton(Graphics g, int x, int y, int w, int h, bool selected, int mode, int index, bool touch, bool isSpml) {
            // Only the outline is drawn; labels, fills and cursors are the caller's.
            g.SetColor(selected ? SubForm.SC_WINDOW_SELECT : SubForm.SC_WINDOW_BLACK);
            g.DrawRect(x, y, w, h);
            if (touch) {
                // The touch value carries mode above bit 16 and index below it: mode 5 with slot
                // 23 gives 5 << 16 | 23 = 327703. An index of 65536 or more would spill into the
                // mode bits.
                GameView.AddTouch(g, 23, x, y, w, h, (mode << 16) | index);
            }
        }

        /// <summary>
        /// A frame whose colour changes with cnt.
        /// </summary>
        public void Draw_colorRect(Graphics g, int x, int y, int cnt, int w, int h) {
            // Red stays 255 while green steps up by 32 on each count and wraps after 8: cnt 3
            // gives (255, 96, 0), and cnt 8 is back to (255, 0, 0).
            g.SetColor(Graphics.GetColorOfRGB(255, cnt % 8 * 32, 0));
            g.DrawRect(x, y, w, h);
        }
    }
}
