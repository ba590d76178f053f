using System;
using System.Diagnostics;
using System.IO;
using System.Reflection;

using Autodesk.AutoCAD.DatabaseServices;

namespace ElroNex
{
	/// <summary>
	/// Abstract: デバッグクラス
	/// </summary>
	internal static class VallelixDebug
	{
		#region フィールド (Fields)
		/// <summary>
		/// ログファイルのパス
		/// </summary>
		private static string DebugLogPath;
		/// <summary>
		/// 出力先
		/// </summary>
		private static VallelixDebugDst DbgDst;
		/// <summary>
		/// 出力レベル
		/// </summary>
		private static VallelixDebugLv DbgLv;
		#endregion


		#region メソッド (Methods)
		/// <summary>
		/// デバッグ出力を初期化する
		/// </summary>
		/// <param name="dst">出力先</param>
		/// <param name="lv">出力レベル</param>
		[Conditional("DEBUG")]
		internal static void DebugInit(VallelixDebugDst dst, VallelixDebugLv lv)
		{
			// Builds without DEBUG never reach here, since the Conditional attribute removes
			// every call.
			DbgDst = dst;
			DbgLv = lv;

			// ファイル出力の場合はログファイルを設定
			if ((DbgDst & VallelixDebugDst.DstFile) != 0)
			{
				try
				{
					// The log sits beside the plug-in assembly with a .log extension, e.g.
					// ElroNex.dll gives ElroNex.log.
					DebugLogPath = Path.ChangeExtension(Assembly.GetExecutingAssembly().Location, ".log");
					((DefaultTraceListener)Trace.Listeners["Default"]).LogFileName = DebugLogPath;
				}
				catch (FileNotFoundException ex)
				{
					// Only a missing file is caught; other errors propagate to the caller.
					VallelixMessage.CmdLineMessage(ex.FileName + "が見つかりません。");
				}
			}
		}

		/// <summary>
		/// デバッグメッセージを出力する
		/// </summary>
		/// <param name="lv">出力レベル</param>
		/// <param name="format">書式</param>
		/// <param name="args">引数</param>
		[Conditional("DEBUG")]
		internal static void DebugPrint(VallelixDebugLv lv, string format, params object[] args)
		{
			string str = null;

			// 書式に引数を埋め込む
			str = format;
			// Placeholders are replaced by plain text substitution rather than string.Format, so
			// "{0}" becomes args[0].ToString(); a null argument throws.
			for (short i = 0; i < args.Length; i++)
			{
				str = str.Replace("{" + i.ToString() + "}", args[i].ToString());
			}

			// ファイルに出力
			if (DebugLogPath != null && (DbgDst & VallelixDebugDst.DstFile) != 0 && (DbgLv & lv) != 0)
			{
				// File output needs a log path set by DebugInit, the DstFile bit, and a level bit
				// shared with lv.
				Debug.WriteLine(getDateTime() + str);
			}

			// コマンドラインに出力
			if ((DbgDst & VallelixDebugDst.DstAcad) != 0 && (DbgLv & lv) != 0)
			{
				VallelixMessage.CmdLineMessage(str);
			}
		}

		/// <summary>
		/// 印刷設定をダンプする
		/// </summary>
		/// <param name="pltSet">印刷設定</param>
		[Conditional("DEBUG")]
		internal static void DebugDumpPlotSet(PlotSettings pltSet)
		{
		}
		#endregion


		#region プライベートメソッド (PrivateMethod)
		/// <summary>
		/// 現在日時の文字列を返します
		/// </summary>
		/// <returns>日時文字列</returns>
		private static string getDateTime()
		{
			string str = null;
			DateTime now = DateTime.Now;

			try
			{
				// Timestamp form is "[yy.MM.dd HH:mm:ss]", prefixed to each file log line.
				str = "[" + now.ToString("yy.MM.dd HH:mm:ss") + "]";
			}
			catch (Exception ex)
			{
				VallelixMessage.CmdLineMessage(ex.Message);
				return null;
			}

			return str;
		}
		#endregion
	}
}
