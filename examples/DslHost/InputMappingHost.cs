using System;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using JALMERA.ObnoRex.InputMappingDSL;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Validation;
using static DslHost.Program;

namespace DslHost
{
    /// <summary>
    /// Visual Studio's part for the input mapping designer: opens a model file in its editor and
    /// saves it on close, or runs a text template with the designer's directive processor.
    /// </summary>
    internal static class InputMappingHost
    {
        internal static int Run(string[] args)
        {
            string template = Option(args, "--template", 0);
            if (template != null)
            {
                return RunTemplate(template);
            }
            if (args.Length < 2)
            {
                Console.Error.WriteLine("DslHost inputmapping: give the model file.");
                return 2;
            }
            string project = Option(args, "--project", 0);
            return Edit(args[1], project == null ? null : DteStandIn.StandInDte.Create(project));
        }

        /// <summary>
        /// The document is loaded once its window is shown, as the IDE does, so that the editor
        /// receives DocumentLoaded; it is saved when the window closes.
        /// </summary>
        private static int Edit(string fileName, EnvDTE.DTE dte)
        {
            HostServices services = new HostServices(dte);
            InputMappingDSLDocData docData = new InputMappingDSLDocData(services);
            InputMappingDSLDocView docView = new InputMappingDSLDocView(docData, services);

            Control window = (Control)docView.Window;
            // Mono scales the designed layout up to its larger font, but not the fixed splitter of
            // the view's SplitContainer, which would then clip the controls left of it.
            SplitContainer splitContainer = (SplitContainer)window.Controls["splitContainer"];
            splitContainer.SplitterDistance = splitContainer.Panel1.Controls.Cast<Control>().Max(control => control.Right) + 12;
            Form form = new Form();
            form.Text = Path.GetFileName(fileName) + " - Input Mapping";
            form.ClientSize = window.Size;
            window.Dock = DockStyle.Fill;
            form.Controls.Add(window);

            bool loaded = false;
            form.Shown += delegate
            {
                docData.Load(fileName);
                Print(docData);
                loaded = !docData.SerializationResult.Failed;
                if (!loaded)
                {
                    form.Close();
                }
            };
            form.FormClosing += delegate
            {
                if (loaded)
                {
                    docData.Save(fileName);
                    Print(docData);
                    Console.WriteLine(docData.SerializationResult.Failed ? "Not saved." : "Saved " + fileName);
                }
            };
            Application.Run(form);
            return loaded && !docData.SerializationResult.Failed ? 0 : 1;
        }

        /// <summary>
        /// What the IDE's error list would show: the load's or save's messages and the last
        /// validation's.
        /// </summary>
        private static void Print(InputMappingDSLDocData docData)
        {
            foreach (SerializationMessage message in docData.SerializationResult)
            {
                Console.WriteLine(message);
            }
            foreach (ValidationMessage message in docData.ValidationController.ValidationMessages)
            {
                Console.WriteLine(message);
            }
        }

        private static int RunTemplate(string templateFile)
        {
            return TemplateHost.Run(templateFile, InputMappingDSLDirectiveProcessor.InputMappingDSLDirectiveProcessorName, typeof(InputMappingDSLDirectiveProcessor));
        }
    }
}
