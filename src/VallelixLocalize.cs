/*
 * Resolves the culture used for resource strings and looks strings up by ID. Initialize must run
 * first: it builds the resource manager, then picks a culture from the AutoCAD registry locale ID,
 * falling back to the installed OS UI culture and finally to en-US. GetResourceString then reads
 * strings for that culture. Both sources pass the locale as a hex string, so one switch maps
 * either to a culture name.
 */
using System;
using System.Globalization;
using System.Resources;

namespace ElroNex
{
	/// <summary>
	/// Abstract: 地域化クラス
	/// </summary>
	internal static class VallelixLocalize
	{
		#region フィールド (Fields)
		/// <summary>
		/// リソースのパス
		/// </summary>
		private const string ResourcePath = "ElroNex.Resources.Resource";
		/// <summary>
		/// カルチャ名
		/// </summary>
		private static string CulStr;
		/// <summary>
		/// カルチャ情報
		/// </summary>
		private static CultureInfo CulInfo;
		/// <summary>
		/// リソース管理
		/// </summary>
		private static ResourceManager ResMan;
		#endregion


		#region メソッド (Methods)
		/// <summary>
		/// 地域化を初期化する
		/// </summary>
		internal static void Initialize()
		{
			try
			{
				// Created before the culture is resolved, so if a later step throws, the catch
				// below can still try to look up the fatal-error text.
				ResMan = new ResourceManager(ResourcePath, typeof(VallelixLocalize).Assembly);

				// レジストリのロケールIDからカルチャを取得
				CulStr = getCulture(VallelixRegAccess.GetRegLocaleID());
				// The OS fallback converts the LCID to hex to match the registry form. For
				// example, Convert.ToString gives lowercase "40c", which getCulture uppercases to
				// "40C" and maps to fr-FR.
				if (CulStr == null)
				{
					// OSのUIカルチャから取得
					CulStr = getCulture(Convert.ToString(CultureInfo.InstalledUICulture.LCID, 16));
				}
				if (CulStr == null)
				{
					// 既定値
					CulStr = "en-US";
				}

				CulInfo = new CultureInfo(CulStr);
			}
			catch (Exception)
			{
				VallelixMessage.MsgBox(VallelixMsgType.MsgTypeError, GetResourceString(VallelixResources.FatalError));
			}
		}

		/// <summary>
		/// リソース文字列を返します
		/// </summary>
		/// <param name="resid">リソースID</param>
		/// <returns>文字列</returns>
		internal static string GetResourceString(string resid)
		{
			try
			{
				// Any failure yields null instead of an exception, including a call before
				// Initialize has created ResMan, so callers must tolerate a null string.
				return ResMan.GetString(resid, CulInfo);
			}
			catch (Exception)
			{
				return null;
			}
		}
		#endregion


		#region プライベートメソッド (PrivateMethod)
		/// <summary>
		/// ロケールID(16進)からカルチャ名を返します
		/// </summary>
		/// <param name="id">ロケールID</param>
		/// <returns>カルチャ名(対応なしはnull)</returns>
		private static string getCulture(string id)
		{
			string culture = null;

			// Uppercasing lets lowercase hex from Convert.ToString match the cases, and a null ID
			// falls to default. Unlisted IDs return null, which sends Initialize on to its next
			// source.
			switch (id == null ? null : id.ToUpper())
			{
				case "411":
					culture = "ja-JP";
					break;
				case "409":
					culture = "en-US";
					break;
				case "40C":
					culture = "fr-FR";
					break;
				case "410":
					culture = "it-IT";
					break;
				case "407":
					culture = "de-DE";
					break;
				case "40A":
					culture = "es-ES";
					break;
				case "804":
					culture = "zh-CN";
					break;
				case "412":
					culture = "ko-KR";
					break;
				case "419":
					culture = "ru-RU";
					break;
				case "416":
				case "816":
					culture = "pt-BR";
					break;
				default:
					culture = null;
					break;
			}

			return culture;
		}
		#endregion
	}
}
