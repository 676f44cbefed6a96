// A small working replacement for the KSJ SDK, on the state of the MicroStation stand-in's host.
using System;
using System.Linq;
using Bentley.DgnPlatformNET;
using Bentley.MstnPlatformNET;

namespace KSJ.SDK.MstnNet
{
    public static class KSJModel
    {
        public static DgnModel WorkingModel { get; private set; }

        public static void SetWorkingModel(DgnModel model)
        {
            WorkingModel = model;
        }
    }

    public static class KSJView
    {
        public static bool ViewIsOpen(int view)
        {
            return Host.ActiveModel.OpenViews.Contains(view);
        }

        public static void FitView(int view)
        {
            Console.WriteLine("View " + view + " fitted");
        }
    }

    public static class KSJKeyIn
    {
        public static void SynchronizedKeyIn(string keyin)
        {
            Host.KeyIn(keyin);
        }
    }
}

namespace KSJ.SDK.PlatformNET.ItemType
{
    public static class ItemTypeTools
    {
        public static void StatisticItemType(int view, string name)
        {
            DgnModel model = MstnNet.KSJModel.WorkingModel ?? Host.ActiveModel;
            Console.WriteLine("View " + view + ": " + model.Elements.Count(e => e.View == view && e.ItemType == name) + " " + name);
        }
    }
}

namespace KSJ.SDK.PlatformNET.Environment { internal class Placeholder { } }
namespace KSJ.SDK.PlatformNET.Tools { internal class Placeholder { } }
namespace KSJ.SDK.PlatformNET.DataType { internal class Placeholder { } }
