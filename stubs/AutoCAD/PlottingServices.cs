// Stand-in for AutoCAD's plot engine (Autodesk.AutoCAD.PlottingServices), not a renderer: a device is the paper
// list in its file in the host's Plotters folder, and a plot writes a text file that says what was plotted.
using System;
using System.Collections.Specialized;
using System.Globalization;
using System.IO;
using AcadStandIn;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;

namespace Autodesk.AutoCAD.PlottingServices
{
   public enum MatchingPolicy { MatchDisabled, MatchEnabled }

   public enum ProcessPlotState { NotPlotting, ForegroundPlotting }

   public enum RefreshCode { All }

   public class MediaBounds
   {
      public Point2d PageSize { get; internal set; }

      public Point2d LowerLeftPrintableArea { get; internal set; }

      public Point2d UpperRightPrintableArea { get; internal set; }
   }

   public class PlotConfig
   {
      private readonly OrderedDictionary media = new OrderedDictionary();

      /// <summary>Reads a device file: one paper a line, its canonical name, then page width and height and the
      /// lower-left and upper-right corners of the printable area, in millimetres.</summary>
      internal PlotConfig(string deviceName, string path)
      {
         DeviceName = deviceName;
         foreach (string line in File.ReadAllLines(path))
         {
            string[] f = line.Split(new[] { ' ', '\t' }, StringSplitOptions.RemoveEmptyEntries);
            if (f.Length != 7)
            {
               continue;
            }
            Func<int, double> mm = i => double.Parse(f[i], CultureInfo.InvariantCulture);
            media[f[0]] = new MediaBounds
            {
               PageSize = new Point2d(mm(1), mm(2)),
               LowerLeftPrintableArea = new Point2d(mm(3), mm(4)),
               UpperRightPrintableArea = new Point2d(mm(5), mm(6)),
            };
            CanonicalMediaNames.Add(f[0]);
         }
      }

      public string DeviceName { get; }

      public StringCollection CanonicalMediaNames { get; } = new StringCollection();

      public MediaBounds GetMediaBounds(string canonicalMediaName) =>
         (MediaBounds)media[canonicalMediaName] ?? throw new ArgumentException("eInvalidInput");
   }

   public static class PlotConfigManager
   {
      public static PlotConfig CurrentConfig { get; private set; }

      public static PlotConfig SetCurrentConfig(string deviceName) => CurrentConfig = Open(deviceName);

      /// <summary>The device files are read whenever a device is chosen, so there is no list to refresh.</summary>
      public static void RefreshList(RefreshCode code)
      {
      }

      internal static PlotConfig Open(string deviceName)
      {
         string path = Path.Combine(Host.PlottersFolder, deviceName);
         if (!File.Exists(path))
         {
            // Here, in GetMediaBounds and in Validate, the errors are InvalidOperationException or
            // ArgumentException with the error name as message, where AutoCAD throws
            // Autodesk.AutoCAD.Runtime.Exception, so a catch for that type won't see them.
            throw new InvalidOperationException("eDeviceNotFound");
         }
         return new PlotConfig(deviceName, path);
      }
   }

   public class PlotInfo : IDisposable
   {
      public ObjectId Layout { get; set; }

      public PlotSettings OverrideSettings { get; set; }

      public void Dispose()
      {
      }
   }

   public class PlotInfoValidator : IDisposable
   {
      /// <summary>
      /// Stored but never read: Validate below throws for a paper the device lacks even with
      /// MatchEnabled, where AutoCAD may match it to a paper the device has.
      /// </summary>
      public MatchingPolicy MediaMatchingPolicy { get; set; }

      /// <summary>Throws unless the current device is the one named and has the paper named.</summary>
      public void Validate(PlotInfo info)
      {
         PlotConfig device = PlotConfigManager.CurrentConfig;
         PlotSettings settings = info.OverrideSettings;
         if (device == null || device.DeviceName != settings.PlotConfigurationName || !device.CanonicalMediaNames.Contains(settings.CanonicalMediaName))
         {
            throw new InvalidOperationException("eInvalidPlotInfo");
         }
      }

      public void Dispose()
      {
      }
   }

   public static class PlotFactory
   {
      public static ProcessPlotState ProcessPlotState { get; internal set; }

      public static PlotEngine CreatePublishEngine() => new PlotEngine();
   }

   public class PlotPageInfo : IDisposable
   {
      public void Dispose()
      {
      }
   }

   public class PlotProgressDialog : IDisposable
   {
      public PlotProgressDialog(bool isPreview, int sheetCount, bool showCancelSheetButton)
      {
      }

      public int PlotProgressPos { get; set; }

      public int LowerPlotProgressRange { get; set; }

      public int UpperPlotProgressRange { get; set; }

      public int SheetProgressPos { get; set; }

      public int LowerSheetProgressRange { get; set; }

      public int UpperSheetProgressRange { get; set; }

      public bool IsVisible { get; set; }

      public void OnBeginPlot()
      {
      }

      public void OnBeginSheet()
      {
      }

      public void OnEndSheet()
      {
      }

      public void OnEndPlot()
      {
      }

      public void Dispose()
      {
      }
   }

   /// <summary>Plots to a file: the device, paper, rotation and layout of the document, as text.</summary>
   public class PlotEngine : IDisposable
   {
      private PlotInfo info;
      private string fileName;

      public void BeginPlot(PlotProgressDialog dialog, object parameters) => PlotFactory.ProcessPlotState = ProcessPlotState.ForegroundPlotting;

      /// <summary>
      /// Copies and plotToFile are ignored: one file is written at EndDocument whatever they say.
      /// </summary>
      public void BeginDocument(PlotInfo plotInfo, string documentName, object parameters, int copies, bool plotToFile, string plotFileName)
      {
         info = plotInfo;
         fileName = plotFileName;
      }

      public void BeginPage(PlotPageInfo pageInfo, PlotInfo plotInfo, bool lastPage, object parameters)
      {
      }

      public void BeginGenerateGraphics(object parameters)
      {
      }

      public void EndGenerateGraphics(object parameters)
      {
      }

      public void EndPage(object parameters)
      {
      }

      public void EndDocument(object parameters)
      {
         PlotSettings settings = info.OverrideSettings;
         File.WriteAllLines(fileName, new[]
         {
            "Device: " + settings.PlotConfigurationName,
            "Paper: " + settings.CanonicalMediaName,
            "Rotation: " + settings.PlotRotation,
            "Layout: " + ((Layout)info.Layout.Object).LayoutName,
         });
      }

      public void EndPlot(object parameters) => PlotFactory.ProcessPlotState = ProcessPlotState.NotPlotting;

      public void Dispose()
      {
      }
   }
}
