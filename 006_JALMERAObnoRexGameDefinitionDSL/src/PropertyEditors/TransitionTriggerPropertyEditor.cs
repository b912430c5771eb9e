/*
 * Shows a modal form for choosing a transition trigger and writes the choice onto every selected
 * transition. GetEditStyle asks for a modal editor when there is an instance to edit, and the
 * property grid then calls EditValue. EditValue opens the form through the editor service and, on
 * OK, collects the transitions behind the selected shapes. It passes each transition, with the
 * form, to UpdateTransitionTrigger, which swaps the trigger inside a store transaction.
 */
using Microsoft.VisualStudio.Modeling.Diagrams;
using System;
using System.Collections.Generic;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Windows.Forms.Design;

namespace JALMERA.ObnoRex.GameDefinitionDSL.PropertyEditors
{
    public class TransitionTriggerPropertyEditor : UITypeEditor
    {
        //Declare this here for use in all methods
        private IWindowsFormsEditorService edSvc = null;

        //implement the EditValue override method
        public override object EditValue(System.ComponentModel.ITypeDescriptorContext context, IServiceProvider provider, object value)
        {
            // The returned value is an empty string in every case, because the triggers are
            // written straight onto the model elements.
            string returnValue = String.Empty;
            if ((context != null) && (context.Instance != null) && (provider != null))
            {
                // The service is looked up again on every call, and the field holds the one from
                // the latest edit.
                edSvc = (IWindowsFormsEditorService)provider.GetService(typeof(IWindowsFormsEditorService));

                if (edSvc != null)
                {
                    FrmTransitionTriggerPropertyEditor frm = new FrmTransitionTriggerPropertyEditor();

                    List<Transition> selectedTransitions = new List<Transition>();

                    // Show the Dialog. If the user clicked OK then set the trigger.
                    if (edSvc.ShowDialog(frm) == DialogResult.OK)
                    {

                        // Get the instance to which the property that uses this editor belongs.
                        if (context.Instance is PresentationElement)
                        {
                            // With a single selected shape, Instance is that shape, and its model
                            // element is taken as the transition.
                            PresentationElement presentation = (context.Instance as PresentationElement);
                            selectedTransitions.Add(presentation.ModelElement as Transition);
                        }
                        else if (context.Instance is object[])
                        {
                            // With several shapes selected, Instance is an object array, and any
                            // entry that is not a PresentationElement is skipped.
                            foreach (object o in (context.Instance as Object[]))
                            {
                                if (o is PresentationElement)
                                {
                                    PresentationElement presentation = (o as PresentationElement);
                                    selectedTransitions.Add(presentation.ModelElement as Transition);
                                }
                            }
                        }

                        foreach (Transition transition in selectedTransitions)
                        {
                            //Make sure Set the property Transition Trigger
                            UpdateTransitionTrigger(transition, frm);
                        }
                    }
                }
            }
            return returnValue;
        }

        private void UpdateTransitionTrigger(Transition transition, FrmTransitionTriggerPropertyEditor frm)
        {
            // Each transition gets its own transaction, so each one commits on its own. If an
            // exception leaves the block before Commit, disposing the transaction undoes that
            // transition's changes.
            using (Microsoft.VisualStudio.Modeling.Transaction tr = transition.Store.TransactionManager.BeginTransaction("SetScreenTransitionValue"))
            {
                if (transition.TransitionTrigger != null)
                {
                    // The existing trigger link is deleted first, so the transition never holds
                    // both the old trigger and the new one.
                    TransitionHasTransitionTrigger.GetLink(transition, transition.TransitionTrigger).Delete();
                }

                // The form's flags are tested in order and the first true one wins. If none is
                // true, the old trigger is still removed and the transaction commits with no
                // trigger set.
                if (frm.IsXbox360ButtonEvent)
                {
                    ButtonPressedTrigger bpt = new ButtonPressedTrigger(transition.Store);
                    bpt.Button = frm.Button;
                    bpt.Player = frm.Player;
                    transition.TransitionTrigger = bpt;
                    // TriggerTypeString records the runtime class name, for example
                    // "ButtonPressedTrigger".
                    transition.TriggerTypeString = bpt.GetType().Name;

                }
                else if (frm.IsTimeBasedEvent)
                {
                    TimerTrigger tt = new TimerTrigger(transition.Store);
                    tt.Delay = frm.TimeDelay;
                    transition.TransitionTrigger = tt;
                    transition.TriggerTypeString = tt.GetType().Name;

                }
                else if (frm.IsCustomMethodEvent)
                {
                    CustomMethodTrigger ct = new CustomMethodTrigger(transition.Store);
                    ct.MethodName = frm.CustomMethodName;
                    transition.TransitionTrigger = ct;
                    transition.TriggerTypeString = ct.GetType().Name;

                }

                tr.Commit();
            }
        }


        public override UITypeEditorEditStyle GetEditStyle(System.ComponentModel.ITypeDescriptorContext context)
        {
            // A modal dialog is offered only when there is an instance to edit; otherwise the base
            // editor decides the style.
            if ((context != null) && (context.Instance != null))
            {
                return UITypeEditorEditStyle.Modal;
            }

            return base.GetEditStyle(context);
        }
    }
}
