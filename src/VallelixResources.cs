/*
 * Holds the resource IDs used to look up localized text and supplies the plug-in's icon and
 * images. The string fields are keys passed to VallelixLocalize.GetResourceString, not display
 * text. GetIcon and GetImage turn embedded images into the GDI+ and WPF types that menu code
 * expects.
 */
using ElroNex.Resources;

using System;
using System.Drawing;
using System.IO;
using System.Windows.Media.Imaging;

namespace ElroNex
{
	/// <summary>
	/// Abstract: リソースファイルクラス
	/// </summary>
	internal static class VallelixResources
	{
		#region リソース (Resources)
		/// <summary>
		/// Each value must match a name in the resource file; a name that is absent makes the
		/// lookup return null rather than fail.
		/// </summary>
		internal static string PrintPrev = "PRINT_PREVIEW";
		internal static string Panel = "PANEL";
		internal static string Tab = "TAB";
		internal static string Tip = "TIP";
		internal static string Context = "CONTEXT";
		internal static string DpsError = "DPS_ERROR";
		internal static string AcadPrintError = "ACADPRINT_ERROR";
		internal static string OutPathError = "OUTPATH_ERROR";
		internal static string PlotterError = "PLOTTER_ERROR";
		internal static string FatalError = "FATAL_ERROR";
		internal static string SheetError = "SHEET_ERROR";
		internal static string MsgBoxInfo = "INFORMATION";
		internal static string MsgBoxWarn = "WARNING";
		internal static string MsgBoxErr = "ERROR";
		#endregion


		#region メソッド (Method)
		/// <summary>
		/// 画像を取得する
		/// </summary>
		/// <param name="ico">ビットマップ</param>
		/// <returns>BitmapImage</returns>
		internal static BitmapImage GetImage(Bitmap ico)
		{
			return VallelixImages.ChangeToBitmapImage(ico);
		}

		/// <summary>
		/// アイコンを取得する
		/// </summary>
		/// <param name="isLarge">サイズ</param>
		/// <returns>Icon</returns>
		internal static Icon GetIcon(bool isLarge)
		{
			// 大きいアイコンを取得する
			if (isLarge)
			{
				// The requested size selects the closest image in the embedded icon: 32x32 for
				// large and 16x16 otherwise.
				return new System.Drawing.Icon(Resource.VallelixPlugIn_ACAD_Icon, 32, 32);
			}

			// 小さいアイコンを取得する
			return new System.Drawing.Icon(Resource.VallelixPlugIn_ACAD_Icon, 16, 16);
		}
		#endregion


		#region サブクラス (SubClasses)
		private static class VallelixImages
		{
			internal static BitmapImage ChangeToBitmapImage(Bitmap bmp)
			{
				try
				{
					// Converting through an in-memory PNG turns a GDI+ Bitmap into a WPF
					// BitmapImage. The stream stays assigned as the image source and is not
					// disposed here, and any failure, such as a null bitmap, returns null.
					MemoryStream ms = new MemoryStream();
					bmp.Save(ms, System.Drawing.Imaging.ImageFormat.Png);
					// Saving leaves the position at the end, so it is rewound for the decoder.
					ms.Position = 0;

					BitmapImage src = new BitmapImage();
					src.BeginInit();
					src.StreamSource = ms;
					src.EndInit();
					return src;
				}
				catch (Exception)
				{
					return null;
				}
			}
		}
		#endregion
	}
}
