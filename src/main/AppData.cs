using System;
using System.Collections.Generic;
using System.IO;

using data;
using form;
using game;
using java.io;
using bririlin.unity.form;
using bririlin.unity.ui;
using bririlin.unity.util;

namespace main
{
	/// <summary>
	/// The game's master data (the res/ tables), the saves, the open forms and the shared
	/// drawing and message helpers.
	/// </summary>
	public class AppData
	{
		/// <summary>
		/// Soft key labels; a label's text identifies the key in IsPushSoftLabel, so the used ones
		/// differ. 0 is the empty label.
		/// </summary>
		public static readonly string[] softLabels_ = {
			"", "ﾒﾆｭｰ", "戻る", "はい", "いいえ", "閉じる", "表示切替",
			"ベンチ", "次へ", "前へ", "選択", "詳細", "編集", "決定"
		};

		private static AppData instance_;

		public LeagueData[] leagueData_;
		public TeamData[] tData_;
		public FanBonusData[] fanBonus_;
		public QuestMatchData[] qmData_;
		public SupervisorData[] svisorData_;
		public FormationData[] formationData_;
		public PlayerData[] pData_;
		public TenantData[] tenantData_;
		public TradeData[] tradeData_;
		public SponsorData[] sponsorData_;
		public EventData[] eventData_;
		public MapchipMain[] mapchipMain_;
		public MapchipMatch[] mapchipMatch_;

		/// <summary>
		/// The game's save: ints [1] year, [2] month 0..11, [3] day.
		/// </summary>
		public SaveData save_ = new SaveData( new int[] { 0, 1, 3, 1 } );

		/// <summary>
		/// The system save carried over from a cleared game: ints ([14] the money style) and the
		/// five blocks that UserData.ReflectContinueGameData reads; empty unless a file was read.
		/// </summary>
		public SaveData sysSave_ = new SaveData( new int[ 15 ] );

		public GameForm frmGame_;
		public SoccerForm frmSoccer_;
		public ResCom resCom2_ = new ResCom( 173, 79 );

		private readonly List<int> execEvents_ = new List<int>();

		public static AppData GetInstance()
		{
			if ( instance_ == null ) {
				instance_ = new AppData();
			}
			return instance_;
		}

		/// <summary>
		/// A new AppData with every res/ table beside the build and, when the path is set, the
		/// system save. The mapchip tables come last: their records ask for UserData, which needs
		/// the rest.
		/// </summary>
		public static AppData Ready( string sysSavePath )
		{
			instance_ = new AppData();
			string dir = Path.Combine( AppContext.BaseDirectory, "res" );
			instance_.tData_		= Load( dir, "teams.tsv", s => new TeamData( s ) );
			instance_.pData_		= Load( dir, "players.tsv", s => new PlayerData( s ) );
			instance_.formationData_	= Load( dir, "formations.tsv", s => new FormationData( s ) );
			instance_.leagueData_	= Load( dir, "leagues.tsv", s => new LeagueData( s ) );
			instance_.qmData_		= Load( dir, "quests.tsv", s => new QuestMatchData( s ) );
			instance_.fanBonus_		= Load( dir, "fanbonus.tsv", s => new FanBonusData( s ) );
			instance_.svisorData_	= Load( dir, "supervisors.tsv", s => new SupervisorData( s ) );
			instance_.sponsorData_	= Load( dir, "sponsors.tsv", s => new SponsorData( s ) );
			instance_.tenantData_	= Load( dir, "tenants.tsv", s => new TenantData( s ) );
			instance_.tradeData_	= Load( dir, "trades.tsv", s => new TradeData( s ) );
			instance_.eventData_	= Load( dir, "events.tsv", s => new EventData( s ) );
			if ( sysSavePath != null ) {
				instance_.sysSave_ = SaveData.Read( System.IO.File.ReadAllBytes( sysSavePath ) );
			}
			instance_.mapchipMain_	= Load( dir, "mapchip_main.tsv", s => new MapchipMain( s ) );
			instance_.mapchipMatch_	= Load( dir, "mapchip_match.tsv", s => new MapchipMatch( s ) );
			return instance_;
		}

		private static T[] Load<T>( string dir, string file, Func<string, T> make )
		{
			List<T> list = new List<T>();
			foreach ( string line in System.IO.File.ReadAllLines( Path.Combine( dir, file ) ) ) {
				if ( line.Length > 0 ) {
					list.Add( make( line ) );
				}
			}
			return list.ToArray();
		}

		public static int ClampMin( int v, int min )
		{
			return v < min ? min : v;
		}

		/// <summary>
		/// Neither Japanese nor English.
		/// </summary>
		public static bool IsLanguageOther()
		{
			return !Language.Japanese() && !Language.English();
		}

		/// <summary>
		/// This frame's soft key is the one whose label on the top form is softLabels_[n].
		/// </summary>
		public bool IsPushSoftLabel( int n )
		{
			Canvas canvas = Canvas.GetInstance();
			FormBase form = FormManager.GetInstance().GetTopForm();
			return ( canvas.CheckKeyPulse( Canvas.SOFT1 ) && form.GetLeftSoftLabel() == softLabels_[ n ] )
				|| ( canvas.CheckKeyPulse( Canvas.SOFT2 ) && form.GetRightSoftLabel() == softLabels_[ n ] );
		}

