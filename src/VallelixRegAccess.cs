/*
 * Reads plug-in settings and AutoCAD profile data from the Windows registry, always under
 * SOFTWARE\ of the chosen root. GetValue is the shared reader and turns a missing key into null.
 * The public getters layer fallbacks on it and validate results with checkPath, which for folders
 * also probes write access by creating and deleting a temporary file. GetRegLocaleID chains
 * several reads to find the locale of the running AutoCAD release, and a failure anywhere in that
 * chain returns null.
 */
using System;
using System.IO;
using Microsoft.Win32;

using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;

namespace ElroNex
{
	/// <summary>
	/// Abstract: レジストリアクセスクラス
	/// </summary>
	internal static class VallelixRegAccess
	{
		/// <summary>
		/// 出力フォルダの設定キー
		/// </summary>
		internal const string SettingsKey = "Canon\\imagePROGRAF Direct Print & Share\\Settings";
		/// <summary>
		/// インストール情報キー
		/// </summary>
		internal const string InstallationKey = "Canon\\imagePROGRAF Direct Print & Share\\Installation";

		/// <summary>
		/// レジストリからロケールIDを返します
		/// </summary>
		/// <returns>ロケールID</returns>
		internal static string GetRegLocaleID()
		{
			string localeString = null;
			string profileSection = null;
			string curver = null;

			// The release section is built from the first four characters of AutoCAD's version
			// string. Its CurVer value under the current user names the profile in use, and the
			// HKLM Hardcopy value name equal to section plus uppercased CurVer gives the key that
			// holds LocaleID. A missing key or a null CurVer throws and lands in the catch, giving
			// null.
			try{
				// バージョンを取得
				string version = Autodesk.AutoCAD.ApplicationServices.Core.Application.Version.ToString().Substring(0, 4);

				// OpenされるCUのバージョンアップ用固有セクション名
				curver = "Autodesk\\AutoCAD\\R" + version + "\\";

				// CUのCurver=xxxを参照しOpenされるCUのバージョンを取得
				String verStr = GetValue(VallelixRegKey.Rkey_CurrentUser, curver, "CurVer");

				// セクション名リストを取得
				RegistryKey rk = Microsoft.Win32.Registry.LocalMachine.OpenSubKey(@"SOFTWARE\Autodesk\Hardcopy");
				string[] valueNames = rk.GetValueNames();
				rk.Close();

				// Openされるバージョンに対応したLM\Hardcopy\以下のセクション名を取得
				foreach (string section in valueNames)
				{
					// Exact, case-sensitive match on the full name, where the first hit wins and
					// ends the search.
					if (section.Equals(curver + verStr.ToUpper()))
					{
						profileSection = section;
						break;
					}
				}

				// ロケールIDを取得
				localeString = GetValue(VallelixRegKey.Rkey_LocalMachine, profileSection, "LocaleID");
			}
			catch(Exception)
			{
				localeString = null;
			}

			return localeString;
		}

		/// <summary>
		/// レジストリから出力フォルダを返します
		/// </summary>
		/// <returns>出力フォルダのパス</returns>
		internal static string GetRegOutputPath()
		{
			string outpath = null;

			// [Current User]から出力フォルダを取得
			outpath = GetValue(VallelixRegKey.Rkey_CurrentUser, SettingsKey, "AutoCadDataFolder");
			// Each candidate must be an existing, writable folder. The order is the current-user
			// setting, then the machine-wide setting, then the TEMP variable, and null means none
			// qualified.
			if( !checkPath(outpath, true) )
			{
				// [Local Machine]から出力フォルダを取得
				outpath = GetValue(VallelixRegKey.Rkey_LocalMachine, SettingsKey, "AutoCadDataFolder");
				if( !checkPath(outpath, true) )
				{
					// [環境変数]から出力フォルダを取得
					outpath = Environment.GetEnvironmentVariable("TEMP");
					if( !checkPath(outpath, true) )
					{
						outpath = null;
					}
				}
			}

			return outpath;
		}

