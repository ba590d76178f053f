// Stand-in for AutoCAD's managed API (Autodesk.AutoCAD.Runtime): only what the plug-in uses.
using System;

namespace Autodesk.AutoCAD.Runtime
{
   /// <summary>A plug-in's entry class: the host calls Initialize after loading it and Terminate at the end.</summary>
   public interface IExtensionApplication
   {
      void Initialize();
      void Terminate();
   }

   /// <summary>Marks a method as the command typed under its global name.</summary>
   [AttributeUsage(AttributeTargets.Method)]
   public sealed class CommandMethodAttribute : Attribute
   {
      public CommandMethodAttribute(string globalName)
      {
         GlobalName = globalName;
      }

      public string GlobalName { get; }
   }
}
