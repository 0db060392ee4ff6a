/*
 * Reads build-time settings once, in the static constructor, from an attribute on this assembly
 * and exposes them as read-only static fields.
 */
using System.Reflection;

using Fenritor.MSBuild.Sdk.Attributes;

namespace Dravenex
{
   internal static class BuildInfo
   {
      public static readonly string ServiceName;
      public static readonly string MutexName;
      public static readonly string ClientName;
      public static readonly int DefaultPrintEnginesCount;

      /// <summary>
      /// The attribute must be present: if GetAttribute returns null, reading its members throws
      /// and type initialization fails.
      /// </summary>
      static BuildInfo()
      {
         var c = GetAttribute<ProductNameAttribute>(typeof(BuildInfo).Assembly);

         ServiceName = c.ServiceName;
         MutexName = c.MutexName;
         ClientName = c.ClientName;
         DefaultPrintEnginesCount = c.DefaultPrintEnginesCount;
      }

      /// <summary>
      /// Returns the first custom attribute on the assembly that is a T, or null if there is none.
      /// </summary>
      private static T GetAttribute<T>(Assembly assembly) where T : class
      {
         var b = assembly.GetCustomAttributes(inherit: false);
         for (var i = 0; i < b.Length; i++)
         {
            var c = b[i];
            if (c is T)
               return c as T;
         }
         return null;
      }
   }
}
