/*
 * Runs the feature model designer from the command line, outside the IDE. Run checks the
 * arguments, builds the host services and passes the file to CreateEditor. CreateEditor loads the
 * model and its diagram into a new Store, applies at most one toolbox action through DoAction, and
 * builds a plain form. The form's buttons reach the designer's type editors through EditProperty
 * and PropertyGridContext, and a shape's double-click handler through OnDoubleClick; ShapeItem
 * supplies the text of each list line. Each file the DTE opens gets its own CreateEditor call,
 * store and window, and each such window saves its model and diagram when it closes.
 */
using System;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using JALMERA.FeatureModelDSL;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using static DslHost.Program;

namespace DslHost
{
    /// <summary>
    /// Visual Studio's part for the feature model designer: opens a .fm file with its .diagram,
    /// prints the messages, the model and the diagram's shapes, and saves both files on close.
    /// In the window, the property grid's part (the file type editor of a feature shape's
    /// DefinitionFeatureModelFile or of the diagram's ParentFeatureModelFile) and the
    /// double-click on a shape are one button each; a .fm file the DTE opens gets its own window.
    /// </summary>
    internal static class FeatureModelHost
    {
        /// <summary>
        /// Returns 2 when no model file is given, 1 when the load fails, and 0 after the main
        /// window has closed; the model path comes from args[1].
        /// </summary>
        internal static int Run(string[] args)
        {
            if (args.Length < 2)
            {
                Console.Error.WriteLine("DslHost featuremodel: give the model file.");
                return 2;
            }
            string fileName = Path.GetFullPath(args[1]);
            // When Option gives null for --project, the model file's folder is used as the
            // project, e.g. models/a.fm gives models.
            string project = Option(args, "--project", 0) ?? Path.GetDirectoryName(fileName);

            // Declared before it is assigned because the lambda below refers to it; the lambda
            // captures the variable rather than its value, so it sees the HostServices once
            // assigned.
            HostServices services = null;
            services = new HostServices(DteStandIn.StandInDte.Create(project, path =>
            {
                Console.WriteLine("DTE opened " + path);
                // Files opened this way get no extra arguments, so no toolbox action runs for
                // them, and a failed load only prints its messages and shows no window.
                Form other = CreateEditor(path, services, new string[0]);
                if (other != null)
                {
                    other.Show();
                }
            }));
            // Set before the first editor is built, so code that asks the shell's global provider
            // for services gets these.
            Microsoft.VisualStudio.Shell.ServiceProvider.GlobalProvider = services;

            Form form = CreateEditor(fileName, services, args);
            if (form == null)
            {
                return 1;
            }
            // Blocks until this form closes; its FormClosing handler saves the files before Run
            // returns 0.
            Application.Run(form);
            return 0;
        }

