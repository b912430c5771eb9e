/*
 * Provides a property-grid editor that opens a modal file-selector form for a feature shape or
 * diagram and, when the user confirms, writes the chosen feature model file into the underlying
 * domain element. GetEditStyle makes the grid offer the modal dialog button whenever a context
 * exists, and EditValue does the work inside a store transaction.
 */
using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using System.ComponentModel.Design;
using System.ComponentModel;
using Microsoft.VisualStudio.Modeling;

namespace JALMERA.FeatureModelDSL.CustomTypeEditors
{
    /// <summary>
    /// Type editor for the external feature file URI selection.
    /// </summary>
    public class FeatureModelFileTypeEditor : UITypeEditor
    {
        #region Attributes

        /// <summary>
        /// Cached in a field, but fetched again from the provider on every EditValue call.
        /// </summary>
        private IWindowsFormsEditorService edSvc = null;

        #endregion

        #region Methods

        public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            if (context != null)
            {
                return UITypeEditorEditStyle.Modal;
            }
            return base.GetEditStyle(context);
        }

        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {            
            if (context == null || provider == null || context.Instance == null)
            {
                return base.EditValue(context, provider, value);
            }

            // Only modeling elements carry a Store, which is needed both for the selector form and
            // for the transaction, so anything else falls back to the base editor.
            ModelElement element = context.Instance as ModelElement;
            if (element == null)
            {
                return base.EditValue(context, provider, value);
            }

            // Access Windows Forms-based UI Service
            edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

            if (edSvc != null)
            {
               FrmFeatureModelFileSelector frmFileSelector = new FrmFeatureModelFileSelector(element.Store);
 
               if (edSvc.ShowDialog(frmFileSelector) == DialogResult.OK)
               {
                   // Store changes must happen inside a transaction. If the element is neither a
                   // shape nor a diagram, an empty transaction is still committed.
                   using (Transaction t = element.Store.TransactionManager.BeginTransaction("UpdatingFeatureModelFileValue"))
                   {
                       // A shape writes DefinitionFeatureModelFile on its Feature, while the
                       // diagram writes ParentFeatureModelFile on its FeatureModel.
                       if (element is FeatureShape)
                       {
                           FeatureShape shape = element as FeatureShape;

                           (shape.ModelElement as Feature).DefinitionFeatureModelFile = frmFileSelector.SelectedFeatureModelFile;
                       }
                       else if (element is FeatureModelDSLDiagram)
                       {
                           FeatureModelDSLDiagram diagram = element as FeatureModelDSLDiagram;

                           (diagram.ModelElement as FeatureModel).ParentFeatureModelFile = frmFileSelector.SelectedFeatureModelFile;
                       }

                       t.Commit();
                   }
               }
            }

            // The result comes from the base editor, not from the selected file, so the new file
            // reaches the model only through the committed transaction.
            return base.EditValue(context, provider, value);
        }

        #endregion
    }
}
