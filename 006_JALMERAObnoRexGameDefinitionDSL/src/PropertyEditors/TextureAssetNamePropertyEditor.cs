/*
 * Property-grid drop-down editor that lists asset names for a Screen's Game and returns the one
 * the user clicks. EditValue fills a sorted ListBox from DteHelper using the folder from
 * GetContentSubDirectory. It then shows the list through the editor service kept in a field, which
 * the click handler uses to close the drop-down.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace JALMERA.ObnoRex.GameDefinitionDSL.PropertyEditors
{
    public class TextureAssetNamePropertyEditor : UITypeEditor
    {
        /// <summary>
        /// Stored so listBox_Click can close the drop-down. It must be set before DropDownControl
        /// runs.
        /// </summary>
        IWindowsFormsEditorService formsEditorService;
        
        public override object EditValue(ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // With any of these null, the Screen cannot be found, so base behaviour applies.
            bool isNullOperation = context == null || provider == null || context.Instance == null;
            if (isNullOperation)
            {
                return base.EditValue(context, provider, value);
            }

            Microsoft.VisualStudio.Modeling.Diagrams.PresentationElement pe =
                context.Instance as Microsoft.VisualStudio.Modeling.Diagrams.PresentationElement;
            // Only a shape whose model element is a Screen is edited here. Any other instance
            // falls back to base.
            var screen = pe != null ? pe.ModelElement as Screen : null;
            if (screen == null)
            {
                return base.EditValue(context, provider, value);
            }

            var listBox = new ListBox();
            // Sorting shows names alphabetically, whatever order the helper returns them in.
            listBox.Sorted = true;
            listBox.Click += new EventHandler(listBox_Click);
            listBox.BorderStyle = BorderStyle.None;

            List<string> assetNames = DteHelper.GetAssetNamesUnderContentSubfolder(GetContentSubDirectory(screen.Game));
            foreach (var assetName in assetNames)
            {
                listBox.Items.Add(assetName);
            }
            
            // Preselects the current value when it appears in the list.
            listBox.SelectedItem = value;
            
            formsEditorService = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));
            // Blocks until the drop-down closes, either on a click or when the user dismisses it.
            formsEditorService.DropDownControl(listBox);

            // Returns null if nothing is selected.
            return listBox.SelectedItem;            
        }

        /// <summary>
        /// Protected virtual, so a subclass can list assets from another content subfolder.
        /// </summary>
        protected virtual string GetContentSubDirectory(Game game)
        {
            return game.TextureContentSubDirectory;
        }

        void listBox_Click(object sender, EventArgs e)
        {
            if (formsEditorService != null)
            {
                formsEditorService.CloseDropDown();
            }
        }

        public override UITypeEditorEditStyle GetEditStyle(ITypeDescriptorContext context)
        {
            // A drop-down only makes sense when there is an instance to edit.
            bool isSupported = context != null && context.Instance != null;
            if (isSupported)
                return UITypeEditorEditStyle.DropDown;
            else
                return base.GetEditStyle(context);
        }
    }
}
