/*
 * Checks the context menu the plug-in adds on load: one extension titled Print Tools, with one
 * 16-pixel-wide Print Preview item, that is gone after unload. It also checks that a click queues
 * CNWPDFPRINT on the active document.
 */
using AcadStandIn;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.Windows;
using ElroNex;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace ElroNex.Tests
{
   public class MenuTests
   {
      [Fact]
      public void LoadAddsPrintPreviewToTheContextMenuAndUnloadRemovesIt()
      {
         Host.RegisterLocale("409");
         Host.Open("Sample.xml");
         Host.Load(typeof(VallelixMain).Assembly);
         ContextMenuExtension menu = Assert.Single(Application.DefaultContextMenuExtensions);
         MenuItem item = Assert.Single(menu.MenuItems);
         Host.Unload();

         Assert.Equal("Print Tools", menu.Title);
         Assert.Equal("Print Preview", item.Text);
         Assert.Equal(16, item.Icon.Width);
         Assert.Empty(Application.DefaultContextMenuExtensions);
      }

      [Fact]
      public void ClickSendsThePrintCommandToTheActiveDocument()
      {
         Document document = Host.Open("Sample.xml");
         Host.Load(typeof(VallelixMain).Assembly);
         try
         {
            Host.Click(1);
            // Click only queues the input and, unlike Run, does not execute it, so the command is
            // still pending here.
            Assert.Equal("CNWPDFPRINT ", document.PendingInput);
         }
         finally
         {
            Host.Unload();
         }
      }
   }
}
