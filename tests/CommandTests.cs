/*
 * Runs the plug-in's commands through the stub command line and checks the captured console
 * output. Each test works in its own new temp folder and feeds typed commands and file names as
 * console input. Run points HELPPREFIX at acad.chm in that folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Threading;
using Autodesk.AutoCAD.ApplicationServices;
using OpenDWGFromHelpDirCS;
using Xunit;

public class CommandTests
{
    readonly string folder = Directory.CreateDirectory(Path.GetTempPath() + Guid.NewGuid()).FullName + "/";

    string Run(string input)
    {
        var output = new StringWriter();
        Environment.SetEnvironmentVariable("HELPPREFIX", (folder + "acad.chm").Replace('/', '\\'));
        Console.SetIn(new StringReader(input));
        Console.SetOut(output);
        Application.Main(new[] { typeof(OpenDWGFromHelpDirCSCommand).Assembly.Location });
        return output.ToString();
    }

    [Fact]
    public void OpenDWGFromHelpDirOpensTypedName()
    {
        File.WriteAllText(folder + "floor.dwg", "");
        string floor = "[" + (folder + "floor.dwg").Replace('/', '\\') + "] Command: ";
        string output = Run("OpenDWGFromHelpDir\nfloor\nOpenDWGFromHelpDir\nmissing\nOpenDWGFromHelpDir\n");
        Assert.Contains(floor + "File name: Hiba", output);
        // At end of input the third prompt reads an empty name, so only the next prompt is written
        // after it, still showing floor.dwg.
        Assert.EndsWith(floor + "File name: " + floor, output);
    }

    [Fact]
    public void OpenVideoFromHelpDirStartsTypedName()
    {
        File.WriteAllText(folder + "intro.sh", "#!/bin/sh\ntouch " + folder + "ran");
        Process.Start("chmod", "+x " + folder + "intro.sh").WaitForExit();
        Assert.Contains("Hiba", Run("OpenVideoFromHelpDir\nintro.sh\nOpenVideoFromHelpDir\nmissing.mp4\n"));
        // The script runs in its own process, so the test polls for up to 5000 ms for the file
        // that the script touches.
        Assert.True(SpinWait.SpinUntil(() => File.Exists(folder + "ran"), 5000));
    }
}
