/*
 * Exports the active paper-space layout to a PDF file through the "DWG To PDF.pc3" plotter, then
 * passes the file to an external program whose path comes from the registry. VallelixPDFPrint runs
 * the sequence: it turns off background plotting, copies the layout's plot settings, calls
 * setConfig to choose paper and rotation, builds a unique file name with makeOutputFilePath, and
 * plots one sheet in printPDF. The paper choice goes from getMatchingPaperName through
 * selectOptimizePaperName and getMaximumPaperSize, all reading PlotConfigManager.CurrentConfig, so
 * the PDF configuration must be current before they run. The CurLyout field carries the layout
 * from the command to setDefaultConfig.
 */
using System;
using System.Collections.Specialized;
using System.Diagnostics;
using System.IO;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.PlottingServices;
using Autodesk.AutoCAD.Runtime;


namespace ElroNex
{
   /*****************************************************************************************************************
   * ＰＤＦ生成関数群（ＰＤＦ生成コマンド用）
   *****************************************************************************************************************/

   /****************************************************
   * ＰＤＦ生成クラス
   ****************************************************/
   public class VallelixSubOutputPDF : VallelixSuperOutput
   {
      /// <summary>
      /// The command's name. CommandMethod below registers it, and the context menu and the ribbon
      /// handler run the command by sending this string.
      /// </summary>
      internal const string OutputPDFCommand = "CNWPDFPRINT";

      /// <summary>
      /// Set by VallelixPDFPrint before setConfig runs. setDefaultConfig reads its origin, units and
      /// rotation, so it must be set first.
      /// </summary>
      private Layout CurLyout;   // 出力コマンド対象レイアウト


      /****************************************************
      * ＰＤＦ出力コマンド
      ****************************************************/
      [CommandMethod(OutputPDFCommand)]     // コマンドメソッドのマッピング
      public void VallelixPDFPrint()
      {
         // Starts at 0 so that, if reading BACKGROUNDPLOT throws, the finally block still writes
         // back a defined value.
         object BkgPlotValue = 0;

         try
         {
            // バックグランド出力の可・不可を取得し、不可に設定する
            BkgPlotValue = Application.GetSystemVariable("BACKGROUNDPLOT");
            // With background plotting off, the plot is complete when printPDF returns, and the
            // external program started afterwards needs the finished file. The finally block
            // restores the saved value on every exit, including the early returns inside the try.
            Application.SetSystemVariable("BACKGROUNDPLOT", 0);

            Autodesk.AutoCAD.ApplicationServices.Document Doc = Application.DocumentManager.MdiActiveDocument;
            Transaction Tx = Doc.Database.TransactionManager.StartTransaction();

            using (Tx)
            {
               // プロット情報の検証
               PlotInfoValidator PltValidator = new PlotInfoValidator();

               using (PltValidator)
               {
                  // If a plot is already in progress, the check below skips the whole body, and
                  // the command ends with no output and no message.
                  PltValidator.MediaMatchingPolicy = MatchingPolicy.MatchEnabled;

                  // アプリケーションがプロット中でないことを確認
                  if (PlotFactory.ProcessPlotState == ProcessPlotState.NotPlotting)
                  {
                     // アクティブレイアウトをプロット対象に設定
                     LayoutManager LyoutMgr = LayoutManager.Current;
                     // The layout is opened read-only; only the separate PlotSettings copy made
                     // below is changed.
                     CurLyout = (Layout)Tx.GetObject(LyoutMgr.GetLayoutId(LyoutMgr.CurrentLayout), OpenMode.ForRead);

                     // シートがアクティブであることを確認
                     if (CurLyout.ModelType)
                     {
                        VallelixMessage.MsgBox(VallelixMsgType.MsgTypeInfo, VallelixLocalize.GetResourceString(VallelixResources.SheetError));
                        // Model space is refused, so only a layout sheet is exported; this return
                        // still runs the finally block.
                        return;
                     }

                     // プロット設定オブジェクトを作成し、アクティブレイアウトの設定をコピー
                     PlotSettings PltSettings = new PlotSettings(CurLyout.ModelType);

                     using (PltSettings)
                     {
                        // setConfig then starts from the layout's own media, margins and rotation,
                        // and the paper search compares these with the PDF device's media.
                        PltSettings.CopyFrom(CurLyout);

                        // プロット設定と出力形式をセット
                        if (!setConfig(PltSettings))
                        {
                           // setConfig has already shown its own message.
                           return;
                        }

                        // プロット情報を作成し、プロットの検証
                        PlotInfo PltInfo = new PlotInfo();
                        string OutFile = "";

                        using (PltInfo)
                        {
                           PltInfo.Layout = CurLyout.Id;
                           PltInfo.OverrideSettings = PltSettings;
                           // An exception from validation falls to the outer catch, which shows
                           // the print error.
                           PltValidator.Validate(PltInfo);

                           // アクティブレイアウトにする
                           LayoutManager.Current.CurrentLayout = CurLyout.LayoutName;

                           // 出力先ファイルパスの生成
                           OutFile = makeOutputFilePath(VallelixRegAccess.GetRegOutputPath(), Doc.Name, CurLyout.LayoutName);
                           // makeOutputFilePath returns null when the registry folder, the
                           // document name or the layout name is null.
                           if (OutFile == null)
                           {
                              VallelixMessage.MsgBox(VallelixMsgType.MsgTypeError, VallelixLocalize.GetResourceString(VallelixResources.OutPathError));
                              return;
                           }

                           // ＰＤＦファイル出力
                           if (!printPDF(PltInfo, Doc.Name, OutFile))
                           {
                              VallelixMessage.MsgBox(VallelixMsgType.MsgTypeError, VallelixLocalize.GetResourceString(VallelixResources.AcadPrintError));
                              return;
                           }
                        }
                        
                        // ダイレクトプリントアンドシェア呼び出し
                        string FilePath = VallelixRegAccess.GetRegDirectPrintAndShare();
                        if (FilePath == null)
                        {
                           VallelixMessage.MsgBox(VallelixMsgType.MsgTypeError, VallelixLocalize.GetResourceString(VallelixResources.DpsError));
                           return;
                        }

                        // The PDF path follows the /r switch and is quoted, so a path with spaces
                        // stays one argument. Process.Start may return null, hence the
                        // null-conditional Dispose; the process is not waited on.
                        Process.Start(FilePath, "/r \"" + OutFile + "\"")?.Dispose();
                     }
                  }
               }
            }
         }
         catch (System.Exception)
         {
            // 出力エラー
            VallelixMessage.MsgBox(VallelixMsgType.MsgTypeError, VallelixLocalize.GetResourceString(VallelixResources.AcadPrintError));
            return;
         }
         finally
         {
            // バックグランド出力の値を戻す
            Application.SetSystemVariable("BACKGROUNDPLOT", BkgPlotValue);
         }
      }

