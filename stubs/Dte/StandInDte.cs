// Stand-in for Visual Studio's DTE automation object (EnvDTE.DTE): a DTE whose selected project
// is a real project file on disk; its Properties are the project file's properties.
using System;
using System.Collections;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Xml.Linq;
using EnvDTE;

namespace DteStandIn
{
    public static class StandInDte
    {
        /// <summary>
        /// A DTE whose ActiveSolutionProjects holds the one project at projectPath (a project
        /// file, or a folder holding one).
        /// </summary>
        public static DTE Create(string projectPath)
        {
            return Create(projectPath, null);
        }

        /// <summary>
        /// The same DTE, whose Solution.FindProjectItem finds a file of the project folder by
        /// name or path, and whose ItemOperations.OpenFile (answered only when openFile is given)
        /// hands the file's full path to openFile, the host's editor.
        /// </summary>
        public static DTE Create(string projectPath, Action<string> openFile)
        {
            string projectFile = FindProjectFile(projectPath);
            Project project = CreateProject(projectFile);
            string projectFolder = Path.GetDirectoryName(Path.GetFullPath(projectFile));
            Solution solution = StandInProxy.Create<Solution>(new Dictionary<string, Func<object[], object>>
            {
                { "FindProjectItem", args => ProjectFiles(projectFolder)
                    .Where(file => string.Equals(Path.GetFileName(file), Path.GetFileName((string)args[0]), StringComparison.OrdinalIgnoreCase))
                    .Select(CreateProjectItem).FirstOrDefault() },
            });
            Dictionary<string, Func<object[], object>> members = new Dictionary<string, Func<object[], object>>
            {
                { "get_ActiveSolutionProjects", args => new object[] { project } },
                { "get_Solution", args => solution },
            };
            if (openFile != null)
            {
                ItemOperations itemOperations = StandInProxy.Create<ItemOperations>(new Dictionary<string, Func<object[], object>>
                {
                    { "OpenFile", args => { openFile(Path.GetFullPath((string)args[0])); return null; } },
                });
                members.Add("get_ItemOperations", args => itemOperations);
            }
            return StandInProxy.Create<DTE>(members);
        }

        /// <summary>Every file under the project folder (one flat list, sub-folders included).</summary>
        private static IEnumerable<string> ProjectFiles(string projectFolder)
        {
            return Directory.GetFiles(projectFolder, "*", SearchOption.AllDirectories).OrderBy(file => file, StringComparer.Ordinal);
        }

        private static ProjectItem CreateProjectItem(string file)
        {
            return StandInProxy.Create<ProjectItem>(new Dictionary<string, Func<object[], object>>
            {
                { "get_Name", args => Path.GetFileName(file) },
                { "get_FileNames", args => file },
            });
        }

        private static string FindProjectFile(string projectPath)
        {
            if (Directory.Exists(projectPath))
            {
                return Directory.GetFiles(projectPath, "*.*proj").First();
            }
            return projectPath;
        }

        private static Project CreateProject(string projectFile)
        {
            List<Property> properties = new List<Property>();
            foreach (KeyValuePair<string, string> pair in ReadProjectProperties(projectFile))
            {
                string name = pair.Key;
                object value = pair.Value;
                properties.Add(StandInProxy.Create<Property>(new Dictionary<string, Func<object[], object>>
                {
                    { "get_Name", args => name },
                    { "get_Value", args => value },
                }));
            }
            Properties projectProperties = StandInProxy.Create<Properties>(new Dictionary<string, Func<object[], object>>
            {
                { "GetEnumerator", args => properties.GetEnumerator() },
            });
            return StandInProxy.Create<Project>(new Dictionary<string, Func<object[], object>>
            {
                { "get_FullName", args => Path.GetFullPath(projectFile) },
                { "get_Properties", args => projectProperties },
                { "get_ProjectItems", args => StandInProxy.Create<ProjectItems>(new Dictionary<string, Func<object[], object>>
                    {
                        { "GetEnumerator", a => ProjectFiles(Path.GetDirectoryName(Path.GetFullPath(projectFile))).Select(CreateProjectItem).ToList().GetEnumerator() },
                    }) },
            });
        }

        /// <summary>
        /// The properties the project file sets, last one winning; RootNamespace defaults to the
        /// project's name as MSBuild does.
        /// </summary>
        private static Dictionary<string, string> ReadProjectProperties(string projectFile)
        {
            Dictionary<string, string> properties = new Dictionary<string, string>();
            XDocument document = XDocument.Load(projectFile);
            foreach (XElement group in document.Root.Elements().Where(e => e.Name.LocalName == "PropertyGroup"))
            {
                foreach (XElement property in group.Elements())
                {
                    properties[property.Name.LocalName] = property.Value;
                }
            }
            if (!properties.ContainsKey("RootNamespace"))
            {
                properties["RootNamespace"] = Path.GetFileNameWithoutExtension(projectFile);
            }
            return properties;
        }
    }
}
