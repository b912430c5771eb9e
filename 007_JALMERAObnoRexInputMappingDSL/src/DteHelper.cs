/*
 * Returns the RootNamespace property of the first active solution project, found through the
 * Visual Studio automation model, or an empty string when there is no project or no such property.
 */
using EnvDTE;
using System;

namespace JALMERA.ObnoRex.InputMappingDSL
{
    public static class DteHelper
    {
        [CLSCompliant(false)]
        public static string GetRootNamespace(DTE dte)
        {
            String rootNamespace = string.Empty;
            // The value is cast to Array, and only element 0 is read below.
            var projects = (Array)dte.ActiveSolutionProjects;
            if (projects == null || projects.Length == 0)
            {
                return rootNamespace;
            }
            Project proj = projects.GetValue(0) as Project;
            if (proj == null)
            {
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
    }
}
