// Stand-in for the outside print tool, not the tool itself.
//   printtool.exe /install <folder>  registers it as its installer would: its own path and <folder> as the
//                                    output folder, in the keys that the plug-in reads.
//   printtool.exe /r "<pdf>"         records that it was handed that file and whether it exists, on standard
//                                    output and in printtool.log beside it.
using System;
using System.IO;
using System.Reflection;
using ElroNex;
using Microsoft.Win32;

namespace PrintToolStandIn
{
   public static class Program
   {
      public static int Main(string[] args)
      {
         // Where it was started from, also when the runtime runs a shadow copy of it.
         string self = new Uri(Assembly.GetExecutingAssembly().CodeBase).LocalPath;
         if (args.Length == 2 && args[0] == "/install")
         {
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey("SOFTWARE\\" + VallelixRegAccess.InstallationKey))
            {
               key.SetValue("ExePath", self);
            }
            using (RegistryKey key = Registry.LocalMachine.CreateSubKey("SOFTWARE\\" + VallelixRegAccess.SettingsKey))
            {
               key.SetValue("AutoCadDataFolder", Directory.CreateDirectory(args[1]).FullName);
            }
            return 0;
         }
         if (args.Length == 2 && args[0] == "/r")
         {
            string line = "printtool /r \"" + args[1] + "\": " + (File.Exists(args[1]) ? "file exists" : "file missing");
            Console.WriteLine(line);
            File.AppendAllText(Path.ChangeExtension(self, ".log"), line + Environment.NewLine);
            return 0;
         }
         Console.Error.WriteLine("usage: printtool.exe /install <folder> | /r \"<pdf>\"");
         return 2;
      }
   }
}
