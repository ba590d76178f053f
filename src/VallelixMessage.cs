/*
 * Shows user-facing text either in a modal Windows Forms message box or on the AutoCAD command
 * line, and both paths swallow exceptions so a failure while reporting does not reach the caller.
 * Box titles come from localized resources, so a title is null when the lookup fails.
 */
using System;
using System.Windows.Forms;

namespace ElroNex
{
	/// <summary>
	/// Abstract: メッセージクラス
	/// </summary>
	internal static class VallelixMessage
	{
		/// <summary>
		/// メッセージボックス出力
		/// </summary>
		/// <param name="type">メッセージタイプ</param>
		/// <param name="msg">メッセージ</param>
		internal static void MsgBox(VallelixMsgType type, string msg)
		{
			// A type outside the three cases keeps no icon and a null title.
			MessageBoxIcon icon = MessageBoxIcon.None;
			string title = null;

			// メッセージタイプに応じた処理
			switch (type)
			{
				// メッセージタイプ情報
				case VallelixMsgType.MsgTypeInfo:
					title = VallelixLocalize.GetResourceString(VallelixResources.MsgBoxInfo);
					icon = MessageBoxIcon.Information;
					break;
				// メッセージタイプ警告
				case VallelixMsgType.MsgTypeWarning:
					title = VallelixLocalize.GetResourceString(VallelixResources.MsgBoxWarn);
					icon = MessageBoxIcon.Warning;
					break;
				// メッセージタイプエラー
				case VallelixMsgType.MsgTypeError:
					title = VallelixLocalize.GetResourceString(VallelixResources.MsgBoxErr);
					icon = MessageBoxIcon.Error;
					break;
			}

			// メッセージを出力
			try
			{
				MessageBox.Show(msg, title, MessageBoxButtons.OK, icon);
			}
			catch(Exception)
			{
				// 何もしない
			}
		}

		/// <summary>
		/// コマンドラインメッセージ出力
		/// </summary>
		/// <param name="msg">メッセージ</param>
		internal static void CmdLineMessage(string msg)
		{
			// メッセージを出力
			try
			{
				// Writes only when an active document with an editor exists, so messages sent
				// while no drawing is open are dropped. The surrounding newlines keep the text on
				// its own command-line row.
				if( Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument != null
				 && Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.Count > 0
				 && Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor != null)
				{
					Autodesk.AutoCAD.ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage("\n" + msg + "\n");
				}
			}
			catch(Exception)
			{
				// 何もしない
			}
		}
	}
}
