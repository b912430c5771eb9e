/*
 * Runs the game definition designer from the command line. It loads a .gamedef model and its
 * .diagram into a modeling Store, prints load messages, validation results and a text view of the
 * diagram's shapes, performs at most one requested action, and saves both files. The actions use
 * the designer's own toolbox items (through Toolbox) and its UITypeEditors, which get a minimal
 * property grid from EditorContext. With --template, it only runs a text template and never opens
 * a model.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using JALMERA.ObnoRex.GameDefinitionDSL;
using JALMERA.ObnoRex.GameDefinitionDSL.PropertyEditors;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Validation;
using Screen = JALMERA.ObnoRex.GameDefinitionDSL.Screen;
using static DslHost.Program;

namespace DslHost
{
    /// <summary>
    /// Visual Studio's part for the game definition designer: opens a game definition with its
    /// diagram and prints its validation messages, lets the user work on it as the IDE would
    /// (toolbox, property editors), and saves it; or runs a text template with the designer's
    /// directive processor.
    /// </summary>
    internal static class GameDefinitionHost
    {
        /// <summary>
        /// Printed to standard error when no model file follows the designer name, including when
        /// the second argument is already an option.
        /// </summary>
        private const string Usage =
            "  DslHost gamedefinition <file.gamedef> [--project <folder>] [--save <file.gamedef>] [<action>]\n" +
            "      open the game definition and its diagram (<file>.diagram), print validation messages and\n" +
            "      the diagram's shapes, do the action, save (to --save, else in place). Actions:\n" +
            "        --add <NewScreen> <FromScreen>      drop the toolbox's Screen on the diagram and draw a\n" +
            "                                            transition to it with the Transition tool\n" +
            "        --inherit <Screen> <BaseScreen>     draw with the Inheritance tool\n" +
            "        --edit-trigger <Source> <Target>    the transition's Trigger editor (dialog)\n" +
            "        --edit-texture <Screen>             the screen's BackgroundAssetName editor (drop-down)\n" +
            "        --edit-music <Screen>               the screen's MusicAssetName editor (drop-down)\n" +
            "  DslHost gamedefinition --template <file.tt>   run a text template, print its output";

        /// <summary>
        /// Returns 0 on success, 1 when loading or saving fails, and 2 on a usage error. Option
        /// searches the whole argument list, so --template wins wherever it appears, even when a
        /// model file is also given.
        /// </summary>
        internal static int Run(string[] args)
        {
            string template = Option(args, "--template", 0);
            if (template != null)
            {
                return RunTemplate(template);
            }
            // For example, "gamedefinition --project x" has no file, because args[1] is
            // "--project".
            if (args.Length < 2 || args[1].StartsWith("--"))
            {
                Console.Error.WriteLine(Usage);
                return 2;
            }
            string fileName = args[1];
            string project = Option(args, "--project", 0);
            // Without --save the model is overwritten in place. The diagram path is always the
            // model path plus ".diagram", so "a.gamedef" pairs with "a.gamedef.diagram".
            string saveAs = Option(args, "--save", 0) ?? fileName;

            // With --project, the Store's service provider hands out a DTE built from that
            // project; otherwise it answers null for the DTE. Disposing the store at the end
            // releases every element.
            using (Store store = new Store(new HostServices(project == null ? null : DteStandIn.StandInDte.Create(project))))
            {
                // Both domain models must be registered before loading; the core design surface
                // model supplies the diagram and shape types the diagram file refers to.
                store.LoadDomainModels(typeof(CoreDesignSurfaceDomainModel), typeof(GameDefinitionDSLDomainModel));
                SerializationResult result = new SerializationResult();
                Game game;
                // Opened as a serializing transaction. If it is disposed without Commit (null game
                // or failed result), the load is rolled back.
                using (Transaction t = store.TransactionManager.BeginTransaction("Load", true))
                {
                    game = GameDefinitionDSLSerializationHelper.Instance.LoadModelAndDiagram(result, store, fileName, fileName + ".diagram", null, null);
                    if (game != null && !result.Failed) t.Commit();
                }
                // Messages are printed even when loading failed, so the reason appears before "Not
                // loaded.".
                Print(result);
                if (game == null || result.Failed)
                {
                    Console.WriteLine("Not loaded.");
                    return 1;
                }
                // As the document does once loaded: the diagram follows the model from now on.
                GameDefinitionDSLDomainModel.EnableDiagramRules(store);
                // First() throws if the store holds no diagram after loading.
                GameDefinitionDSLDiagram diagram = store.ElementDirectory.FindElements<GameDefinitionDSLDiagram>().First();
                Console.WriteLine("Loaded {0}: {1} screens.", fileName, game.Screens.Count);
                Validate(store);
                PrintDiagram(diagram);

                DoAction(args, game, diagram);

                result = new SerializationResult();
                // One call writes both the model and its diagram; the diagram path again adds
                // ".diagram" to the target.
                GameDefinitionDSLSerializationHelper.Instance.SaveModelAndDiagram(result, game, saveAs, diagram, saveAs + ".diagram");
                Print(result);
                if (result.Failed)
                {
                    Console.WriteLine("Not saved.");
                    return 1;
                }
                Console.WriteLine("Saved {0} and {0}.diagram", saveAs);
                // The round-trip check compares only the model XML text with the source file,
                // never the diagram files, and runs only when saving elsewhere.
                if (saveAs != fileName)
                {
                    Console.WriteLine("Saved model XML equals {0}: {1}", fileName, File.ReadAllText(saveAs) == File.ReadAllText(fileName));
                }
            }
            return 0;
        }

        private static void Print(SerializationResult result)
        {
            foreach (SerializationMessage message in result)
            {
                // Each message is printed in a compiler-like form, for example "a.gamedef(3,5):
                // Error: ...".
                Console.WriteLine("{0}({1},{2}): {3}: {4}", message.Location, message.Line, message.Column, message.Kind, message.Message);
            }
        }

        /// <summary>
        /// Validates as the IDE's Validate All does and prints the messages as its error list would.
        /// </summary>
        private static void Validate(Store store)
        {
            ValidationController controller = new ValidationController();
            // The Open, Save and Menu categories are combined, so one pass reports all three kinds
            // of rules; Custom rules are not run.
            controller.Validate(store.DefaultPartition, ValidationCategories.Open | ValidationCategories.Save | ValidationCategories.Menu);
            foreach (ValidationMessage message in controller.ValidationMessages)
            {
                // Each message lists its referenced elements as Describe renders them, joined with
                // commas.
                Console.WriteLine("Validation {0} {1}: {2} [{3}]", message.Type, message.Code, message.Description,
                    string.Join(", ", message.ReferencedModelElements.Select(Describe)));
            }
            Console.WriteLine("Validation: {0} message(s).", controller.ValidationMessages.Count);
        }

        /// <summary>
        /// Gives a screen's name, "Source-&gt;Target" for a transition, and the type name for any
        /// other element.
        /// </summary>
        private static string Describe(ModelElement element)
        {
            Screen screen = element as Screen;
            if (screen != null) return screen.Name;
            Transition transition = element as Transition;
            if (transition != null) return transition.SourceScreen.Name + "->" + transition.TargetScreen.Name;
            return element.GetType().Name;
        }

        /// <summary>
        /// The diagram as text: each shape, what it shows (the decorators that are visible, with
        /// their text) and, for connectors, the shapes they join.
        /// </summary>
        private static void PrintDiagram(GameDefinitionDSLDiagram diagram)
        {
            Console.WriteLine("Diagram ({0} shapes):", diagram.NestedChildShapes.Count);
            foreach (ShapeElement shape in diagram.NestedChildShapes)
            {
                List<string> shown = new List<string>();
                foreach (Decorator decorator in shape.Decorators)
                {
                    // Hidden decorators are skipped. Text fields are shown quoted with their
                    // current text, and any other field only by its field name.
                    if (!decorator.Field.GetVisible(shape)) continue;
                    TextField text = decorator.Field as TextField;
                    shown.Add(text != null ? "\"" + text.GetDisplayText(shape) + "\"" : decorator.Field.Name);
                }
                BinaryLinkShape connector = shape as BinaryLinkShape;
                // For connectors, the ends are described from the model elements of the shapes
                // they join, for example " Title -> Menu".
                string ends = connector == null ? string.Empty : string.Format(" {0} -> {1}", Describe(connector.FromShape.ModelElement), Describe(connector.ToShape.ModelElement));
                Console.WriteLine("  {0}{1}: {2}", shape.GetType().Name, ends, string.Join(" ", shown));
            }
        }

        /// <summary>
        /// Handles only one action; the options are checked in this order and the first one present
        /// wins. Option(..., 1) is non-null only when both arguments follow the option.
        /// </summary>
        private static void DoAction(string[] args, Game game, GameDefinitionDSLDiagram diagram)
        {
            if (Option(args, "--add", 1) != null)
            {
                AddScreen(game, diagram, Option(args, "--add", 0), Option(args, "--add", 1));
                // Returns here because AddScreen already validates and prints the diagram.
                return;
            }
            if (Option(args, "--inherit", 1) != null)
            {
                Inherit(game, diagram, Option(args, "--inherit", 0), Option(args, "--inherit", 1));
            }
            else if (Option(args, "--edit-trigger", 1) != null)
            {
                // No setter is passed for the trigger, so EditProperty stores nothing itself; the
                // line printed afterwards shows whatever Trigger and TriggerInfo hold once the
                // editor returns.
                Transition transition = Transition.GetLink(FindScreen(game, Option(args, "--edit-trigger", 0)), FindScreen(game, Option(args, "--edit-trigger", 1)));
                EditProperty(transition, "Trigger", new TransitionTriggerPropertyEditor(), null, delegate { return transition.Trigger; });
                Console.WriteLine("Transition {0}: Trigger = {1}, TriggerInfo = {2}", Describe(transition), transition.Trigger, transition.TriggerInfo);
            }
            else if (Option(args, "--edit-texture", 0) != null)
            {
                Screen screen = FindScreen(game, Option(args, "--edit-texture", 0));
                // The setter casts the editor's result to string. EditProperty calls it inside its
                // own transaction, and only when the value changed.
                EditProperty(screen, "BackgroundAssetName", new TextureAssetNamePropertyEditor(), delegate(object value) { screen.BackgroundAssetName = (string)value; }, delegate { return screen.BackgroundAssetName; });
            }
            else if (Option(args, "--edit-music", 0) != null)
            {
                Screen screen = FindScreen(game, Option(args, "--edit-music", 0));
                EditProperty(screen, "MusicAssetName", new MusicAssetNamePropertyEditor(), delegate(object value) { screen.MusicAssetName = (string)value; }, delegate { return screen.MusicAssetName; });
            }
            else
            {
                // With no action, nothing is validated or printed again before saving.
                return;
            }
            Validate(game.Store);
            PrintDiagram(diagram);
        }

        /// <summary>
        /// Names must match exactly, and the first match is returned. The ArgumentException is not
        /// caught in Run, so an unknown name ends the process before anything is saved.
        /// </summary>
        private static Screen FindScreen(Game game, string name)
        {
            Screen screen = game.Screens.FirstOrDefault(s => s.Name == name);
            if (screen == null) throw new ArgumentException("No screen named " + name);
            return screen;
        }

        /// <summary>
        /// Drops the toolbox's Screen item on the diagram (its prototype merged into the Game),
        /// names the new screen, and draws a transition from another screen to it with the
        /// Transition tool.
        /// </summary>
        private static void AddScreen(Game game, GameDefinitionDSLDiagram diagram, string newName, string fromName)
        {
            Store store = game.Store;
            // Toolbox items are created fresh from the designer's helper. First throws if an
            // expected id is absent.
            IList<ModelingToolboxItem> items = new GameDefinitionDSLToolboxHelper(store).CreateToolboxItems();
            ModelingToolboxItem screenItem = items.First(i => i.Id == "ScreenToolboxItem");
            ModelingToolboxItem transitionItem = items.First(i => i.Id == "TransitionToolboxItem");

            // The new screen is named inside the same transaction that merges the prototype, so it
            // never exists unnamed in a committed state.
            Screen added = (Screen)Toolbox.Drop(game, screenItem, e => ((Screen)e).Name = newName);
            Console.WriteLine("Dropped {0}: screen {1}", screenItem.DisplayName, added.Name);

            // A refused connection is reported as "refused" and does not throw; the screen added
            // above stays in the model either way.
            bool connected = Toolbox.Draw(diagram, transitionItem, FindScreen(game, fromName), added);
            Console.WriteLine("{0} {1} -> {2}: {3}", transitionItem.DisplayName, fromName, newName, connected ? "connected" : "refused");
            Validate(store);
            PrintDiagram(diagram);
        }

        /// <summary>
        /// Draws an inheritance from a screen to its base screen with the Inheritance tool.
        /// </summary>
        private static void Inherit(Game game, GameDefinitionDSLDiagram diagram, string screenName, string baseName)
        {
            // Only the Inheritance tool is looked up. The result is printed, and DoAction then
            // validates and prints the diagram.
            ModelingToolboxItem inheritanceItem = new GameDefinitionDSLToolboxHelper(game.Store).CreateToolboxItems().First(i => i.Id == "InheritanceToolboxItem");
            bool connected = Toolbox.Draw(diagram, inheritanceItem, FindScreen(game, screenName), FindScreen(game, baseName));
            Console.WriteLine("{0} {1} -> {2}: {3}", inheritanceItem.DisplayName, screenName, baseName, connected ? "connected" : "refused");
        }

        /// <summary>
        /// Edits one property of the selected shape or connector as the property grid does: the
        /// grid hands the editor the selection as context.Instance and an editor service that
        /// shows its dialog or drop-down, and stores a changed value in a transaction.
        /// </summary>
        private static void EditProperty(ModelElement element, string propertyName, UITypeEditor editor, Action<object> set, Func<object> get)
        {
            // The first Diagram in the store is used. The selection handed to the editor is the
            // element's shape, not the model element, as in the designer's property grid; ShapeOf
            // throws if the element has no shape.
            Diagram diagram = element.Store.ElementDirectory.FindElements<Diagram>().First();
            ShapeElement selection = Toolbox.ShapeOf(diagram, element);
            EditorContext context = new EditorContext(selection);
            object oldValue = get();
            Console.WriteLine("Editing {0}.{1} ({2} editor) = {3}", Describe(element), propertyName, editor.GetEditStyle(context), oldValue);
            // The same EditorContext is passed both as the descriptor context and as the service
            // provider, so the editor finds the editor service through GetService.
            object newValue = editor.EditValue(context, context, oldValue);
            // When a setter exists but the value is unchanged, no transaction is opened, which
            // keeps the undo history free of empty changes.
            if (set != null && !object.Equals(newValue, oldValue))
            {
                using (Transaction t = element.Store.TransactionManager.BeginTransaction("Set " + propertyName))
                {
                    set(newValue);
                    t.Commit();
                }
            }
            Console.WriteLine("{0}.{1} = {2}", Describe(element), propertyName, get());
        }

        /// <summary>
        /// The property grid's side of a UITypeEditor call.
        /// </summary>
        private sealed class EditorContext : ITypeDescriptorContext, IWindowsFormsEditorService
        {
            /// <summary>
            /// Non-null only while DropDownControl is showing its form, so CloseDropDown can find
            /// the form to close.
            /// </summary>
            private Form dropDown;

            internal EditorContext(object instance)
            {
                Instance = instance;
            }

            public object Instance { get; private set; }
            /// <summary>
            /// There is no container or property descriptor, so editors that need them get null.
            /// OnComponentChanging always allows the change.
            /// </summary>
            public IContainer Container { get { return null; } }
            public PropertyDescriptor PropertyDescriptor { get { return null; } }
            public bool OnComponentChanging() { return true; }
            public void OnComponentChanged() { }

            public object GetService(Type serviceType)
            {
                // The editor service is the only service offered; any other request gets null.
                return serviceType == typeof(IWindowsFormsEditorService) ? this : null;
            }

            public DialogResult ShowDialog(Form dialog)
            {
                // Shown modally with no owner window; the editor reads the DialogResult.
                return dialog.ShowDialog();
            }

            /// <summary>
            /// Shows the control below where the property's row would be, until CloseDropDown.
            /// </summary>
            public void DropDownControl(Control control)
            {
                // The control is shown inside a modal form, so this call blocks until the editor
                // calls CloseDropDown or the user closes the form.
                dropDown = new Form();
                dropDown.FormBorderStyle = FormBorderStyle.FixedSingle;
                dropDown.ControlBox = false;
                dropDown.Text = string.Empty;
                dropDown.StartPosition = FormStartPosition.CenterScreen;
                // A fixed 200 by 120 client area centered on the screen, because there is no grid
                // row to open beneath.
                dropDown.ClientSize = new System.Drawing.Size(200, 120);
                control.Dock = DockStyle.Fill;
                dropDown.Controls.Add(control);
                dropDown.ShowDialog();
                // The control is removed before disposing, because disposing a form also disposes
                // its child controls, and the editor still reads its value afterwards.
                dropDown.Controls.Remove(control);
                dropDown.Dispose();
                dropDown = null;
            }

            public void CloseDropDown()
            {
                // Does nothing when no drop-down is open.
                if (dropDown != null) dropDown.Close();
            }
        }

        private static int RunTemplate(string templateFile)
        {
            // The directive processor is registered under this name, so templates must use it in
            // their directives.
            return TemplateHost.Run(templateFile, "GameDefinitionDSLDirectiveProcessor", typeof(GameDefinitionDSLDirectiveProcessor));
        }
    }
}
