// Stand-in for AutoCAD's managed API (ApplicationServices and EditorInput): only what the plug-in uses.
using System;
using System.Collections.Generic;
using Autodesk.AutoCAD.DatabaseServices;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Windows;

namespace Autodesk.AutoCAD.ApplicationServices
{
   public static class Application
   {
      private static readonly List<ContextMenuExtension> defaultContextMenu = new List<ContextMenuExtension>();

      /// <summary>What plug-ins added to the default context menu, in the order they added it.</summary>
      public static IList<ContextMenuExtension> DefaultContextMenuExtensions => defaultContextMenu.AsReadOnly();

      public static void AddDefaultContextMenuExtension(ContextMenuExtension extension) => defaultContextMenu.Add(extension);

      public static void RemoveDefaultContextMenuExtension(ContextMenuExtension extension) => defaultContextMenu.Remove(extension);
   }

   public class DocumentCollection
   {
      public Document MdiActiveDocument { get; internal set; }

      public int Count => MdiActiveDocument == null ? 0 : 1;
   }

   public class Document
   {
      internal Document(string name, Database database)
      {
         Name = name;
         Database = database;
      }

      public string Name { get; }

      public Database Database { get; }

      public Editor Editor { get; } = new Editor();

      /// <summary>Input sent to the command line, which the host runs once the current command or click is over.</summary>
      public string PendingInput { get; internal set; } = "";

      public void SendStringToExecute(string command, bool activate, bool wrapUpInactiveDoc, bool echoCommand) => PendingInput += command;
   }
}

namespace Autodesk.AutoCAD.ApplicationServices.Core
{
   public static class Application
   {
      private static readonly Dictionary<string, object> systemVariables = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase)
      {
         { "BACKGROUNDPLOT", (short)2 },
      };

      public static DocumentCollection DocumentManager { get; } = new DocumentCollection();

      public static Version Version { get; } = new Version(24, 1, 0, 0);

      /// <summary>Raised by the host while it waits for input.</summary>
      public static event EventHandler Idle;

      internal static void RaiseIdle() => Idle?.Invoke(null, EventArgs.Empty);

      public static object GetSystemVariable(string name) => systemVariables[name];

      public static void SetSystemVariable(string name, object value) => systemVariables[name] = value;
   }
}

namespace Autodesk.AutoCAD.EditorInput
{
   public class Editor
   {
      public void WriteMessage(string message) => Console.Write(message);
   }
}
