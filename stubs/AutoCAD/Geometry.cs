// Stand-in for AutoCAD's managed API (Autodesk.AutoCAD.Geometry): only what the plug-in uses.
namespace Autodesk.AutoCAD.Geometry
{
   public struct Point2d
   {
      public double X;
      public double Y;

      public Point2d(double x, double y)
      {
         X = x;
         Y = y;
      }
   }
}
