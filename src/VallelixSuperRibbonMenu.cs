/*
 * Holds the ribbon tab IDs shared by the ribbon menus and a lookup that returns a tab's position
 * by its ID.
 */
using System;
using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Ribbon;
using Autodesk.Windows;


namespace ElroNex
{
   /****************************************************************************
   * リボンメニュー追加
   ****************************************************************************/
   internal class VallelixSuperRibbonMenu : VallelixSuperMenu
   {
      protected const String AcadPlugInTabId = "ACAD.RBN_00012112";  // ＡｕｔｏＣＡＤ本体リボンメニューのＩＤ
      protected const String VallelixTabId = "VALLELIX_RBN_IPF_DIRECT_PRINT";  // 印刷プレビューのリボンメニューのＩＤ


      /****************************************************
      * 指定リボンのインデックスを求める
      ****************************************************/
      protected static short GetPlugInTabIndex(
            String TabID)  // リボンのＩＤ
      {
         // The search uses the ribbon palette set's control, and the first tab whose Id matches
         // exactly wins. When there is no control or no match, the result is -1.
         RibbonControl acRibbon = Autodesk.AutoCAD.Ribbon.RibbonServices.RibbonPaletteSet.RibbonControl;
         short Index = -1;

         if (acRibbon != null)
         {
            // リボンリストからアドオン用リボンのインデックスを求める
            for (short i = 0; i < acRibbon.Tabs.Count; i++)
            {
               if (TabID == acRibbon.Tabs[i].Id)
               {   // リボンメニューリストが該当した場合はインデックスを取得
                  Index = i;
                  break;
               }
            }
         }

         return Index;   // 該当するリボンメニューがない場合は「-1」を戻す
      }
   }
}
