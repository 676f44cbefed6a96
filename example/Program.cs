/*
 * Prints, three times, which objects ServiceManagerHelper returns for six services: before
 * anything is registered, after one HostServices is registered under every interface it
 * implements, and after that object's ObjectSpace is replaced. Matching type names and ids across
 * the three lines show which results are reused and which change.
 */
using System;
using System.Linq;
using System.Runtime.Serialization;
using Bentley.CifNET;
using OBVOLIA.Command;
using OpenRoads;

internal static class Program
{
    /// <summary>
    /// Gives each distinct object a number, starting at 1, that stays the same across Print calls,
    /// so the same instance prints the same id.
    /// </summary>
    private static readonly ObjectIDGenerator ids = new ObjectIDGenerator();

    private static void Main()
    {
        Console.WriteLine("Messaging, SessionManager, ViewManager, InputManager, ActiveObjectSpace, GeoModel:");
        Print();
        HostServices services = new HostServices { ObjectSpace = new ObjectSpace() };
        foreach (Type type in typeof(HostServices).GetInterfaces())
        {
            ServiceManager.Instance.AddService(type, services);
        }
        Print();
        services.ObjectSpace = new ObjectSpace();
        Print();
    }

    private static void Print()
    {
        object[] values = { ServiceManagerHelper.Messaging, ServiceManagerHelper.SessionManager, ServiceManagerHelper.ViewManager,
            ServiceManagerHelper.InputManager, ServiceManagerHelper.ActiveObjectSpace, ServiceManagerHelper.GeoModel };
        // A missing service prints as "null". The out flag telling whether an id is new is not
        // used.
        Console.WriteLine(string.Join(", ", values.Select(v => v == null ? "null" : v.GetType().Name + " " + ids.GetId(v, out bool first))));
    }
}
