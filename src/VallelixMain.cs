using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.EditorInput;

namespace ElroNex
{
	/// <summary>
	/// Abstract: メイン処理
	/// </summary>
	public class VallelixMain : IExtensionApplication
	{
		#region フィールド (Fields)
		/// <summary>
		/// メニュー管理
		/// </summary>
		private VallelixMenuManage MenuMan;
		#endregion


		#region コンストラクタ (Constructors)
		/// <summary>
		/// メインクラスの新しいインスタンスを初期化します。
		/// </summary>
		public VallelixMain()
			: base()
		{
			// 地域化初期化
			VallelixLocalize.Initialize();

			// メニュー管理ユニットを取る
			MenuMan = new VallelixMenuManage();
		}
		#endregion


		#region メソッド (Methods)
		/// <summary>
		/// 初期化処理
		/// </summary>
		public void Initialize()
		{
			// AutoCAD calls this once the assembly loads; localization is already set up by the
			// constructor, so menu captions resolve here.
			MenuMan.AddAll();
		}

		/// <summary>
		/// 終了処理
		/// </summary>
		public void Terminate()
		{
			// Called when AutoCAD shuts down; removes the context menu and ribbon entries that
			// Initialize added.
			MenuMan.RemoveAll();
		}
		#endregion
	}
}
