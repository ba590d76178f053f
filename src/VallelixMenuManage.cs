using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Windows;

using Autodesk.Windows;

namespace ElroNex
{
	/// <summary>
	/// Abstract: メニュー管理クラス
	/// </summary>
	internal class VallelixMenuManage
	{
		#region フィールド (Fields)
		/// <summary>
		/// コンテキストメニュー
		/// </summary>
		private VallelixSubContextMenu SubCntxtMenu;
		/// <summary>
		/// リボンメニュー
		/// </summary>
		private VallelixSubRibbonMenuAF2010 SubRbnMenuAF2010;
		#endregion


		#region コンストラクタ (Constructors)
		/// <summary>
		/// メニュー管理クラスの新しいインスタンスを初期化します。
		/// </summary>
		internal VallelixMenuManage()
		{
			// Both menu objects are created up front so RemoveAll can call Terminate on them even
			// if adding failed.
			SubCntxtMenu = new VallelixSubContextMenu();
			SubRbnMenuAF2010 = new VallelixSubRibbonMenuAF2010();
		}
		#endregion


		#region メソッド (Methods)
		/// <summary>
		/// メニューを追加する
		/// </summary>
		internal void AddAll()
		{
			// The context menu is added before the ribbon; each sub-object guards its own errors,
			// so one failing does not stop the other.
			addCntxtMenu();
			addRbnMenuAF2010();
		}

		/// <summary>
		/// コンテキストメニューを追加する
		/// </summary>
		private void addCntxtMenu()
		{
			SubCntxtMenu.Initialize();
		}

		/// <summary>
		/// リボンメニュー[AF2010 含む]を追加する
		/// </summary>
		private void addRbnMenuAF2010()
		{
			SubRbnMenuAF2010.Initialize();
		}

		/// <summary>
		/// メニューを削除する
		/// </summary>
		internal void RemoveAll()
		{
			// Removal mirrors AddAll in the same order; each Terminate is expected to tolerate a
			// menu that was never added.
			removeCntxtMenu();
			removeRbnMenuAF2010();
		}

		/// <summary>
		/// コンテキストメニューを削除する
		/// </summary>
		private void removeCntxtMenu()
		{
			SubCntxtMenu.Terminate();
		}

		/// <summary>
		/// リボンメニュー[AF2010 含む]を削除する
		/// </summary>
		private void removeRbnMenuAF2010()
		{
			SubRbnMenuAF2010.Terminate();
		}
		#endregion
	}
}