      /****************************************************
      * ＰＤＦ生成
      ****************************************************/
      static private Boolean printPDF(
            PlotInfo PltInfo,           // プロット情報
            String DocName,             // ドキュメント名
            String OutputFilePath)     // 出力先ファイルパス
      {
         // Any exception from the plot engine makes this return false, and the caller then shows
         // its print-error message.
         try
         {
            // プロットを実行
            PlotEngine PltEngine = PlotFactory.CreatePublishEngine();

            // The Begin and End calls below nest as Plot, Document, Page, GenerateGraphics, and
            // each End comes in the reverse order of its Begin.
            using (PltEngine)
            {
               // プロットを開始
               PlotProgressDialog PrgrsDia = new PlotProgressDialog(false, 1, true);

               using (PrgrsDia)
               {
                  // プロットを開始
                  PltEngine.BeginPlot(PrgrsDia, null);

                  // プロットを初期化
                  PrgrsDia.OnBeginPlot();
                  // The fixed positions set later (30, 60, 100) mark the stages of the single page
                  // within this 0 to 100 range; they are not measured progress.
                  PrgrsDia.PlotProgressPos = 0;
                  PrgrsDia.LowerPlotProgressRange = 0;
                  PrgrsDia.UpperPlotProgressRange = 100;
                  PrgrsDia.IsVisible = true;

                  // 開始
                  PltEngine.BeginDocument(
                        PltInfo,                // プロット情報
                        DocName,                // ドキュメント名
                        null,                   // PlotProgress
                        1,                      // 部数
                        true,                   // ファイルへ出力
                        OutputFilePath);        // 出力先ファイルパス

                  // Sheet progress moves together with plot progress, because the document has
                  // exactly one sheet.
                  PrgrsDia.OnBeginSheet();
                  PrgrsDia.SheetProgressPos = 0;
                  PrgrsDia.LowerSheetProgressRange = 0;
                  PrgrsDia.UpperSheetProgressRange = 100;

                  // ページごとの処理
                  PlotPageInfo PltPageInfo = new PlotPageInfo();

                  using (PltPageInfo)
                  {
                     // プロット開始
                     PltEngine.BeginPage(
                           PltPageInfo,            // ページ情報
                           PltInfo,                // プロット情報
                           true,                   // 最終ページ
                           null);

                     // 生成開始
                     PltEngine.BeginGenerateGraphics(null);
                     PrgrsDia.SheetProgressPos = 30;
                     PrgrsDia.PlotProgressPos = 30;

                     // 生成完了
                     PltEngine.EndGenerateGraphics(null);
                     PrgrsDia.SheetProgressPos = 60;
                     PrgrsDia.PlotProgressPos = 60;

                     // プロット完了
                     PltEngine.EndPage(null);
                     PrgrsDia.SheetProgressPos = 100;
                     PrgrsDia.OnEndSheet();

                     // 終了
                     PltEngine.EndDocument(null);
                     PrgrsDia.PlotProgressPos = 100;
                     PrgrsDia.OnEndPlot();
                     // EndPlot comes last; the using blocks then dispose the page info, the dialog
                     // and the engine in that order.
                     PltEngine.EndPlot(null);
                  }
               }
            }
         }
         catch (System.Exception)
         {
            return false;
         }

         return true;

      }

