using System;
using System.IO;
using Mono.TextTemplating;

namespace DslHost
{
    /// <summary>
    /// Runs a text template through Mono.TextTemplating with one designer's directive processor
    /// registered, and prints its output (or its errors).
    /// </summary>
    internal static class TemplateHost
    {
        internal static int Run(string templateFile, string processorName, Type processorType)
        {
            TemplateGenerator generator = new TemplateGenerator();
            generator.AddDirectiveProcessor(processorName, processorType.FullName, processorType.Assembly.Location);
            // <#@ assembly name="X" #> finds the assemblies beside the host, as VS finds its own.
            generator.ReferencePaths.Add(Path.GetDirectoryName(typeof(TemplateHost).Assembly.Location));

            string outputFile = Path.ChangeExtension(templateFile, ".out");
            string output;
            generator.ProcessTemplate(templateFile, File.ReadAllText(templateFile), ref outputFile, out output);
            foreach (System.CodeDom.Compiler.CompilerError error in generator.Errors)
            {
                Console.Error.WriteLine(error.ToString());
            }
            if (generator.Errors.HasErrors)
            {
                return 1;
            }
            Console.Write(output);
            return 0;
        }
    }
}
