using System;
using System.IO;
using System.Windows.Forms;
using Bentley.MstnPlatformNET;
using KSJ.SDK.MstnNet;
using Xunit;

public class KeyinTests
{
    /// <summary>
    /// The trailing space separates the command from the sub-command appended to it. Host.KeyIn
    /// matches the upper-cased key-in against handler keys that must be followed by a space.
    /// </summary>
    private const string Command = "milavanBIMDesignCommand ";

    static KeyinTests()
    {
        Host.LoadAddIn(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "milavan.BIMDesign.Command.dll"));
    }

    private static string Run(params string[] keyins)
    {
        string design = Path.GetTempFileName();
        // This opens views 0, 3, 1 and 7 and creates four elements: Wall twice in view 3, Wall in
        // view 1 and Door in view 3. The lines "0" and "7" open views without adding elements.
        File.WriteAllLines(design, new[] { "0", "3 Wall", "3 Wall", "1 Wall", "7", "3 Door" });
        Host.OpenDesignFile(design);
        // The file can be deleted at once because OpenDesignFile reads all of its lines in a
        // single call.
        File.Delete(design);
        StringWriter output = new StringWriter();
        Console.SetOut(output);
        Array.ForEach(keyins, Host.KeyIn);
        // Carriage returns are removed so the expected strings can use \n alone on Windows.
        return output.ToString().Replace("\r", "");
    }

    [Fact]
    public void FitAllViewFitsTheOpenViewsThenSavesTheDesignFile()
    {
        // The views are expected in ascending order (0, 1, 3, 7), not in the file's order (0, 3,
        // 1, 7).
        Assert.Equal("View 0 fitted\nView 1 fitted\nView 3 fitted\nView 7 fitted\nDesign file settings saved\n", Run(Command + "FitAllView"));
    }

    [Fact]
    public void StatisticCountsPerViewAndItemType()
    {
        // Five key-ins give three expected lines, so two print nothing. The second key-in still
        // reaches its handler even with an upper-case command and a double space, because
        // Host.KeyIn compares in upper case and trims the start of the argument.
        Assert.Equal("View 3: 2 Wall\nView 3: 1 Door\nView 1: 1 Wall\n", Run(Command + "Statistic 3 Wall",
            "MILAVANBIMDESIGNCOMMAND STATISTIC  3 Door", Command + "Statistic x Wall", Command + "Statistic 3", Command + "Statistic 3  Wall"));
    }

    [Fact]
    public void TestKeyinShowsOneMessageBox()
    {
        int opened = 0;
        // A Windows Forms timer ticks only while a message loop runs, such as a modal dialog's.
        // After 100 ms it records how many forms are open and closes the first one, so Run
        // returns.
        Timer timer = new Timer { Interval = 100 };
        timer.Tick += (sender, e) =>
        {
            timer.Stop();
            opened = Application.OpenForms.Count;
            Application.OpenForms[0].Close();
        };
        timer.Start();
        Run(Command + "TestKeyin");
        Assert.Equal(1, opened);
    }

    [Fact]
    public void CloseDesignClearsTheWorkingModel()
    {
        // Setting the working model first means a null afterwards shows that handling CLOSE DESIGN
        // cleared it. Host raises DesignFileClosed on the loaded add-in for that key-in.
        KSJModel.SetWorkingModel(Host.ActiveModel);
        Run("CLOSE DESIGN");
        Assert.Null(KSJModel.WorkingModel);
    }
}
