using System;
using System.IO;
using System.Threading;
using AcadStandIn;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Geometry;
using Microsoft.Win32;
using Xunit;
using Core = Autodesk.AutoCAD.ApplicationServices.Core;

namespace ElroNex.Tests
{
   /// <summary>CNWPDFPRINT as the context-menu click runs it, with the print-tool stand-in installed.</summary>
   public class PlotTests : IDisposable
   {
      private readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());
      private readonly string toolLog = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "printtool.log");
      /// <summary>
      /// Registry.GetValue gives null when the key or value is missing; SetValue in Dispose then
      /// deletes the value, so the registry ends as it began.
      /// </summary>
      private readonly object savedExePath = Registry.GetValue(Key(VallelixRegAccess.InstallationKey), "ExePath", null);
      private readonly object savedFolder = Registry.GetValue(Key(VallelixRegAccess.SettingsKey), "AutoCadDataFolder", null);
      private readonly string savedTemp = Environment.GetEnvironmentVariable("TEMP");
      private readonly string savedPlotters = Host.PlottersFolder;
      private readonly Document document;
      private readonly Layout layout;

      public PlotTests()
      {
         Directory.CreateDirectory(folder);
         // So the log read later holds only this test's calls, and its absence means the tool
         // never ran.
         File.Delete(toolLog);
         PrintToolStandIn.Program.Main(new[] { "/install", folder });
         document = Host.Open("Sample.xml");
         layout = document.Database.Layouts.Find(l => l.LayoutName == "Layout1");
         Host.Load(typeof(VallelixMain).Assembly);
      }

      public void Dispose()
      {
         Host.Unload();
         Host.PlottersFolder = savedPlotters;
         Environment.SetEnvironmentVariable("TEMP", savedTemp);
         SetValue(VallelixRegAccess.InstallationKey, "ExePath", savedExePath);
         SetValue(VallelixRegAccess.SettingsKey, "AutoCadDataFolder", savedFolder);
         Directory.Delete(folder, true);
      }

      [Fact]
      public void PlotsTheLayoutOnTheBestPaperAndHandsThePdfToThePrintTool()
      {
         Host.Run("1");

         string pdf = Path.Combine(folder, "Sample_Layout1.pdf");
         Assert.Equal(new[] { "Device: DWG To PDF.pc3", "Paper: ISO_full_bleed_A3_(420.00_x_297.00_MM)", "Rotation: Degrees000", "Layout: Layout1" },
            File.ReadAllLines(pdf));
         // The log is waited for rather than read at once, since it may appear only after Run
         // returns.
         Assert.Contains("printtool /r \"" + folder + "\\Sample_Layout1.pdf\": file exists", WaitForToolLog());
         Assert.Equal((short)2, Core.Application.GetSystemVariable("BACKGROUNDPLOT"));
      }

      /// <summary>
      /// Each row sets the layout's paper name, size and margin, and names the paper and rotation
      /// the plot must get. A 1189 by 841 sheet goes onto A0 (841 by 1189) turned 90 degrees, a
      /// 1000 by 1500 sheet, bigger than A0, still gets A0 unturned, and a 420 by 297 sheet with 5
      /// mm margins gets the A3 that is not full bleed.
      /// </summary>
      [Theory]
      [InlineData("ISO_full_bleed_A4_(210.00_x_297.00_MM)", 210, 297, 0, "ISO_full_bleed_A4_(210.00_x_297.00_MM)", "Degrees000")]
      [InlineData("Roll_1189x841", 1189, 841, 0, "ISO_full_bleed_A0_(841.00_x_1189.00_MM)", "Degrees090")]
      [InlineData("Roll_1000x1500", 1000, 1500, 0, "ISO_full_bleed_A0_(841.00_x_1189.00_MM)", "Degrees000")]
      [InlineData("A3_Landscape", 420, 297, 5, "ISO_A3_(420.00_x_297.00_MM)", "Degrees000")]
      public void ChoosesThePaperThatBestFitsTheSheet(string media, double width, double height, double margin, string paper, string rotation)
      {
         layout.CanonicalMediaName = media;
         layout.PlotPaperSize = new Point2d(width, height);
         layout.PlotPaperMargins = new Extents2d(margin, margin, margin, margin);

         Host.Run("1");

         string[] plotted = File.ReadAllLines(Path.Combine(folder, "Sample_Layout1.pdf"));
         Assert.Equal("Paper: " + paper, plotted[1]);
         Assert.Equal("Rotation: " + rotation, plotted[2]);
      }

      [Fact]
      public void AnExistingPdfIsKeptAndTheNewOneNumbered()
      {
         // A PDF already there must not be overwritten: the new plot takes the same name with _1
         // added, and that is the file the tool gets.
         File.WriteAllText(Path.Combine(folder, "Sample_Layout1.pdf"), "earlier");

         Host.Run("1");

         Assert.Equal("earlier", File.ReadAllText(Path.Combine(folder, "Sample_Layout1.pdf")));
         Assert.Contains("Layout: Layout1", File.ReadAllText(Path.Combine(folder, "Sample_Layout1_1.pdf")));
         Assert.Contains("Sample_Layout1_1.pdf\": file exists", WaitForToolLog());
      }

      /// <summary>
      /// Each case removes one thing the command needs. Only the case without a print tool still
      /// writes the PDF, and no case may start the tool or leave BACKGROUNDPLOT changed.
      /// </summary>
      [Theory]
      [InlineData("model space", false)]
      [InlineData("no device", false)]
      [InlineData("no output folder", false)]
      [InlineData("no print tool", true)]
      public void StopsWithoutHandingOnAPdf(string fault, bool pdfWritten)
      {
         switch (fault)
         {
            case "model space":
               document.Database.CurrentLayout = "Model";
               break;
            case "no device":
               // The test folder is empty, so no device file can be found there.
               Host.PlottersFolder = folder;
               break;
            case "no output folder":
               SetValue(VallelixRegAccess.SettingsKey, "AutoCadDataFolder", null);
               // TEMP is cleared too, so neither source gives an output folder.
               Environment.SetEnvironmentVariable("TEMP", null);
               break;
            case "no print tool":
               SetValue(VallelixRegAccess.InstallationKey, "ExePath", null);
               break;
         }

         Host.Run("1");

         Assert.Equal(pdfWritten, File.Exists(Path.Combine(folder, "Sample_Layout1.pdf")));
         Assert.Equal(pdfWritten ? 1 : 0, Directory.GetFiles(folder).Length);
         Assert.False(File.Exists(toolLog));
         Assert.Equal((short)2, Core.Application.GetSystemVariable("BACKGROUNDPLOT"));
      }

      private string WaitForToolLog()
      {
         // It polls up to 100 times, 100 ms apart, for about ten seconds; the last sleep gives the
         // tool time to finish writing. If the log never appears, ReadAllText throws and the test
         // fails.
         for (int i = 0; i < 100 && !File.Exists(toolLog); i++)
         {
            Thread.Sleep(100);
         }
         Thread.Sleep(100);
         return File.ReadAllText(toolLog);
      }

      private static string Key(string name) => "HKEY_LOCAL_MACHINE\\SOFTWARE\\" + name;

      /// <summary>
      /// Null deletes the value, quietly if it is absent, so restoring a value that was never set
      /// removes it.
      /// </summary>
      private static void SetValue(string key, string name, object value)
      {
         using (RegistryKey rk = Registry.LocalMachine.CreateSubKey("SOFTWARE\\" + key))
         {
            if (value == null)
            {
               rk.DeleteValue(name, false);
            }
            else
            {
               rk.SetValue(name, value);
            }
         }
      }
   }
}
