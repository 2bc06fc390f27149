// Plain stand-in for the game: what HarmonySummary calls, and a Main that loads modules.
using System;
using System.Reflection;
using System.Xml;

namespace TaleWorlds.Library
{
    public static class Debug
    {
        public enum DebugColor { Red }

        public static void Print(string message, DebugColor color) => Console.WriteLine(message);
    }
}

namespace TaleWorlds.MountAndBlade
{
    public abstract class MBSubModuleBase
    {
        protected virtual void OnSubModuleLoad() { }

        public static void Main(string[] modules)
        {
            foreach (var id in modules)
            {
                var path = $"../../Modules/{id}/";
                var xml = new XmlDocument();
                xml.Load(path + "SubModule.xml");
                foreach (XmlElement sub in xml.SelectNodes("//SubModule"))
                    ((MBSubModuleBase)Assembly.LoadFrom(path + "bin/Win64_Shipping_Client/" + sub["DLLName"].GetAttribute("value"))
                        .CreateInstance(sub["SubModuleClassType"].GetAttribute("value"))).OnSubModuleLoad();
            }
        }
    }
}
