// Stand-in for AutoCAD's menus and ribbon (Autodesk.AutoCAD.Windows, Autodesk.AutoCAD.Ribbon, Autodesk.Windows):
// only what the plug-in uses. The ribbon's images and orientation are WPF types, and there is no ribbon under
// Mono, so the host never offers one.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Input;
using System.Windows.Media;
using Autodesk.Windows;

namespace Autodesk.AutoCAD.Windows
{
   public class MenuItem
   {
      public MenuItem(string text)
      {
         Text = text;
      }

      public string Text { get; set; }

      public Icon Icon { get; set; }

      public event EventHandler Click;

      internal void OnClick() => Click?.Invoke(this, EventArgs.Empty);
   }

   public class ContextMenuExtension
   {
      public string Title { get; set; }

      public List<MenuItem> MenuItems { get; } = new List<MenuItem>();
   }
}

namespace Autodesk.AutoCAD.Ribbon
{
   public static class RibbonServices
   {
      public static RibbonPaletteSet RibbonPaletteSet { get; } = new RibbonPaletteSet();
   }

   public class RibbonPaletteSet
   {
      /// <summary>
      /// The palette set always exists here but its RibbonControl is always null, so code that
      /// reaches the ribbon through it finds none; in AutoCAD the palette set itself is null until
      /// the ribbon is created.
      /// </summary>
      public RibbonControl RibbonControl => ComponentManager.Ribbon;
   }
}

namespace Autodesk.Windows
{
   public enum RibbonItemSize { Standard, Large }

   public static class ComponentManager
   {
      /// <summary>Always null: the stand-in has no ribbon.</summary>
      public static RibbonControl Ribbon => null;
   }

   public class RibbonControl
   {
      public List<RibbonTab> Tabs { get; } = new List<RibbonTab>();
   }

   public class RibbonTab
   {
      public string Title { get; set; }

      public string Id { get; set; }

      public List<RibbonPanel> Panels { get; } = new List<RibbonPanel>();
   }

   public class RibbonPanel
   {
      public RibbonPanelSource Source { get; set; }
   }

   public class RibbonPanelSource
   {
      public string Title { get; set; }

      public List<RibbonItem> Items { get; } = new List<RibbonItem>();
   }

   public class RibbonItem
   {
      public string Text { get; set; }

      public string Description { get; set; }

      public bool ShowText { get; set; }

      public bool ShowImage { get; set; }

      public ImageSource Image { get; set; }

      public ImageSource LargeImage { get; set; }

      public RibbonItemSize Size { get; set; }
   }

   public class RibbonButton : RibbonItem
   {
      public System.Windows.Controls.Orientation Orientation { get; set; }

      public ICommand CommandHandler { get; set; }
   }
}
