/*
 * Base class of the plug-in's menu classes, sharing the flag that records whether the menu is
 * shown.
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
   * 自PlugInのメニュー表示クラス（リボン/エクスプローラ）
   ****************************************************************************/
   internal class VallelixSuperMenu
   {
      /// <summary>
      /// The ribbon subclass sets this when it adds its panel and clears it when it removes its own
      /// tab.
      /// </summary>
      protected Boolean IsAdded = false;     // メニューを表示しているかの状態
   }
}
