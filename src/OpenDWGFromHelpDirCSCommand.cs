/*
 * Two AutoCAD commands ask for a file name and look for it in the folder of the HELPPREFIX system
 * variable. OpenDWGFromHelpDir adds ".dwg", opens that drawing and makes it the active document.
 * OpenVideoFromHelpDir uses the name as typed and hands the path to Process.Start. Both do nothing
 * on an empty answer, and print an error message on the command line if opening fails.
 */
using System;
using System.Collections.Generic;
using System.Text;
using System.Diagnostics;
using Autodesk.AutoCAD.EditorInput;
using Autodesk.AutoCAD.Runtime;
using Autodesk.AutoCAD.ApplicationServices;

namespace OpenDWGFromHelpDirCS
{
    public class OpenDWGFromHelpDirCSCommand : Autodesk.AutoCAD.Runtime.IExtensionApplication
    {
        public void Initialize()
        {
        }
        
        public void Terminate()
        {
        }

        [CommandMethod("OpenDWGFromHelpDir")]
        public void OpenDWGFromHelpDir()
        {
            PromptResult pr = Application.DocumentManager.MdiActiveDocument.Editor.GetString("File name: ");
            string fileName = pr.StringResult;
            // An empty answer ends the command without building a path.
            if(!fileName.Equals(""))
            {
                string pathName = Application.GetSystemVariable("HELPPREFIX").ToString();
                int i = pathName.LastIndexOf('\\');
                // Keeps everything up to and including the last backslash, so "C:\Help\main.chm"
                // becomes "C:\Help\". With no backslash, i is -1 and Substring(0, 0) is an empty
                // string, so only the typed name is used.
                pathName = pathName.Substring(0, i + 1);
                pathName = pathName+fileName+".dwg";
                try
                {
                    // Passing false as the second argument opens the drawing for editing rather
                    // than read-only.
                    Document dwg = Application.DocumentManager.Open(pathName, false);
                    // Makes the newly opened drawing the one the user is working in.
                    Application.DocumentManager.MdiActiveDocument = dwg;
                }
                catch (System.Exception)
                {
                    // A bad name or a missing file lands here, so the command reports the problem
                    // instead of throwing.
                    Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage("Hiba: nem megfelelő fájlnév vagy nem létező fájl!\n");
                }
            }
        }

        [CommandMethod("OpenVideoFromHelpDir")]
        public static void OpenVideoFromHelpDir()
        {
            PromptResult pr = Application.DocumentManager.MdiActiveDocument.Editor.GetString("File name: ");
            string fileName = pr.StringResult;
            if (!fileName.Equals(""))
            {
                string pathName = Application.GetSystemVariable("HELPPREFIX").ToString();
                int i = pathName.LastIndexOf('\\');
                pathName = pathName.Substring(0, i + 1);
                // No extension is added, so the user must type one, such as "intro.avi".
                pathName = pathName + fileName;
                try
                {
                    // Given a file path, Process.Start opens the file with whatever program the
                    // system associates with its extension.
                    Process.Start(pathName);
                }
                catch (System.Exception)
                {
                    Application.DocumentManager.MdiActiveDocument.Editor.WriteMessage("Hiba: nem megfelelő fájlnév vagy nem létező fájl!\n");
                }
            }
        }
    }
}