		/// <summary>
		/// レジストリからDirect Print and Share起動用のパスを返します
		/// </summary>
		/// <returns>パス</returns>
		internal static string GetRegDirectPrintAndShare()
		{
			string exeName = null;

			// [Local Machine]からパスを取得
			exeName = GetValue(VallelixRegKey.Rkey_LocalMachine, InstallationKey, "ExePath");
			// Unlike the output folder, the executable is only checked to exist as a file, with no
			// write probe.
			if( !checkPath(exeName, false) )
			{
				exeName = null;
			}

			return exeName;
		}

		/// <summary>
		/// レジストリから文字列を返します
		/// </summary>
		/// <param name="baseKey">基準キー</param>
		/// <param name="keyName">キー名</param>
		/// <param name="valName">名前</param>
		/// <returns>文字列</returns>
		internal static string GetValue(VallelixRegKey baseKey, string keyName, string valName)
		{
			string tmpString = null;
			string fullKeyName = "SOFTWARE\\" + keyName;

			try
			{
				// OpenSubKey returns null for a missing key, so rk.GetValue then throws
				// NullReferenceException, which becomes null. The same happens for a baseKey that
				// getBaseKey maps to null.
				RegistryKey rk = getBaseKey(baseKey).OpenSubKey(fullKeyName);
				tmpString = (string)rk.GetValue(valName);
				rk.Close();
			}
			catch (NullReferenceException)
			{
				tmpString = null;
			}

			return tmpString;
		}

		#region プライベートメソッド (PrivateMethod)
		/// <summary>
		/// 基準キーを返します
		/// </summary>
		/// <param name="baseKey">基準キー</param>
		/// <returns>基準キー</returns>
		private static RegistryKey getBaseKey(VallelixRegKey baseKey)
		{
			switch(baseKey)
			{
				case VallelixRegKey.Rkey_ClassesRoot:
					return Microsoft.Win32.Registry.ClassesRoot;
				case VallelixRegKey.Rkey_CurrentConfig:
					return Microsoft.Win32.Registry.CurrentConfig;
				case VallelixRegKey.Rkey_CurrentUser:
					return Microsoft.Win32.Registry.CurrentUser;
				case VallelixRegKey.Rkey_LocalMachine:
					return Microsoft.Win32.Registry.LocalMachine;
				case VallelixRegKey.Rkey_PerformanceData:
					return Microsoft.Win32.Registry.PerformanceData;
				case VallelixRegKey.Rkey_Users:
					return Microsoft.Win32.Registry.Users;
				default:
					return null;
			}
		}

		/// <summary>
		/// パスをチェックします
		/// </summary>
		/// <param name="path">パス</param>
		/// <param name="pathFlg">フォルダの場合true、ファイルの場合false</param>
		/// <returns>判定結果(true:OK, false:NG)</returns>
		private static bool checkPath(string path, bool pathFlg)
		{
			// A null path always fails. With pathFlg true the path must be an existing writable
			// folder, and with false only an existing file.
			bool result = true;

			if( path == null )
			{
				result = false;
			}
			else if( pathFlg )
			{
				if( !Directory.Exists(path) )
				{
					result = false;
				}
				else if( !checkWritePermission(path) )
				{
					// フォルダへの書き込み権限のチェック
					result = false;
				}
			}
			else
			{
				if( !File.Exists(path) )
				{
					result = false;
				}
			}

			return result;
		}

		/// <summary>
		/// パスの書き込み権限をチェックする
		/// </summary>
		/// <param name="path">パス</param>
		/// <returns>判定結果(true:OK, false:NG)</returns>
		private static bool checkWritePermission(string path)
		{
			try
			{
				// Probing creates and deletes a new file of a random name, so no file in the folder
				// is touched.
				string fullPath = path + @"\" + Path.GetRandomFileName();

				// CreateNew fails rather than overwrite if the name already exists. The empty
				// using block closes the stream at once so the file can be deleted.
				using( FileStream tmpStream = new FileStream(fullPath, FileMode.CreateNew) )
				{
					// 処理なし
				}

				// 一時ファイルの削除
				if(File.Exists(fullPath) )
				{
					File.Delete(fullPath);
				}
			}
			catch (UnauthorizedAccessException)
			{
				// Only denied access counts as not writable. Other I/O exceptions are not caught
				// here and reach the caller of checkPath.
				return false;
			}

			return true;
		}
		#endregion
	}
}
