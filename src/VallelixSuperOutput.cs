using Autodesk.AutoCAD.ApplicationServices.Core;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.PlottingServices;
using Autodesk.AutoCAD.Runtime;


namespace ElroNex
{
   /*****************************************************************************************************************
   * 出力基底クラス
   *****************************************************************************************************************/
   public class VallelixSuperOutput
   {
   }
}
