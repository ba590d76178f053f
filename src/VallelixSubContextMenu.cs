/*
 * Adds one localized item to AutoCAD's default context menu and removes it again; clicking the
 * item runs the plug-in's PDF output command. Initialize and Terminate wrap add and remove, which
 * check the IsAdded flag so repeated calls neither register twice nor remove what was never added.
 * Each failure is reported with the localized fatal-error message box.
 */
using System;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Windows;

namespace ElroNex
{
	/// <summary>
	/// Abstract: コンテキストメニュー管理クラス
	/// </summary>
	internal class VallelixSubContextMenu : VallelixSuperContextMenu
	{
		#region フィールド (Fields)
		/// <summary>
		/// コンテキストメニュー拡張
		/// </summary>
		private static ContextMenuExtension CntxtMenuEx;
		#endregion


		#region コンストラクタ (Constructors)
		/// <summary>
		/// コンテキストメニュー管理クラスの新しいインスタンスを初期化します。
		/// </summary>
		public VallelixSubContextMenu() : base()
		{
			// The extension lives in a static field, so each new instance replaces the one a
			// previous instance may have registered.
			CntxtMenuEx = new ContextMenuExtension();
		}
		#endregion


		#region メソッド (Methods)
		/// <summary>
		/// コンテキストメニューを追加する
		/// </summary>
		internal void Initialize()
		{
			add();
		}

		/// <summary>
		/// コンテキストメニューを削除する
		/// </summary>
		internal void Terminate()
		{
			remove();
		}
		#endregion


		#region プライベートメソッド (Private Methods)
		/// <summary>
		/// コンテキストメニューを追加する
		/// </summary>
		private void add()
		{
			try
			{
				// Item text, icon and title come from localized resources, so localization must be
				// initialized before this runs. IsAdded is set only after registration succeeds.
				if (!IsAdded)
				{
					// メニュー追加
					MenuItem item = new MenuItem(VallelixLocalize.GetResourceString(VallelixResources.PrintPrev));
					item.Icon = VallelixResources.GetIcon(false);
					item.Click += new EventHandler(OnClick);

					// コンテキストメニュータイトル追加
					CntxtMenuEx.Title = VallelixLocalize.GetResourceString(VallelixResources.Context);
					// コンテキストメニューアイテム追加
					CntxtMenuEx.MenuItems.Add(item);
					// コンテキストメニュー追加
					Application.AddDefaultContextMenuExtension(CntxtMenuEx);

					// コンテキストメニュー追加済み
					IsAdded = true;
				}
			}
			catch (Exception)
			{
				VallelixMessage.MsgBox(VallelixMsgType.MsgTypeError, VallelixLocalize.GetResourceString(VallelixResources.FatalError));
			}
		}

		/// <summary>
		/// コンテキストメニューを削除する
		/// </summary>
		private void remove()
		{
			try
			{
				// The same extension object that was registered must be passed for removal, which
				// is why it is kept in a field.
				if (IsAdded)
				{
					// コンテキストメニュー削除
					Application.RemoveDefaultContextMenuExtension(CntxtMenuEx);
					// コンテキストメニュー未追加
					IsAdded = false;
				}

			}
			catch (Exception)
			{
				VallelixMessage.MsgBox(VallelixMsgType.MsgTypeError, VallelixLocalize.GetResourceString(VallelixResources.FatalError));
			}
		}

		/// <summary>
		/// コンテキストメニュー選択時イベントハンドラ
		/// </summary>
		/// <param name="sender">イベントを開始したオブジェクト</param>
		/// <param name="e">オブジェクト</param>
		private void OnClick(object sender, EventArgs e)
		{
			try
			{
				// The trailing space ends the command string like pressing Enter. The command is
				// queued on the active document, and if there is none the resulting exception is
				// reported.
				Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.SendStringToExecute(VallelixSubOutputPDF.OutputPDFCommand + " ", true, false, false);
			}
			catch (Exception)
			{
				VallelixMessage.MsgBox(VallelixMsgType.MsgTypeError, VallelixLocalize.GetResourceString(VallelixResources.FatalError));
			}
		}
		#endregion
	}

}