      /****************************************************
      * プロット設定と出力形式をセット
      ****************************************************/
      private Boolean setConfig(
            PlotSettings PltSettings)     // プロット設定オブジェクト
      {
         // getMatchingPaperName fills IsRotation, and setDefaultConfig uses it; Result turns false
         // only in the catch.
         Boolean IsRotation = false;  // 回転されたかどうか
         Boolean Result = true;  // 関数の成否

         try
         {
            // 出力形式をＰＤＦに設定
            PlotConfigManager.SetCurrentConfig("DWG To PDF.pc3");
            // The paper search below lists media from PlotConfigManager.CurrentConfig, so the PDF
            // configuration must be made current first.
            PlotConfigManager.RefreshList(RefreshCode.All);

            // 出力用紙サイズに最適な用紙を求める
            String PaperName = getMatchingPaperName(PltSettings, ref IsRotation);
            PlotSettingsValidator PltSetValid = PlotSettingsValidator.Current;
            // Only the copied settings receive the PDF device and the chosen canonical media name;
            // the layout itself keeps its own device.
            PltSetValid.SetPlotConfigurationName(PltSettings, "DWG To PDF.pc3", PaperName);

            // デフォルト設定の図面セットアップ設定
            setDefaultConfig(PltSettings, IsRotation);
         }
         catch (System.Exception E)
         {
            // The exception text is compared with eDeviceNotFound to tell a missing PDF device
            // apart from other failures; both paths show a message and return false.
            if (E.Message == "eDeviceNotFound")
            {
               VallelixMessage.MsgBox(VallelixMsgType.MsgTypeError, VallelixLocalize.GetResourceString(VallelixResources.PlotterError));
            }
            else
            {
               VallelixMessage.MsgBox(VallelixMsgType.MsgTypeError, VallelixLocalize.GetResourceString(VallelixResources.AcadPrintError));
            }
            Result = false;
         }
         
         return Result;
      }

      /****************************************************
      * デフォルト設定の図面セットアップ設定
      ****************************************************/
      private void setDefaultConfig(
            PlotSettings PltSettings,     // プロット設定オブジェクト
            Boolean IsRotation)          // 回転の要不要
      {
         PlotSettingsValidator PltSetValid = PlotSettingsValidator.Current;

         // For plot types other than Layout, the layout's centering flag is copied, and its origin
         // is used only when centering is off; a Layout plot always copies the origin.
         if (CurLyout.PlotType != PlotType.Layout)
         {
            // レイアウト以外の場合
            PltSetValid.SetPlotCentered(PltSettings, CurLyout.PlotCentered);
            if (!CurLyout.PlotCentered)
            {
               // センタープロットではない場合
               PltSetValid.SetPlotOrigin(PltSettings, CurLyout.PlotOrigin);
            }
         }
         else
         {
            PltSetValid.SetPlotOrigin(PltSettings, CurLyout.PlotOrigin);
         }

         // 単位をセット
         PltSetValid.SetPlotPaperUnits(PltSettings, CurLyout.PlotPaperUnits);
         
         // 回転の要不要
         if (IsRotation)
         {
            // When the chosen paper's orientation is opposite to the drawing's, the rotation turns
            // by a quarter: 0 and 90 swap, and 180 and 270 swap. A layout at Degrees000 on a
            // portrait sheet for a landscape drawing plots at Degrees090.
            switch (PltSettings.PlotRotation)
            {
               case PlotRotation.Degrees000:
                  PltSetValid.SetPlotRotation(PltSettings, PlotRotation.Degrees090);
                  break;
               case PlotRotation.Degrees090:
                  PltSetValid.SetPlotRotation(PltSettings, PlotRotation.Degrees000);
                  break;
               case PlotRotation.Degrees180:
                  PltSetValid.SetPlotRotation(PltSettings, PlotRotation.Degrees270);
                  break;
               case PlotRotation.Degrees270:
                  PltSetValid.SetPlotRotation(PltSettings, PlotRotation.Degrees180);
                  break;
               default:
                  PltSetValid.SetPlotRotation(PltSettings, CurLyout.PlotRotation);
                  break;
            }
         }
         else
         {
            PltSetValid.SetPlotRotation(PltSettings, CurLyout.PlotRotation);
         }
      }


