/*
 * Static key-in handlers, each receiving the raw argument text after the key-in. TestKeyin shows a
 * message box. FitAllView fits every open view and then sends a key-in. Statistic parses a view
 * number and a name, then passes both to ItemTypeTools.StatisticItemType.
 */
using System;
using KSJ.SDK.PlatformNET;
using KSJ.SDK.MstnNet;
using KSJ.SDK.PlatformNET.Tools;
using KSJ.SDK.PlatformNET.ItemType;
using KSJ.SDK.PlatformNET.Environment;
using System.Windows.Forms;

using Bentley.DgnPlatformNET;
using Bentley.DgnPlatformNET.Elements;
using Bentley.DgnPlatformNET.DgnEC;
using Bentley.ECObjects.Instance;

using Bentley.CifNET.Objects;
using Bentley.CifNET.Objects.Presentation;
using Bentley.CifNET.Presentation.SelectionSet;
using Bentley.CifNET.Objects.Presentation.SelectAgent;
using Bentley.CifNET.GeometryModel;
using Bentley.CifNET.GeometryModel.SolidKernel;
using Bentley.CifNET.CadSystem;

using Bentley.CifNET;
using Bentley.CifNET.Transaction;
using Bentley.CifNET.ECData;
using Bentley.CifNET.Windowing;
using Bentley.CifNET.Objects.History;
using Bentley.CifNET.Presentation;

namespace milavan.BIMDesign.Command
{
    class KeyinCommands
    {
        public static void TestKeyin(string unparsed)
        {
            MessageBox.Show("milavanBIMDesignCommand TestKeyin");
        }

        public static void FitAllView(string unparsed)
        {
            // Checks view indices 0 through 7 and fits only the views that are open, so closed
            // views are skipped.
            for(int i=0;i<8;i++)
            {
                if (KSJView.ViewIsOpen(i))
                {
                    KSJView.FitView(i);
                }
            }
            // Runs after all the fits are done, through SynchronizedKeyIn.
            KSJKeyIn.SynchronizedKeyIn("FILEDESIGN ");
        }
        public static void Statistic(string unparsed)
        {
            // Expects exactly two tokens separated by single spaces, for example "3 Door". Extra
            // or doubled spaces add tokens, and then the count check returns silently.
            string[] parts = unparsed.Split(' ');
            if (parts.Length != 2)
            {
                return;
            }
            // A first token that is not an integer falls back to view 1, so "x Door" passes 1 and
            // "Door".
            int nViewno = int.TryParse(parts[0], out nViewno) ? nViewno : 1;
            ItemTypeTools.StatisticItemType(nViewno, parts[1]);
        }


    }
}
