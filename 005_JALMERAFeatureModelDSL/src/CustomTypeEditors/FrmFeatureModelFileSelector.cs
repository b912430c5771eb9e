using System;
using System.Drawing;
using System.Windows.Forms;
using EnvDTE;
using Microsoft.VisualStudio.Modeling;

namespace JALMERA.FeatureModelDSL.CustomTypeEditors
{
    /// <summary>
    /// Lets the user pick one of the feature model (.fm) files of the active project.
    /// </summary>
    public class FrmFeatureModelFileSelector : Form
    {
        private readonly ListBox lstFiles = new ListBox();
        private readonly Button btnOk = new Button();
        private readonly Button btnCancel = new Button();

        /// <summary>
        /// Lists the .fm files of the active project, reached through the store's DTE service.
        /// </summary>
        public FrmFeatureModelFileSelector(Store store)
        {
            this.Text = "Select a feature model file";
            this.ClientSize = new Size(360, 240);
            this.FormBorderStyle = FormBorderStyle.FixedDialog;
            this.StartPosition = FormStartPosition.CenterParent;
            this.MinimizeBox = false;
            this.MaximizeBox = false;

            this.lstFiles.SetBounds(12, 12, 336, 180);
            this.lstFiles.SelectedIndexChanged += (sender, e) => this.btnOk.Enabled = this.lstFiles.SelectedItem != null;
            this.lstFiles.DoubleClick += (sender, e) => { if (this.lstFiles.SelectedItem != null) this.btnOk.PerformClick(); };

            this.btnOk.Text = "OK";
            this.btnOk.SetBounds(192, 204, 75, 24);
            this.btnOk.DialogResult = DialogResult.OK;
            this.btnOk.Enabled = false;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.SetBounds(273, 204, 75, 24);
            this.btnCancel.DialogResult = DialogResult.Cancel;
            this.AcceptButton = this.btnOk;
            this.CancelButton = this.btnCancel;
            this.Controls.AddRange(new Control[] { this.lstFiles, this.btnOk, this.btnCancel });

            DTE dte = store.GetService(typeof(DTE)) as DTE;
            Array projects = (dte == null) ? null : (Array)dte.ActiveSolutionProjects;
            if (projects != null && projects.Length > 0)
            {
                foreach (ProjectItem item in ((Project)projects.GetValue(0)).ProjectItems)
                {
                    if (item.Name.EndsWith(".fm", StringComparison.OrdinalIgnoreCase))
                    {
                        this.lstFiles.Items.Add(item.Name);
                    }
                }
            }
        }

        /// <summary>
        /// The chosen file's name, as the solution knows it (DTEHelper finds its path by it).
        /// </summary>
        public string SelectedFeatureModelFile
        {
            get { return this.lstFiles.SelectedItem as string; }
        }
    }
}