        /// <summary>
        /// Loads the model and its diagram into a new store (null when the load fails) and gives
        /// the window that edits them; closing it saves both files. The toolbox actions among the
        /// arguments are done first.
        /// </summary>
        private static Form CreateEditor(string fileName, IServiceProvider services, string[] args)
        {
            // Each editor gets its own Store, holding the design-surface domain model alongside
            // the feature model's, so the diagram and its shapes can be loaded with the model.
            Store store = new Store(services, typeof(CoreDesignSurfaceDomainModel), typeof(FeatureModelDSLDomainModel));
            // Turns on the diagram rules in this store, so later model changes, such as those
            // DoAction makes, are reflected in shapes.
            FeatureModelDSLDomainModel.EnableDiagramRules(store);
            // The diagram file is the model's path with .diagram appended, e.g. a.fm gives
            // a.fm.diagram.
            string diagramFileName = fileName + ".diagram";
            SerializationResult result = new SerializationResult();
            FeatureModel model;
            using (Transaction transaction = store.TransactionManager.BeginTransaction("Load", true))
            {
                model = FeatureModelDSLSerializationHelper.Instance.LoadModelAndDiagram(result, store, fileName, diagramFileName, null, null, null);
                // The transaction is committed only when the load did not fail; otherwise
                // disposing it uncommitted rolls back whatever was read.
                if (!result.Failed)
                {
                    transaction.Commit();
                }
            }
            Console.WriteLine("Opened " + fileName);
            // The messages are printed before the failure check, so the reason for a failed load
            // is still shown.
            Print(result);
            if (result.Failed)
            {
                return null;
            }
            // Once the diagram file has loaded, the model's first presentation element is taken as
            // its diagram.
            FeatureModelDSLDiagram diagram = (FeatureModelDSLDiagram)PresentationViewsSubject.GetPresentation(model)[0];
            // Runs before the view and the list are built, so an added element and its shape
            // appear in the first listing and printout.
            DoAction(args, model, diagram, services);
            DiagramView view = new DiagramView(diagram);

            Form form = new Form();
            form.Text = Path.GetFileName(fileName) + " - Feature Model";
            form.ClientSize = new Size(560, 360);
            ListBox shapes = new ListBox();
            shapes.SetBounds(8, 8, 544, 310);
            Button definitionFile = new Button();
            definitionFile.Text = "Definition file...";
            definitionFile.SetBounds(8, 326, 130, 26);
            Button parentFile = new Button();
            parentFile.Text = "Parent file...";
            parentFile.SetBounds(146, 326, 130, 26);
            Button doubleClick = new Button();
            doubleClick.Text = "Double-click shape";
            doubleClick.SetBounds(284, 326, 130, 26);
            form.Controls.AddRange(new Control[] { shapes, definitionFile, parentFile, doubleClick });

            // Rebuilds the list with the diagram line first, then its nested child shapes, and
            // keeps the selection by index, clamped to the new range. With nothing selected (-1)
            // it picks 0; index 5 in a list that is now four long becomes 3. Because the diagram
            // line is always present, a line is always selected.
            Action refresh = delegate
            {
                int selected = shapes.SelectedIndex;
                shapes.Items.Clear();
                shapes.Items.Add(new ShapeItem(diagram));
                foreach (ShapeElement shape in diagram.NestedChildShapes)
                {
                    shapes.Items.Add(new ShapeItem(shape));
                }
                shapes.SelectedIndex = Math.Max(0, Math.Min(selected, shapes.Items.Count - 1));
            };
            refresh();
            PrintModel(model, diagram);

            definitionFile.Click += delegate
            {
                // The cast holds because refresh always leaves a line selected; for any line whose
                // shape is not a FeatureShape, such as the diagram line, the button does nothing.
                FeatureShape shape = ((ShapeItem)shapes.SelectedItem).Shape as FeatureShape;
                if (shape != null)
                {
                    EditProperty(form, shape, shape.ModelElement, "DefinitionFeatureModelFile");
                    // Refreshed afterwards, since the edit can change what the shape's decorators
                    // show.
                    refresh();
                }
            };
            parentFile.Click += delegate
            {
                // Here the diagram is the selected element given to the editor, and the model owns
                // the property.
                EditProperty(form, diagram, model, "ParentFeatureModelFile");
            };
            doubleClick.Click += delegate
            {
                ShapeElement shape = ((ShapeItem)shapes.SelectedItem).Shape;
                Console.WriteLine("Double-click on " + shapes.SelectedItem);
                // Calls the shape's double-click handler directly, with the view's client view and
                // point (0,0), without any hit-testing.
                shape.OnDoubleClick(new DiagramPointEventArgs(view.DiagramClientView, new PointD(0, 0)));
            };
            form.FormClosing += delegate
            {
                // Saves on every close, whether or not anything changed, writing the model and the
                // diagram together; the outcome is printed and the close is never cancelled.
                SerializationResult saveResult = new SerializationResult();
                FeatureModelDSLSerializationHelper.Instance.SaveModelAndDiagram(saveResult, model, fileName, diagram, diagramFileName);
                Print(saveResult);
                Console.WriteLine(saveResult.Failed ? "Not saved." : "Saved " + fileName + " and " + diagramFileName);
            };
            return form;
        }