      // 用紙サイズ、方向から、最適な用紙を算出
      private static string getMatchingPaperName(PlotSettings PltSettings, ref Boolean IsRotation)
      {
         // 標準名称チェック
         if (isPaperNameExists(PltSettings.CanonicalMediaName))
         {
            // A media name the PDF device already has is kept as it is, and IsRotation stays
            // false.
            return PltSettings.CanonicalMediaName;
         }

         int RectWidth;       // 矩形の幅
         int RectHeight;      // 矩形の高さ
         int PaperWidth;      // 用紙の幅
         int PaperHeight;     // 用紙の高さ
         // These hold the leftover width and height of the best candidate so far; int.MaxValue
         // means there is no candidate yet.
         int MaxOffLeft = int.MaxValue;      // 左のオフセット(はみ出さない場合)
         int MaxOffBottom = int.MaxValue;    // 下のオフセット(はみ出さない場合)
         StringCollection PaperType = new StringCollection();  // 用紙種別
         Boolean IsOffset = false;    // オフセットフラグ

         // Adding 0.1 before truncating keeps a size just under a whole number from dropping:
         // 296.95 gives 297, not 296.
         RectWidth = (int)(PltSettings.PlotPaperSize.X + 0.1);
         RectHeight = (int)(PltSettings.PlotPaperSize.Y + 0.1);

         // 用紙を列挙して、最適な用紙を算出
         foreach (String CanonicalName in PlotConfigManager.CurrentConfig.CanonicalMediaNames)
         {
            if (PltSettings.CanonicalMediaName == CanonicalName)
            {
               return CanonicalName;
            }
            PaperWidth = (int)(PlotConfigManager.CurrentConfig.GetMediaBounds(CanonicalName).PageSize.X + 0.1);
            PaperHeight = (int)(PlotConfigManager.CurrentConfig.GetMediaBounds(CanonicalName).PageSize.Y + 0.1);

            // The rotated leftovers test the drawing turned 90 degrees, its height against the
            // paper width and its width against the paper height. PaperWidth and PaperHeight are
            // then reused for the unrotated leftovers.
            int OffLeftRot = PaperWidth - RectHeight;
            int OffBottomRot = PaperHeight - RectWidth;
            PaperWidth = PaperWidth - RectWidth;
            PaperHeight = PaperHeight - RectHeight;

            // An unrotated fit with no more leftover than the best so far is taken. An exact tie
            // joins the list, but a rotated best is removed first, so an unrotated fit wins ties.
            // A smaller leftover starts the list again.
            if (PaperWidth >= 0 && PaperHeight >= 0 && PaperWidth <= MaxOffLeft && PaperHeight <= MaxOffBottom)
            {   // 縦も横もはみ出ていない場合
               // 候補はみ出す場合もあるので
               if (PaperWidth == MaxOffLeft && PaperHeight == MaxOffBottom)
               {
                  if (IsOffset)
                  {
                     PaperType.RemoveAt(0);
                     IsOffset = false;
                  }
                  PaperType.Add(CanonicalName);
               }
               else
               {
                  PaperType.Clear();
                  PaperType.Add(CanonicalName);
                  MaxOffLeft = PaperWidth;
                  MaxOffBottom = PaperHeight;
                  IsOffset = false;
               }
            }

            // A rotated fit needs strictly less leftover on both sides and then replaces the whole
            // list. For example, a 420 x 297 drawing fails on 297 x 420 media unrotated (leftover
            // -123 and 123) but fits rotated with leftover 0 and 0.
            if (OffLeftRot >= 0 && OffBottomRot >= 0 && OffLeftRot < MaxOffLeft && OffBottomRot < MaxOffBottom)
            {   // 縦横入れ替えてはみ出さない場合は無条件に置き換える
               PaperType.Clear();
               PaperType.Add(CanonicalName);
               MaxOffLeft = OffLeftRot;
               MaxOffBottom = OffBottomRot;
               IsOffset = true;
            }

         }

         // If no media fits in either orientation, selectOptimizePaperName falls back to the
         // largest media.
         String SelectPaper = selectOptimizePaperName(PltSettings, PaperType);
         PaperWidth = (int)(PlotConfigManager.CurrentConfig.GetMediaBounds(SelectPaper).PageSize.X + 0.1);
         PaperHeight = (int)(PlotConfigManager.CurrentConfig.GetMediaBounds(SelectPaper).PageSize.Y + 0.1);

         // With the 420 x 297 drawing on 297 x 420 media above, the drawing is wider than tall and
         // the paper taller than wide, so IsRotation becomes true. A square shape on either side
         // never sets it.
         if ((RectWidth < RectHeight && PaperWidth > PaperHeight) ||
               (RectWidth > RectHeight && PaperWidth < PaperHeight))
         {
            IsRotation = true;
         }

         return SelectPaper;
      }


