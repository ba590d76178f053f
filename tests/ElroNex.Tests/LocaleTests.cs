/*
 * Checks that the plug-in's context-menu caption follows the locale ID that Host.RegisterLocale
 * writes to the registry, and that it is still nonempty once every Autodesk key is deleted.
 * LoadedCaption loads the plug-in before each read and unloads it after, so each caption comes
 * from a fresh load under that registry state.
 */
using AcadStandIn;
using Autodesk.AutoCAD.ApplicationServices;
using Microsoft.Win32;
using Xunit;

namespace ElroNex.Tests
{
   /// <summary>The context-menu caption in the culture of AutoCAD's registry locale.</summary>
   public class LocaleTests
   {
      [Theory]
      [InlineData("411", "印刷プレビュー")]
      [InlineData("409", "Print Preview")]
      public void TheCaptionReadsInTheRegistrysLocale(string localeId, string caption)
      {
         Host.RegisterLocale(localeId);
         Assert.Equal(caption, LoadedCaption());
      }

      [Fact]
      public void WithNoAutoCADKeysTheCaptionFallsBack()
      {
         Registry.CurrentUser.DeleteSubKeyTree("SOFTWARE\\Autodesk", false);
         Registry.LocalMachine.DeleteSubKeyTree("SOFTWARE\\Autodesk", false);
         Assert.False(string.IsNullOrEmpty(LoadedCaption()));
      }

      private static string LoadedCaption()
      {
         Host.Open("Sample.xml");
         Host.Load(typeof(VallelixMain).Assembly);
         string caption = Application.DefaultContextMenuExtensions[0].MenuItems[0].Text;
         Host.Unload();
         return caption;
      }
   }
}