        /// <summary>
        /// The toolbox's part: --add-feature Name Parent and --add-alternative Parent drop the
        /// Feature or Alternative tool on the diagram and draw a Connect connector from the parent
        /// to it; --constrain Source Target draws with the Constraint tool.
        /// </summary>
        private static void DoAction(string[] args, FeatureModel model, FeatureModelDSLDiagram diagram, IServiceProvider services)
        {
            bool connected;
            // Each branch tests the option's last expected value: index 1 for the two-value
            // options and index 0 for --add-alternative. Only the first option that matches is
            // carried out.
            if (Option(args, "--add-feature", 1) != null)
            {
                string name = Option(args, "--add-feature", 0);
                // The drop callback names the new feature; the element it returns is then linked
                // by the Connect tool from the parent, which is found by name.
                ModelElement added = Toolbox.Drop(model, Tool(services, "Feature"), e => ((Feature)e).Name = name);
                connected = Toolbox.Draw(diagram, Tool(services, "Connect"), FindFeature(model, Option(args, "--add-feature", 1)), added);
            }
            else if (Option(args, "--add-alternative", 0) != null)
            {
                ModelElement added = Toolbox.Drop(model, Tool(services, "Alternative"), e => { });
                connected = Toolbox.Draw(diagram, Tool(services, "Connect"), FindFeature(model, Option(args, "--add-alternative", 0)), added);
            }
            else if (Option(args, "--constrain", 1) != null)
            {
                connected = Toolbox.Draw(diagram, Tool(services, "Constraint"), FindFeature(model, Option(args, "--constrain", 0)), FindFeature(model, Option(args, "--constrain", 1)));
            }
            else
            {
                return;
            }
            // Prints whether the connector tool accepted the two elements.
            Console.WriteLine(connected ? "connected" : "refused");
        }

        /// <summary>
        /// A toolbox item as the IDE asks the designer's helper for it: built in a store of its
        /// own, in a transaction that is never committed.
        /// </summary>
        private static ModelingToolboxItem Tool(IServiceProvider services, string name)
        {
            // The separate store holds only the feature model domain model, so building the item
            // leaves the editor's store untouched.
            Store toolboxStore = new Store(services, typeof(FeatureModelDSLDomainModel));
            // Returning inside the using disposes the transaction uncommitted after GetToolboxItem
            // has run; for example, the name Feature asks for
            // JALMERA.FeatureModelDSL.FeatureToolboxItem.
            using (toolboxStore.TransactionManager.BeginTransaction("CreateToolboxItems"))
            {
                return new FeatureModelDSLToolboxHelper(services).GetToolboxItem("JALMERA.FeatureModelDSL." + name + "ToolboxItem", toolboxStore);
            }
        }

        private static Feature FindFeature(FeatureModel model, string name)
        {
            // Matches the Name exactly and case-sensitively, takes the first matching feature in
            // element order, and skips alternatives.
            Feature feature = model.FeatureModelElements.OfType<Feature>().FirstOrDefault(f => f.Name == name);
            if (feature == null) throw new ArgumentException("No feature named " + name);
            return feature;
        }

        /// <summary>
        /// What the property grid does for a property with a UITypeEditor: the editor named by the
        /// property's [Editor] is given the selected shape as context.Instance and an editor
        /// service that shows its dialog.
        /// </summary>
        private static void EditProperty(IWin32Window owner, ShapeElement selected, ModelElement element, string propertyName)
        {
            // The property is looked up on the model element by name through TypeDescriptor, so
            // any type descriptor provider registered for the element, and its [Editor] attribute,
            // apply.
            PropertyDescriptor property = TypeDescriptor.GetProperties(element)[propertyName];
            UITypeEditor editor = (UITypeEditor)property.GetEditor(typeof(UITypeEditor));
            PropertyGridContext context = new PropertyGridContext(owner, selected, property);
            // The context is passed both as the type descriptor context and as the service
            // provider. The value EditValue returns is not written back, so the next line reads
            // the property again from the element.
            editor.EditValue(context, context, property.GetValue(element));
            Console.WriteLine("{0} = {1}", propertyName, property.GetValue(element));
        }

        private static void PrintModel(FeatureModel model, FeatureModelDSLDiagram diagram)
        {
            // Prints, for example, Model Car (parent base.fm) when ParentFeatureModelFile is set,
            // and just Model Car otherwise.
            Console.WriteLine("Model " + model.Name + (string.IsNullOrEmpty(model.ParentFeatureModelFile) ? "" : " (parent " + model.ParentFeatureModelFile + ")"));
            foreach (FeatureModelElement element in model.FeatureModelElements)
            {
                Feature feature = element as Feature;
                Alternative alternative = element as Alternative;
                // Any element that is not a Feature is treated as an Alternative and described by
                // its interval text.
                string text = feature != null
                    ? "  feature " + feature.Name + " " + feature.Occurence + (feature.IsReference ? " reference to " + feature.DefinitionFeatureModelFile : "")
                    : "  alternative " + alternative.MinMaxIntervalText;
                foreach (FeatureModelElement child in FeatureModelElementReferencesSubFeatureModelElements.GetSubFeatureModelElements(element))
                {
                    // The first child adds " -> " and each later one adds ", ", giving e.g. "...
                    // -> Engine, Wheels".
                    text += (text.Contains(" -> ") ? ", " : " -> ") + Name(child);
                }
                Console.WriteLine(text);
                if (feature != null)
                {
                    foreach (Constrains constraint in Constrains.GetLinksToConstrainedFeatures(feature))
                    {
                        // Each constraint link from the feature is printed indented below it, with
                        // its Constraint value and the target's name.
                        Console.WriteLine("    " + constraint.Constraint + " " + constraint.TargetFeature.Name);
                    }
                }
            }
            Console.WriteLine("Diagram shapes:");
            foreach (ShapeElement shape in diagram.NestedChildShapes)
            {
                Console.WriteLine("  " + new ShapeItem(shape));
            }
        }

