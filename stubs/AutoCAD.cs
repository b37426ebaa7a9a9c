// Stand-in for AutoCAD, the host: only the API members that the plug-in calls.
using System;
using System.IO;

namespace Autodesk.AutoCAD.Runtime
{
    public interface IExtensionApplication
    {
        void Initialize();
        void Terminate();
    }

    public class CommandMethodAttribute : Attribute
    {
        public string GlobalName;

        public CommandMethodAttribute(string globalName)
        {
            GlobalName = globalName;
        }
    }
}

namespace Autodesk.AutoCAD.EditorInput
{
    public class PromptResult
    {
        public string StringResult;
    }

    public class Editor
    {
        public PromptResult GetString(string message)
        {
            Console.Write(message);
            return new PromptResult { StringResult = Console.ReadLine() ?? "" };
        }

        public void WriteMessage(string message)
        {
            Console.Write(message);
        }
    }
}

namespace Autodesk.AutoCAD.ApplicationServices
{
    public class Document
    {
        public string Name;
        public EditorInput.Editor Editor = new EditorInput.Editor();
    }

    public class DocumentCollection
    {
        public Document MdiActiveDocument = new Document { Name = "Drawing1.dwg" };

        public Document Open(string fileName, bool forReadOnly)
        {
            File.OpenRead(fileName).Dispose();
            return new Document { Name = fileName };
        }
    }

    public static class Application
    {
        public static DocumentCollection DocumentManager = new DocumentCollection();

        public static object GetSystemVariable(string name)
        {
            return Environment.GetEnvironmentVariable(name) ?? "";
        }
    }
}
