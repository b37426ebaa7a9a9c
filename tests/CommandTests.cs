using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Autodesk.AutoCAD.ApplicationServices;
using OpenDWGFromHelpDirCS;
using Xunit;

public class CommandTests
{
    readonly string folder = Path.GetTempPath() + Guid.NewGuid() + "/";

    public CommandTests()
    {
        Directory.CreateDirectory(folder);
        Environment.SetEnvironmentVariable("HELPPREFIX", (folder + "acad.chm").Replace('/', '\\'));
    }

    string Run(Action command, string input)
    {
        var output = new StringWriter();
        Console.SetIn(new StringReader(input));
        Console.SetOut(output);
        command();
        return output.ToString();
    }

    [Fact]
    public void OpenDWGFromHelpDirOpensTypedName()
    {
        File.WriteAllText(folder + "floor.dwg", "");
        Run(new OpenDWGFromHelpDirCSCommand().OpenDWGFromHelpDir, "floor");
        Assert.Equal((folder + "floor.dwg").Replace('/', '\\'), Application.DocumentManager.MdiActiveDocument.Name);
    }

    [Fact]
    public void OpenDWGFromHelpDirKeepsActiveDrawingOnMissingOrEmptyName()
    {
        Document active = Application.DocumentManager.MdiActiveDocument;
        Assert.Contains("Hiba", Run(new OpenDWGFromHelpDirCSCommand().OpenDWGFromHelpDir, "missing"));
        Assert.DoesNotContain("Hiba", Run(new OpenDWGFromHelpDirCSCommand().OpenDWGFromHelpDir, ""));
        Assert.Same(active, Application.DocumentManager.MdiActiveDocument);
    }

    [Fact]
    public void OpenVideoFromHelpDirStartsTypedName()
    {
        File.WriteAllText(folder + "intro.sh", "#!/bin/sh\ntouch " + folder + "ran");
        Process.Start("chmod", "+x " + folder + "intro.sh").WaitForExit();
        Run(OpenDWGFromHelpDirCSCommand.OpenVideoFromHelpDir, "intro.sh");
        for (int i = 0; i < 50 && !File.Exists(folder + "ran"); i++)
        {
            Thread.Sleep(100);
        }
        Assert.True(File.Exists(folder + "ran"));
        Assert.Contains("Hiba", Run(OpenDWGFromHelpDirCSCommand.OpenVideoFromHelpDir, "missing.mp4"));
    }
}