      // 最適な用紙を算出
      private static string selectOptimizePaperName(PlotSettings PltSettings, StringCollection PaperList)
      {
         if (PaperList.Count == 0)
         {
            return getMaximumPaperSize();
         }

         String CanonicalName = null;

         double PrintOffLeft, PrintOffBottom, PrintOffRight, PrintOffTop;
         double MinOffLeft = double.MaxValue, MinOffBottom = double.MaxValue, MinOffRight = double.MaxValue, MinOffTop = double.MaxValue;
         double MinOutOffLeft = double.MaxValue, MinOutOffBottom = double.MaxValue, MinOutOffRight = double.MaxValue, MinOutOffTop = double.MaxValue;

         // The margins of the settings copied from the layout are the reference that each
         // candidate's printable margins are measured against.
         double PaperOffLeft = PltSettings.PlotPaperMargins.MinPoint.X;
         double PaperOffBottom = PltSettings.PlotPaperMargins.MinPoint.Y;
         double PaperOffRight = PltSettings.PlotPaperMargins.MaxPoint.X;
         double PaperOffTop = PltSettings.PlotPaperMargins.MaxPoint.Y;
         Boolean IsFixes = false;


         foreach (String Name in PaperList)
         {
            MediaBounds MatchingMediaBounds = PlotConfigManager.CurrentConfig.GetMediaBounds(Name);
            PrintOffLeft = MatchingMediaBounds.LowerLeftPrintableArea.X;
            PrintOffBottom = MatchingMediaBounds.LowerLeftPrintableArea.Y;
            PrintOffRight = MatchingMediaBounds.PageSize.X - MatchingMediaBounds.UpperRightPrintableArea.X;
            // The right and top margins are the page size minus the upper-right corner of the
            // printable area.
            PrintOffTop = MatchingMediaBounds.PageSize.Y - MatchingMediaBounds.UpperRightPrintableArea.Y;

            // 左上隅がゼロでそれ以外はオフセットとして算出
            PrintOffLeft = PaperOffLeft - PrintOffLeft + 0.1;
            PrintOffBottom = PaperOffBottom - PrintOffBottom + 0.1;
            PrintOffRight = PaperOffRight - PrintOffRight + 0.1;
            PrintOffTop = PaperOffTop - PrintOffTop + 0.1;


            // If every side is non-negative, with a 0.1 tolerance, the media's margins are no
            // wider than the layout's, and the smallest sum wins. For example, layout margins of 5
            // and media margins of 3 give 2.1 per side, a sum of 8.4.
            if (PrintOffLeft >= 0 && PrintOffBottom >= 0 && PrintOffRight >= 0 && PrintOffTop >= 0)
            {
               // オフセットがゼロ以上の場合
               if (PrintOffLeft + PrintOffBottom + PrintOffRight + PrintOffTop < MinOffLeft + MinOffTop + MinOffBottom + MinOffRight)
               {
                  // 以前よりオフセットが少なく状態なら値を置き換える
                  MinOffLeft = PrintOffLeft;
                  MinOffTop = PrintOffTop;
                  MinOffRight = PrintOffRight;
                  MinOffBottom = PrintOffBottom;
                  CanonicalName = Name;
                  IsFixes = true;
               }
            }
            else if (IsFixes == false)
            {
               // オフセットの差まで考えてチェック
               PrintOffLeft = Math.Abs(PrintOffLeft);
               // A media that does not fit is ranked by its sum of absolute differences, but only
               // until a fitting media is found. A fitting media found later still replaces it,
               // because the fitting minimum starts at the largest double.
               PrintOffBottom = Math.Abs(PrintOffBottom);
               PrintOffRight = Math.Abs(PrintOffRight);
               PrintOffTop = Math.Abs(PrintOffTop);
               if (PrintOffLeft + PrintOffBottom + PrintOffRight + PrintOffTop < MinOutOffLeft + MinOutOffBottom + MinOutOffRight + MinOutOffTop)
               {
                  MinOutOffLeft = PrintOffLeft;
                  MinOutOffBottom = PrintOffBottom;
                  MinOutOffRight = PrintOffRight;
                  MinOutOffTop = PrintOffTop;
                  CanonicalName = Name;
               }
            }
         }

         if (CanonicalName != null)
         {
            return CanonicalName;
         }

         return PaperList[0];

      }

