using EnvDTE;
using System;
using System.Collections.Generic;
using System.IO;

namespace JALMERA.ObnoRex.GameDefinitionDSL
{
    /// <summary>
    /// Reads the game project's settings and content folders through the EnvDTE automation model
    /// of the running IDE, reached through the store of Util.Game.
    /// </summary>
    public static class DteHelper
    {
        public static string GetRootNamespace()
        {
            String rootNamespace = string.Empty;
            Project proj = GetProject();
            if (proj == null)
            {
                // Outside the IDE (for example in a text template host) there is no project.
                return rootNamespace;
            }
            foreach (Property property in proj.Properties)
            {
                if (property.Name == "RootNamespace")
                {
                    rootNamespace = property.Value.ToString();
                    break;
                }
            }
            return rootNamespace;
        }

        /// <summary>
        /// Asset names (file names without extension) under the project's Content\subfolder.
        /// </summary>
        public static List<string> GetAssetNamesUnderContentSubfolder(string subfolder)
        {
            List<string> assetNames = new List<string>();
            Project proj = GetProject();
            if (proj == null)
            {
                return assetNames;
            }
            string folder = Path.Combine(Path.Combine(Path.GetDirectoryName(proj.FullName), "Content"), subfolder);
            if (Directory.Exists(folder))
            {
                foreach (string file in Directory.GetFiles(folder))
                {
                    assetNames.Add(Path.GetFileNameWithoutExtension(file));
                }
            }
            return assetNames;
        }

        private static Project GetProject()
        {
            if (Util.Game == null)
            {
                return null;
            }
            DTE dte = Util.Game.Store.GetService(typeof(_DTE)) as DTE;
            if (dte == null)
            {
                return null;
            }
            // The first project selected in Solution Explorer is the game project.
            var projects = (Array)dte.ActiveSolutionProjects;
            if (projects == null || projects.Length == 0)
            {
                return null;
            }
            return projects.GetValue(0) as Project;
        }
    }
}
