using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Ribbon;
using Autodesk.Windows;


namespace ElroNex
{
   /****************************************************************************
   * コンテクストメニュー追加
   ****************************************************************************/
   internal class VallelixSuperContextMenu : VallelixSuperMenu
   { 
   }
}
