// Stand-in for the AutoCAD host program, not AutoCAD: it opens a drawing of its own XML form, loads a plug-in as
// NETLOAD does, shows the default context menu, and takes typed commands and menu clicks from standard input.
// Usage: [ACAD_LOCALEID=411] mono acad.exe <plug-in dll> <drawing>   (the locale ID in hex, 409 unless set)
using System;
using System.Collections.Generic;
using System.IO;
using System.Reflection;
using System.Xml.Serialization;
using Autodesk.AutoCAD.ApplicationServices;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.Windows;
using Microsoft.Win32;
using Core = Autodesk.AutoCAD.ApplicationServices.Core;

namespace AcadStandIn
{
   public static class Host
   {
      private static readonly Dictionary<string, MethodInfo> commands = new Dictionary<string, MethodInfo>(StringComparer.OrdinalIgnoreCase);
      private static readonly List<IExtensionApplication> applications = new List<IExtensionApplication>();

      /// <summary>Where the plot devices' files are, as AutoCAD keeps its .pc3 files.</summary>
      public static string PlottersFolder = Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "Plotters");

      private static string plugInFolder;

      static Host()
      {
         // Assemblies beside the plug-in serve it whatever version it was built against.
         AppDomain.CurrentDomain.AssemblyResolve += (sender, e) =>
         {
            string path = plugInFolder == null ? null : Path.Combine(plugInFolder, new AssemblyName(e.Name).Name + ".dll");
            return File.Exists(path) ? Assembly.LoadFrom(path) : null;
         };
      }

      public static int Main(string[] args)
      {
         if (args.Length != 2)
         {
            Console.Error.WriteLine("usage: acad.exe <plug-in dll> <drawing>");
            return 2;
         }
         RegisterLocale(Environment.GetEnvironmentVariable("ACAD_LOCALEID") ?? "409");
         Open(args[1]);
         Load(Assembly.LoadFrom(args[0]));
         int number = 0;
         foreach (ContextMenuExtension menu in Application.DefaultContextMenuExtensions)
         {
            Console.WriteLine("[" + menu.Title + "]");
            foreach (MenuItem item in menu.MenuItems)
            {
               Console.WriteLine("  " + ++number + ". " + item.Text);
            }
         }
         while (true)
         {
            Core.Application.RaiseIdle();
            Console.Write("Command: ");
            string line = Console.ReadLine();
            if (line == null)
            {
               break;
            }
            if (Console.IsInputRedirected)
            {
               Console.WriteLine(line);
            }
            Run(line.Trim());
         }
         Unload();
         return 0;
      }

      /// <summary>Writes the keys that AutoCAD's installer writes for a profile in that locale, and makes it current.</summary>
      public static void RegisterLocale(string localeId)
      {
         string release = "Autodesk\\AutoCAD\\R" + Core.Application.Version.ToString(2);
         string profile = "ACAD-5101:" + localeId;
         using (RegistryKey key = Registry.CurrentUser.CreateSubKey("SOFTWARE\\" + release))
         {
            key.SetValue("CurVer", profile);
         }
         using (RegistryKey key = Registry.LocalMachine.CreateSubKey("SOFTWARE\\Autodesk\\Hardcopy"))
         {
            key.SetValue(release + "\\" + profile, "AutoCAD");
         }
         using (RegistryKey key = Registry.LocalMachine.CreateSubKey("SOFTWARE\\" + release + "\\" + profile))
         {
            key.SetValue("LocaleID", localeId);
         }
      }

      /// <summary>Opens a drawing as the active document.</summary>
      public static Document Open(string path)
      {
         using (StreamReader reader = File.OpenText(path))
         {
            Database database = (Database)new XmlSerializer(typeof(Database)).Deserialize(reader);
            Core.Application.DocumentManager.MdiActiveDocument = new Document(Path.GetFullPath(path), database);
         }
         return Core.Application.DocumentManager.MdiActiveDocument;
      }

      /// <summary>Knows the plug-in's commands, then creates and initializes its extension applications.</summary>
      public static void Load(Assembly plugIn)
      {
         plugInFolder = Path.GetDirectoryName(plugIn.Location);
         foreach (Type type in plugIn.GetExportedTypes())
         {
            foreach (MethodInfo method in type.GetMethods())
            {
               CommandMethodAttribute command = method.GetCustomAttribute<CommandMethodAttribute>();
               if (command != null)
               {
                  commands[command.GlobalName] = method;
               }
            }
         }
         foreach (Type type in plugIn.GetExportedTypes())
         {
            if (typeof(IExtensionApplication).IsAssignableFrom(type) && !type.IsAbstract)
            {
               IExtensionApplication application = (IExtensionApplication)Activator.CreateInstance(type);
               application.Initialize();
               applications.Add(application);
            }
         }
      }

      public static void Unload()
      {
         applications.ForEach(application => application.Terminate());
         applications.Clear();
         commands.Clear();
      }

      /// <summary>Clicks the default context menu's item of that number, counted from 1 over all extensions.</summary>
      public static void Click(int number) => MenuItems()[number - 1].OnClick();

      /// <summary>Takes one line of input: a number clicks that menu item, anything else runs as a command.
      /// Then runs what the click or command sent to the command line.</summary>
      public static void Run(string line)
      {
         int number;
         if (int.TryParse(line, out number))
         {
            Click(number);
         }
         else if (line.Length > 0)
         {
            Command(line);
         }
         Document document = Core.Application.DocumentManager.MdiActiveDocument;
         while (document.PendingInput.Length > 0)
         {
            string input = document.PendingInput;
            document.PendingInput = "";
            foreach (string name in input.Split(new[] { ' ', '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
               Command(name);
            }
         }
      }

      private static void Command(string name)
      {
         MethodInfo method;
         if (!commands.TryGetValue(name, out method))
         {
            Console.WriteLine("Unknown command \"" + name.ToUpperInvariant() + "\".");
            return;
         }
         method.Invoke(method.IsStatic ? null : Activator.CreateInstance(method.DeclaringType), null);
      }

      private static List<MenuItem> MenuItems()
      {
         List<MenuItem> items = new List<MenuItem>();
         foreach (ContextMenuExtension menu in Application.DefaultContextMenuExtensions)
         {
            items.AddRange(menu.MenuItems);
         }
         return items;
      }
   }
}