      // 標準名称の存在チェック
      private static Boolean isPaperNameExists(string PaperName)
      {
         Boolean IsExists = false;
         foreach (String CanonicalName in PlotConfigManager.CurrentConfig.CanonicalMediaNames)
         {
            if (PaperName == CanonicalName)
            {
               IsExists = true;
            }
         }

         return IsExists;
      }

      // 最大の用紙サイズを求める
      private static string getMaximumPaperSize()
      {
         String Name = "";
         // Each media is normalized so that MaxWidth holds the short side and MaxHeight the long
         // side. A media replaces the pick only if both sides are at least as large, so a later
         // equal size wins. A media larger on one side and smaller on the other is skipped, and
         // the result is empty when no media is listed.
         double MaxWidth = double.MinValue;
         double MaxHeight = double.MinValue;
         foreach (String CanonicalName in PlotConfigManager.CurrentConfig.CanonicalMediaNames)
         {
            double Width = PlotConfigManager.CurrentConfig.GetMediaBounds(CanonicalName).PageSize.X;
            double Height = PlotConfigManager.CurrentConfig.GetMediaBounds(CanonicalName).PageSize.Y;
            // 縦横は入れ替えて考える
            if (Width < Height)
            {
               if (MaxWidth <= Width && MaxHeight <= Height)
               {
                  MaxWidth = Width;
                  MaxHeight = Height;
                  Name = CanonicalName;
               }
            }
            else
            {
               if (MaxWidth <= Height && MaxHeight <= Width)
               {
                  MaxWidth = Height;
                  MaxHeight = Width;
                  Name = CanonicalName;
               }
            }
         }

         return Name;
      }

      // 出力ファイルパスの生成
      private static String makeOutputFilePath(String Path, String DocName, String LayoutName)
      {
         String OutputFilePath = null;

         // Null input gives null. For example, plan.dwg with layout A1 gives plan_A1.pdf in the
         // registry folder.
         if ((Path != null) && (DocName != null) && (LayoutName != null))
         {
            // パスファイル名を生成（DWGファイル名_レイアウト名）
            String FilePath = Path + "\\" + System.IO.Path.GetFileNameWithoutExtension(DocName) + "_" + LayoutName;
            OutputFilePath = FilePath + ".pdf";

            // 存在したら連番を付け、999までチェック
            if (File.Exists(OutputFilePath))
            {
               String FilePathExtion = null;
               // 同じパスファイル名が存在するか
               for (short i = 1; i < 1000; i++)
               {
                  // The suffixes _1 to _999 are tried in order, such as plan_A1_1.pdf. If all of
                  // them exist, OutputFilePath still names the existing file without a suffix.
                  FilePathExtion = FilePath + "_" + i + ".pdf";
                  if (!File.Exists(FilePathExtion))
                  {
                     OutputFilePath = FilePathExtion;
                     break;
                  }
               }
            }
         }
         else
         {
            OutputFilePath = null;
         }

         return OutputFilePath;
      }
   }
}