		/// <summary>
		/// Opens form over the top form, but below the message windows open at the top, so those
		/// are read first and in the order they came.
		/// </summary>
		public void Push( FormBase form )
		{
			List<FormBase> forms = FormManager.GetInstance().forms_;
			int below = forms.Count - 1;
			while ( ( below > 0 ) && ( forms[ below ] is SubForm sub ) && ( sub.id_ == SubForm.POPUP_ID_MESSAGE ) ) {
				below--;
			}
			forms[ below ].Push( form );
		}

		/// <summary>
		/// Shows the event's text in a message window, {0} {1}… filled from args split at tabs,
		/// and remembers that the event has run.
		/// </summary>
		public void ExecEvent( int id, string args = null, string arg2 = null )
		{
			string text = "";
			foreach ( EventData ev in eventData_ ) {
				if ( ev.id_ == id ) {
					text = ev.text_;
				}
			}
			if ( args != null ) {
				text = string.Format( text, StringUtil.Split( args, "\t" ) );
			}
			execEvents_.Add( id );
			Push( new SubForm( SubForm.POPUP_ID_MESSAGE, text ) );
		}

		public bool CheckAlreadyEvent( int id )
		{
			return execEvents_.Contains( id );
		}

		/// <summary>
		/// Shows the script's text in a message window, {0} filled from arg.
		/// </summary>
		public void ExecuteScript( string script, bool wait, string arg, string arg2, int x, int y, int type )
		{
			Push( new SubForm( SubForm.POPUP_ID_MESSAGE, string.Format( script, arg ) ) );
		}

		/// <summary>
		/// The window below the view: h high from viewY.
		/// </summary>
		public void DrawWindow2( Graphics g, int w, int h, int type, int viewY )
		{
			g.SetColor( Graphics.GetColorOfRGB( 255, 255, 255 ) );
			g.FillRect( 0, viewY, w, h );
		}

		public void DrawSeb( Graphics g, int x, int y, Sprite seb, Image img, int frame )
		{
			seb.Draw( g, x, y, new Image[] { img }, frame );
		}

		public void DrawBox( Graphics g, int x1, int y1, int x2, int y2 )
		{
			g.DrawRect( x1, y1, x2 - x1, y2 - y1 );
		}

		/// <summary>
		/// A bar of height h showing rows pos..pos + visible of count.
		/// </summary>
		public void DrawVerticalScroll3( Graphics g, int x, int y, int w, int h, int pos, int count, int visible )
		{
			g.FillRect( x, y + h * pos / count, w, h * Math.Min( visible, count ) / count );
		}

		public void DrawPositionStatus( Graphics g, int category, int rank, int x, int y )
		{
			g.DrawString2( new string[] { "GK", "DF", "MF", "FW" }[ category ], x, y );
		}

		public void DrawLv( Graphics g, string s, int x, int y )
		{
			g.DrawString2( s, x, y );
		}

		public void DrawNumImage( Graphics g, int seb, int num, int x, int y, int type, int anchor )
		{
			g.DrawString( num + "", x, y, anchor );
		}

		public void DrawMoney( Graphics g, int seb, int num, int x, int y, int type, int type2, int anchor )
		{
			g.DrawString( "$" + num, x, y, anchor );
		}

		public void DrawMoney2( Graphics g, int seb, int num, int x, int y, int type, int type2, int anchor )
		{
			g.DrawString( "$" + num, x, y, anchor );
		}

		/// <summary>
		/// Money with a thousands separator.
		/// </summary>
		public void DrawMoney3( Graphics g, int seb, int num, int x, int y, int type, int type2, int anchor )
		{
			g.DrawString( "$" + num.ToString( "#,0", System.Globalization.CultureInfo.InvariantCulture ), x, y, anchor );
		}
	}

	/// <summary>
	/// A save: its ints and its blocks of bytes.
	/// </summary>
	public class SaveData
	{
		public int[] ints;
		public byte[][] bins = { new byte[ 0 ], new byte[ 0 ], new byte[ 0 ], new byte[ 0 ], new byte[ 0 ] };

		public SaveData( int[] ints )
		{
			this.ints = ints;
		}

		/// <summary>
		/// A big-endian int count, the ints, a block count, then each block as an int length and
		/// its bytes. A file cut short throws.
		/// </summary>
		public static SaveData Read( byte[] file )
		{
			ByteArrayInputStream bais = new ByteArrayInputStream( file );
			SaveData save = new SaveData( new int[ StreamUtil.ReadInt( bais ) ] );
			for ( int i = 0; i < save.ints.Length; i++ ) {
				save.ints[ i ] = StreamUtil.ReadInt( bais );
			}
			int blocks = StreamUtil.ReadInt( bais );
			for ( int i = 0; i < blocks; i++ ) {
				save.bins[ i ] = new byte[ StreamUtil.ReadInt( bais ) ];
				for ( int j = 0; j < save.bins[ i ].Length; j++ ) {
					int b = bais.Read();
					if ( b < 0 ) {
						throw new EndOfStreamException( "system save: block " + i + " cut short" );
					}
					save.bins[ i ][ j ] = (byte)b;
				}
			}
			return save;
		}
	}

	/// <summary>
	/// The common images and sprites: blank placeholders.
	/// </summary>
	public class ResCom
	{
		public Image[] img;
		public Sprite[] seb;

		public ResCom( int imgNum, int sebNum )
		{
			img = new Image[ imgNum ];
			for ( int i = 0; i < imgNum; i++ ) {
				img[ i ] = new Image( i );
			}
			seb = new Sprite[ sebNum ];
			for ( int i = 0; i < sebNum; i++ ) {
				seb[ i ] = new Sprite( i );
			}
		}
	}
}
