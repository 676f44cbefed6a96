// A plain stand-in for MicroStation, a CAD system: the add-in API, DgnModel and the host program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using Bentley.DgnPlatformNET;

namespace Bentley.MstnPlatformNET
{
    public class AddInAttribute : Attribute
    {
        public string MdlTaskID { get; set; }
    }

    public abstract class AddIn
    {
        public delegate void ReloadEventHandler(AddIn sender, ReloadEventArgs eventArgs);
        public delegate void UnloadedEventHandler(AddIn sender, UnloadedEventArgs eventArgs);
        public delegate void ModelChangedEventHandler(AddIn sender, ModelChangedEventArgs eventArgs);
        public class ReloadEventArgs : EventArgs { }
        public class UnloadedEventArgs : EventArgs { }
        public class UnloadingEventArgs : EventArgs { }

        public class ModelChangedEventArgs : EventArgs
        {
            public enum ChangeType { DesignFileClosed }
            public ChangeType Change;
        }

        public event ReloadEventHandler ReloadEvent;
        public event UnloadedEventHandler UnloadedEvent;
        public event ModelChangedEventHandler ModelChangedEvent;

        protected AddIn(IntPtr mdlDesc)
        {
        }

        protected internal abstract int Run(string[] commandLine);

        protected virtual void OnUnloading(UnloadingEventArgs eventArgs)
        {
        }

        internal void OnModelChanged(ModelChangedEventArgs.ChangeType change)
        {
            ModelChangedEvent?.Invoke(this, new ModelChangedEventArgs { Change = change });
        }
    }

    // MicroStation.exe ADDIN.dll DESIGNFILE, then one key-in a line on standard input.
    public static class Host
    {
        public static DgnModel ActiveModel = new DgnModel();
        public static AddIn LoadedAddIn;
        public static readonly Dictionary<string, MethodInfo> Handlers = new Dictionary<string, MethodInfo>();

        public static void Main(string[] args)
        {
            LoadAddIn(args[0]);
            OpenDesignFile(args[1]);
            for (string line; (line = Console.ReadLine()) != null;)
            {
                KeyIn(line);
            }
        }

        /// <summary>
        /// MicroStation opens a DGN file, but this reads plain text: each line is a view number,
        /// optionally followed by one item type, which becomes a single element in that view.
        /// </summary>
        public static void OpenDesignFile(string path)
        {
            ActiveModel = new DgnModel();
            foreach (string[] entry in File.ReadAllLines(path).Select(l => l.Trim().Split(new[] { ' ' }, 2)))
            {
                ActiveModel.OpenViews.Add(int.Parse(entry[0]));
                ActiveModel.Elements.AddRange(entry.Skip(1).Select(itemType => (int.Parse(entry[0]), itemType)));
            }
        }

        public static void LoadAddIn(string path)
        {
            Assembly assembly = Assembly.LoadFrom(path);
            Type type = assembly.GetTypes().First(t => t.IsDefined(typeof(AddInAttribute)));
            LoadedAddIn = (AddIn)Activator.CreateInstance(type, BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { IntPtr.Zero }, null);
            LoadedAddIn.Run(new string[0]);
            foreach (XElement handler in XDocument.Load(assembly.GetManifestResourceStream("commands.xml")).Descendants().Where(e => e.Name.LocalName == "KeyinHandler"))
            {
                string function = handler.Attribute("Function").Value;
                int dot = function.LastIndexOf('.');
                Handlers[handler.Attribute("Keyin").Value.ToUpperInvariant()] = assembly.GetType(function.Remove(dot)).GetMethod(function.Substring(dot + 1));
            }
        }

        public static void KeyIn(string keyin)
        {
            keyin = keyin.Trim();
            string upper = keyin.ToUpperInvariant();
            string key = Handlers.Keys.FirstOrDefault(k => (upper + " ").StartsWith(k + " ", StringComparison.Ordinal));
            if (key != null)
            {
                Handlers[key].Invoke(null, new object[] { keyin.Substring(key.Length).TrimStart() });
            }
            else if (upper == "CLOSE DESIGN")
            {
                ActiveModel.OpenViews.Clear();
                ActiveModel.Elements.Clear();
                LoadedAddIn?.OnModelChanged(AddIn.ModelChangedEventArgs.ChangeType.DesignFileClosed);
            }
            else
            {
                // FILEDESIGN only prints a message here; MicroStation saves the design file
                // settings.
                Console.WriteLine(upper == "FILEDESIGN" ? "Design file settings saved" : "Unknown key-in: " + keyin);
            }
        }
    }
}

namespace Bentley.DgnPlatformNET
{
    public class DgnModel
    {
        public readonly HashSet<int> OpenViews = new HashSet<int>();
        public readonly List<(int View, string ItemType)> Elements = new List<(int View, string ItemType)>();
    }
}

namespace Bentley.DgnPlatformNET.Elements { internal class Placeholder { } }
namespace Bentley.DgnPlatformNET.DgnEC { internal class Placeholder { } }
namespace Bentley.ECObjects.Instance { internal class Placeholder { } }