        private static string Name(FeatureModelElement element)
        {
            Feature feature = element as Feature;
            // Uses the same naming as the model listing: a feature by its name, anything else as
            // an alternative with its interval text.
            return feature != null ? feature.Name : "alternative " + ((Alternative)element).MinMaxIntervalText;
        }

        private static void Print(SerializationResult result)
        {
            foreach (SerializationMessage message in result)
            {
                // Each message is printed as location(line,column): kind: text.
                Console.WriteLine("{0}({1},{2}): {3}: {4}", message.Location, message.Line, message.Column, message.Kind, message.Message);
            }
        }

        /// <summary>
        /// A line of the window's list: a shape with what its decorators show.
        /// </summary>
        private sealed class ShapeItem
        {
            internal readonly ShapeElement Shape;

            internal ShapeItem(ShapeElement shape)
            {
                this.Shape = shape;
            }

            public override string ToString()
            {
                // The diagram line names the model, since the diagram's element is the
                // FeatureModel.
                if (Shape is Diagram)
                {
                    return "diagram of " + ((FeatureModel)Shape.ModelElement).Name;
                }
                string text = Shape.GetType().Name;
                // Text fields add their display text in quotes; any other field adds its name in
                // brackets, but only when it is visible for this shape.
                foreach (Decorator decorator in Shape.Decorators)
                {
                    TextField textField = decorator.Field as TextField;
                    if (textField != null)
                    {
                        text += " \"" + textField.GetDisplayText(Shape) + "\"";
                    }
                    else if (decorator.Field.GetVisible(Shape))
                    {
                        text += " [" + decorator.Field.Name + "]";
                    }
                }
                LinkShape link = Shape as LinkShape;
                if (link != null)
                {
                    // Link lines end with the names of the elements at both ends, e.g. "from Car
                    // to Engine".
                    text += " from " + Name((FeatureModelElement)link.FromShape.ModelElement) + " to " + Name((FeatureModelElement)link.ToShape.ModelElement);
                }
                return text;
            }
        }

        /// <summary>
        /// The property grid's context for a type editor: the selected shape, the property, and
        /// the editor service that shows the editor's dialog.
        /// </summary>
        private sealed class PropertyGridContext : ITypeDescriptorContext, IWindowsFormsEditorService
        {
            private readonly IWin32Window owner;
            private readonly object instance;
            private readonly PropertyDescriptor property;

            internal PropertyGridContext(IWin32Window owner, object instance, PropertyDescriptor property)
            {
                this.owner = owner;
                this.instance = instance;
                this.property = property;
            }

            /// <summary>
            /// There is no container and no change notification: OnComponentChanging returns true
            /// so an editor may always go ahead, and OnComponentChanged does nothing.
            /// </summary>
            public IContainer Container { get { return null; } }
            public object Instance { get { return instance; } }
            public PropertyDescriptor PropertyDescriptor { get { return property; } }
            public void OnComponentChanged() { }
            public bool OnComponentChanging() { return true; }

            public object GetService(Type serviceType)
            {
                // The only service offered is the editor service, which is this object itself; an
                // editor asking for any other service gets null.
                return serviceType == typeof(IWindowsFormsEditorService) ? this : null;
            }

            public DialogResult ShowDialog(Form dialog)
            {
                // Dialogs are shown modally, owned by the editor window passed in.
                return dialog.ShowDialog(owner);
            }

            /// <summary>
            /// Drop-down requests do nothing, so an editor that uses a drop-down instead of a
            /// dialog shows nothing here.
            /// </summary>
            public void DropDownControl(Control control) { }
            public void CloseDropDown() { }
        }
    }
}
