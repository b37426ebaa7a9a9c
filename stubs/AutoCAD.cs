// Stand-in for AutoCAD: the API members that the plug-in calls, and a command line that loads it.
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using Autodesk.AutoCAD.Runtime;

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

        /// <summary>
        /// Ignores forReadOnly and only checks that the file can be opened for reading, whereas
        /// AutoCAD's Open loads the drawing and honours the read-only flag.
        /// </summary>
        public Document Open(string fileName, bool forReadOnly)
        {
            File.OpenRead(fileName).Dispose();
            return new Document { Name = fileName };
        }
    }

    public static class Application
    {
        public static DocumentCollection DocumentManager = new DocumentCollection();

        /// <summary>
        /// Reads environment variables and gives an empty string for unset ones, unlike AutoCAD,
        /// which reads its own system variables.
        /// </summary>
        public static object GetSystemVariable(string name)
        {
            return Environment.GetEnvironmentVariable(name) ?? "";
        }

        public static void Main(string[] args)
        {
            var types = Assembly.LoadFrom(args[0]).GetTypes();
            var applications = types.Where(typeof(IExtensionApplication).IsAssignableFrom).Select(Activator.CreateInstance).Cast<IExtensionApplication>().ToList();
            applications.ForEach(application => application.Initialize());
            var commands = types.SelectMany(type => type.GetMethods()).ToLookup(method => method.GetCustomAttribute<CommandMethodAttribute>()?.GlobalName.ToUpper());
            for (string name = ""; name != null; name = Console.ReadLine()?.ToUpper())
            {
                foreach (MethodInfo method in commands[name])
                {
                    method.Invoke(method.IsStatic ? null : Activator.CreateInstance(method.DeclaringType), null);
                }
                if (name != "" && !commands.Contains(name))
                {
                    Console.WriteLine("Unknown command \"" + name + "\".");
                }
                Console.Write("[" + DocumentManager.MdiActiveDocument.Name + "] Command: ");
            }
            applications.ForEach(application => application.Terminate());
        }
    }
}
