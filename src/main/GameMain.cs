using form;
using game;
using bririlin.unity.form;
using bririlin.unity.ui;

namespace main
{
	/// <summary>
	/// The start: readies the data and a new game, then runs the forms a frame at a time.
	/// </summary>
	public class GameMain : UnityEngine.MonoBehaviour
	{
		/// <summary>
		/// The system save to carry over from, or null for none.
		/// </summary>
		public string sysSavePath_;

		/// <summary>
		/// What the last frame drew.
		/// </summary>
		public Graphics graphics_;

		public void Start()
		{
			AppData apdat = AppData.Ready( sysSavePath_ );
			UserData.GetInstance().ReflectContinueGameData();
			apdat.frmGame_ = new GameForm();
			FormManager.GetInstance().Add( apdat.frmGame_ );
		}

		public void Update()
		{
			FormManager.GetInstance().Update();
			graphics_ = new Graphics();
			FormManager.GetInstance().Draw( graphics_ );
		}
	}
}
