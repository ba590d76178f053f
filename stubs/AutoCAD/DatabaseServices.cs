// Stand-in for AutoCAD's managed API (Autodesk.AutoCAD.DatabaseServices): a drawing is its layouts and their
// plot settings, read from the stand-in's own XML drawing file.
using System;
using System.Collections.Generic;
using System.Xml.Serialization;
using Autodesk.AutoCAD.Geometry;
using Autodesk.AutoCAD.PlottingServices;

namespace Autodesk.AutoCAD.DatabaseServices
{
   public enum OpenMode { ForRead, ForWrite }

   public enum PlotType { Display, Extents, Limits, View, Window, Layout }

   public enum PlotRotation { Degrees000, Degrees090, Degrees180, Degrees270 }

   public enum PlotPaperUnit { Inches, Millimeters }

   public struct ObjectId
   {
      internal ObjectId(DBObject obj)
      {
         Object = obj;
      }

      internal DBObject Object { get; }
   }

   public class DBObject
   {
      public ObjectId Id => new ObjectId(this);
   }

   public struct Extents2d
   {
      public Point2d MinPoint;
      public Point2d MaxPoint;

      public Extents2d(double minX, double minY, double maxX, double maxY)
      {
         MinPoint = new Point2d(minX, minY);
         MaxPoint = new Point2d(maxX, maxY);
      }
   }

   [XmlRoot("Drawing")]
   public class Database
   {
      public string CurrentLayout;

      public List<Layout> Layouts = new List<Layout>();

      [XmlIgnore]
      public TransactionManager TransactionManager { get; } = new TransactionManager();
   }

   public class TransactionManager
   {
      public Transaction StartTransaction() => new Transaction();
   }

   /// <summary>
   /// GetObject returns the object itself whatever the mode, and Dispose does nothing, so edits
   /// stay even without a commit; in AutoCAD, disposing a transaction that was not committed undoes
   /// its changes.
   /// </summary>
   public class Transaction : IDisposable
   {
      public DBObject GetObject(ObjectId id, OpenMode mode) => id.Object;

      public void Dispose()
      {
      }
   }

   public class LayoutManager
   {
      private static Database Database => ApplicationServices.Core.Application.DocumentManager.MdiActiveDocument.Database;

      public static LayoutManager Current { get; } = new LayoutManager();

      public string CurrentLayout
      {
         get => Database.CurrentLayout;
         set => Database.CurrentLayout = value;
      }

      public ObjectId GetLayoutId(string name) => Database.Layouts.Find(l => l.LayoutName == name).Id;
   }

   /// <summary>A page setup. Paper size and margins are in millimetres, margins measured in from each edge.</summary>
   public class PlotSettings : DBObject, IDisposable
   {
      public PlotSettings()
      {
      }

      public PlotSettings(bool modelType)
      {
         ModelType = modelType;
      }

      public bool ModelType { get; set; }

      public string PlotConfigurationName { get; set; }

      public string CanonicalMediaName { get; set; }

      public Point2d PlotPaperSize { get; set; }

      public Extents2d PlotPaperMargins { get; set; }

      public PlotRotation PlotRotation { get; set; }

      public PlotType PlotType { get; set; }

      public bool PlotCentered { get; set; }

      public Point2d PlotOrigin { get; set; }

      public PlotPaperUnit PlotPaperUnits { get; set; }

      public void CopyFrom(PlotSettings other)
      {
         PlotConfigurationName = other.PlotConfigurationName;
         CanonicalMediaName = other.CanonicalMediaName;
         PlotPaperSize = other.PlotPaperSize;
         PlotPaperMargins = other.PlotPaperMargins;
         PlotRotation = other.PlotRotation;
         PlotType = other.PlotType;
         PlotCentered = other.PlotCentered;
         PlotOrigin = other.PlotOrigin;
         PlotPaperUnits = other.PlotPaperUnits;
      }

      public void Dispose()
      {
      }
   }

   public class Layout : PlotSettings
   {
      public string LayoutName { get; set; }
   }

   public class PlotSettingsValidator
   {
      public static PlotSettingsValidator Current { get; } = new PlotSettingsValidator();

      /// <summary>Sets the device and paper, and the paper's size and margins from that device's list.</summary>
      public void SetPlotConfigurationName(PlotSettings settings, string deviceName, string mediaName)
      {
         // A device or paper that is not found throws InvalidOperationException or
         // ArgumentException here, not AutoCAD's Autodesk.AutoCAD.Runtime.Exception.
         MediaBounds bounds = PlotConfigManager.Open(deviceName).GetMediaBounds(mediaName);
         settings.PlotConfigurationName = deviceName;
         settings.CanonicalMediaName = mediaName;
         settings.PlotPaperSize = bounds.PageSize;
         settings.PlotPaperMargins = new Extents2d(bounds.LowerLeftPrintableArea.X, bounds.LowerLeftPrintableArea.Y,
            bounds.PageSize.X - bounds.UpperRightPrintableArea.X, bounds.PageSize.Y - bounds.UpperRightPrintableArea.Y);
      }

      public void SetPlotCentered(PlotSettings settings, bool centered) => settings.PlotCentered = centered;

      public void SetPlotOrigin(PlotSettings settings, Point2d origin) => settings.PlotOrigin = origin;

      public void SetPlotPaperUnits(PlotSettings settings, PlotPaperUnit units) => settings.PlotPaperUnits = units;

      public void SetPlotRotation(PlotSettings settings, PlotRotation rotation) => settings.PlotRotation = rotation;
   }
}
