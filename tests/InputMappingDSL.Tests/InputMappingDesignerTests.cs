/*
 * Tests drive a DSL designer end to end: loading and saving model files through the doc data and
 * the serialization helper, validation codes on open and save, merging element prototypes, running
 * a T4 template through Mono's TemplateGenerator with the directive processor, and working the
 * editor's WinForms controls and dialogs. xUnit creates a fresh instance per test, so each test
 * writes its model and template files into its own temporary folder, made in the constructor and
 * removed in Dispose. Editor hosts the doc view's window in a shown form before loading. Dialogs
 * answers the modal forms from a timer tick, because the test thread itself is blocked inside each
 * dialog's ShowDialog call.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Windows.Forms;
using JALMERA.ObnoRex.InputMappingDSL;
using Microsoft.VisualStudio.Modeling;
using Mono.TextTemplating;
using Xunit;
using Keys = Microsoft.Xna.Framework.Input.Keys;

// The editor tests drive WinForms dialogs on the test's thread; one test at a time.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace InputMappingDSL.Tests
{
    /// <summary>
    /// The designer's jobs, joined as examples/DslHost joins them: a DocData over a model file,
    /// its DocView's CtrlInputMapper in a form, and the directive processor in Mono's T4 engine.
    /// </summary>
    public class InputMappingDesignerTests : IDisposable
    {
        /// <summary>
        /// The "N" format gives 32 hex digits with no dashes, so each test instance gets its own
        /// folder and files from different tests never collide.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "InputMappingDSL.Tests." + Guid.NewGuid().ToString("N"));

        public InputMappingDesignerTests()
        {
            // File.WriteAllText does not create directories, so the folder must exist before any
            // WriteFile call.
            Directory.CreateDirectory(folder);
        }

        public void Dispose()
        {
            // The recursive delete removes every model, template and output file the test wrote.
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Overwrites any file of the same name in the folder and returns the full path that Open,
        /// Load and Save take.
        /// </summary>
        private string WriteFile(string name, string text)
        {
            string file = Path.Combine(folder, name);
            File.WriteAllText(file, text);
            return file;
        }

        private string WriteModel(string rootAttributes, params string[] mappings)
        {
            return WriteFile("Model.im", "<?xml version=\"1.0\" encoding=\"utf-8\"?>\n"
                + "<inputMappingCollection xmlns=\"http://schemas.microsoft.com/dsltools/InputMappingDSL\" dslVersion=\"1.0.0.0\" " + rootAttributes + ">\n"
                + "  <inputMappings>\n"
                + string.Concat(mappings.Select(m => "    " + m + "\n"))
                + "  </inputMappings>\n"
                + "</inputMappingCollection>\n");
        }

        private string WriteSample()
        {
            // The directive processor test relies on the Model.im name, the two mappings
            // Back>Escape and A>Space, and the namespace and name DemoGame and Menu.
            return WriteModel("name=\"Menu\" namespace=\"DemoGame\" targetPlayers=\"Player1, Player3\" applyOnlyIfControllerIsDisconnected=\"true\"",
                "<inputMapping sourceButton=\"Back\" targetKey=\"Escape\" />",
                "<inputMapping sourceButton=\"A\" targetKey=\"Space\" />");
        }

        /// <summary>
        /// Passing no services gives the doc data no DTE, so a new collection gets no root
        /// namespace from a project.
        /// </summary>
        private static InputMappingDSLDocData Open(string file, IServiceProvider services = null)
        {
            InputMappingDSLDocData docData = new InputMappingDSLDocData(services);
            docData.Load(file);
            return docData;
        }

        private static InputMappingCollection Root(InputMappingDSLDocData docData)
        {
            return (InputMappingCollection)docData.RootElement;
        }

        private static string Mappings(InputMappingCollection collection)
        {
            // Each mapping is written as Source>Target, joined by spaces in collection order, so
            // assertions check order as well as content; an empty collection gives "".
            return string.Join(" ", collection.InputMappings.Select(m => m.SourceButton + ">" + m.TargetKey));
        }

        [Fact]
        public void Load_ReadsTheFileAndRaisesDocumentLoaded()
        {
            InputMappingDSLDocData docData = new InputMappingDSLDocData(null);
            bool loaded = false;
            // The handler is attached before Load so the event raised during loading is seen.
            docData.DocumentLoaded += delegate { loaded = true; };

            docData.Load(WriteSample());

            InputMappingCollection root = Root(docData);
            Assert.True(loaded);
            Assert.False(docData.SerializationResult.Failed);
            Assert.Equal("Menu", root.Name);
            Assert.Equal("DemoGame", root.Namespace);
            // Players is a flags enum: the attribute text "Player1, Player3" is read as the two
            // flags combined.
            Assert.Equal(Players.Player1 | Players.Player3, root.TargetPlayers);
            Assert.True(root.ApplyOnlyIfControllerIsDisconnected);
            Assert.Equal("Back>Escape A>Space", Mappings(root));
        }

        [Fact]
        public void Load_FileOfFiveBytesOrLess_GivesAFreshRoot()
        {
            // A file holding only two spaces is not parsed as XML; the new root still has the
            // Player1 default and no mappings.
            InputMappingCollection root = Root(Open(WriteFile("Empty.im", "  ")));

            Assert.Equal(Players.Player1, root.TargetPlayers);
            Assert.Empty(root.InputMappings);
        }

        [Fact]
        public void LoadModel_WithoutTransaction_Throws()
        {
            // A store with the domain model but no open transaction; LoadModel must refuse to load
            // into it.
            Store store = new Store(null, typeof(InputMappingDSLDomainModel));

            InvalidOperationException e = Assert.Throws<InvalidOperationException>(() => InputMappingDSLSerializationHelper.Instance.LoadModel(store, WriteSample(), null, null));
            Assert.Equal("A model can only be loaded inside an open transaction.", e.Message);
        }

        [Theory]
        [InlineData("targetPlayers=\"Player9\"", "", "targetPlayers", 2)]
        [InlineData("", "<inputMapping sourceButton=\"Turbo\" targetKey=\"Space\" />", "sourceButton", 4)]
        [InlineData("", "<inputMapping sourceButton=\"A\" targetKey=\"Hyper\" />", "targetKey", 4)]
        public void Load_UnknownAttributeValue_IsAWarningAndKeepsTheDefault(string rootAttributes, string mapping, string attribute, int line)
        {
            InputMappingDSLDocData docData = Open(WriteModel("name=\"Odd\" " + rootAttributes, mapping));

            SerializationMessage message = Assert.Single(docData.SerializationResult);
            Assert.Equal(SerializationMessageKind.Warning, message.Kind);
            Assert.Contains("'" + attribute + "'", message.Message);
            Assert.Equal(line, message.Line);
            Assert.False(docData.SerializationResult.Failed);
            // Only TargetPlayers is checked for its default, here Player1, which is what the first
            // case's bad value falls back to.
            Assert.Equal(Players.Player1, Root(docData).TargetPlayers);
        }

        [Theory]
        [InlineData("<?xml version=\"1.0\"?>\n<inputMappingCollection xmlns=\"http://schemas.microsoft.com/dsltools/InputMappingDSL\" dslVersion=\"1.0.0.0\">\n  <inputMappings>\n", 4, "not closed")]
        [InlineData("<?xml version=\"1.0\"?>\n<inputMappingCollection xmlns=\"http://schemas.microsoft.com/dsltools/InputMappingDSL\" dslVersion=\"2.0.0.0\" />\n", 2, "version 2.0.0.0")]
        public void Load_MalformedFile_FailsWithItsErrorAndDoesNotOpen(string text, int line, string error)
        {
            InputMappingDSLDocData docData = new InputMappingDSLDocData(null);
            bool loaded = false;
            docData.DocumentLoaded += delegate { loaded = true; };

            docData.Load(WriteFile("Bad.im", text));

            SerializationMessage message = Assert.Single(docData.SerializationResult);
            Assert.Equal(SerializationMessageKind.Error, message.Kind);
            Assert.Contains(error, message.Message);
            Assert.Equal(line, message.Line);
            // A failed load leaves no root element and raises no DocumentLoaded event.
            Assert.Null(docData.RootElement);
            Assert.False(loaded);
        }

        [Fact]
        public void Save_WritesTheChangesAndTheFileOpensAgainTheSame()
        {
            string file = WriteSample();
            InputMappingDSLDocData docData = Open(file);
            InputMappingCollection root = Root(docData);
            // Store changes need an open transaction; it is committed before Save so the saved
            // file shows the changes.
            using (Transaction transaction = docData.Store.TransactionManager.BeginTransaction())
            {
                root.Name = "Changed";
                root.TargetPlayers = Players.Player2 | Players.Player4;
                // The new mapping is only written to the file because it is added to the root's
                // InputMappings.
                root.InputMappings.Add(new InputMapping(docData.Store) { SourceButton = Xbox360ControllerButton.Y, TargetKey = Keys.Q });
                transaction.Commit();
            }

            docData.Save(file);

            string text = File.ReadAllText(file);
            Assert.Contains(" name=\"Changed\"", text);
            Assert.Contains(" targetPlayers=\"Player2, Player4\"", text);
            Assert.Contains("<inputMapping sourceButton=\"Y\" targetKey=\"Q\" />", text);
            // The round trip compares the serialized text of the changed in-memory model with that
            // of a fresh load of the saved file, so any property lost on save or load shows up as
            // a difference.
            string saved = InputMappingDSLSerializationHelper.Instance.GetSerializedModelString(root, System.Text.Encoding.UTF8);
            Assert.Equal(saved, InputMappingDSLSerializationHelper.Instance.GetSerializedModelString(Root(Open(file)), System.Text.Encoding.UTF8));
        }

        [Fact]
        public void SaveModel_AfterAFailure_WritesNothing()
        {
            string file = Path.Combine(folder, "NotWritten.im");
            // The result already holds an error, so SaveModel must not write; the file did not
            // exist before and must still not exist after.
            SerializationResult result = new SerializationResult();
            result.AddMessage(new SerializationMessage(SerializationMessageKind.Error, "earlier error", file, 1, 1, null));

            InputMappingDSLSerializationHelper.Instance.SaveModel(result, Root(Open(WriteSample())), file);

            Assert.False(File.Exists(file));
        }

        [Theory]
        [InlineData("name=\"Menu\" namespace=\"DemoGame\" targetPlayers=\"0\"", "IM01")]
        [InlineData("name=\"Menu\" namespace=\"DemoGame\" targetPlayers=\"Player2\"", "")]
        [InlineData("name=\"\" namespace=\"DemoGame\"", "IM02")]
        [InlineData("name=\"Menu\"", "IM03")]
        public void Validation_OnOpenAndSave_ReportsNoTargetPlayerEmptyNameAndEmptyNamespace(string rootAttributes, string codes)
        {
            string file = WriteModel(rootAttributes);
            InputMappingDSLDocData docData = Open(file);
            // Codes are read right after Open, before Save runs validation again and replaces the
            // messages.
            string onOpen = string.Join(" ", docData.ValidationController.ValidationMessages.Select(m => m.Code));

            docData.Save(file);

            Assert.Equal(codes, onOpen);
            Assert.Equal(codes, string.Join(" ", docData.ValidationController.ValidationMessages.Select(m => m.Code)));
        }

        private sealed class Services : IServiceProvider
        {
            internal EnvDTE.DTE Dte;

            public object GetService(Type serviceType)
            {
                // Both DTE interface types get the same object, and every other service request
                // gets null.
                return serviceType == typeof(EnvDTE._DTE) || serviceType == typeof(EnvDTE.DTE) ? Dte : null;
            }
        }

        [Fact]
        public void NewCollection_TakesTheRootNamespaceOfTheSelectedProject()
        {
            string project = Path.Combine(folder, "Game");
            Directory.CreateDirectory(project);
            // The project file holds only a RootNamespace, which is the value the new collection
            // is expected to take.
            File.WriteAllText(Path.Combine(project, "Game.csproj"), "<Project><PropertyGroup><RootNamespace>Sample.Game</RootNamespace></PropertyGroup></Project>");
            Services services = new Services { Dte = DteStandIn.StandInDte.Create(project) };

            // The model file has no namespace attribute, so the namespace can only come from the
            // project behind the DTE.
            InputMappingCollection root = Root(Open(WriteModel("name=\"Menu\""), services));

            Assert.Equal("Sample.Game", root.Namespace);
        }

        [Fact]
        public void Merge_AddsAPrototypedMappingToTheCollection_AndOnlyMappings()
        {
            InputMappingDSLDocData docData = Open(WriteSample());
            InputMappingCollection root = Root(docData);
            ElementGroupPrototype mappingPrototype, collectionPrototype;
            using (Transaction transaction = docData.Store.TransactionManager.BeginTransaction())
            {
                // The elements behind the prototypes are created inside a transaction but never
                // linked to root, so they do not appear in Mappings(root); only the merge adds
                // X>T.
                mappingPrototype = Prototype(new InputMapping(docData.Store) { SourceButton = Xbox360ControllerButton.X, TargetKey = Keys.T });
                collectionPrototype = Prototype(new InputMappingCollection(docData.Store));
                transaction.Commit();
            }
            // The operations work on the store's default partition, the same partition the loaded
            // root is in.
            ElementOperations operations = new ElementOperations(docData.Store, docData.Store.DefaultPartition);

            using (Transaction transaction = docData.Store.TransactionManager.BeginTransaction())
            {
                operations.Merge(root, mappingPrototype);
                transaction.Commit();
            }

            // A collection prototype cannot be merged into a collection, while the mapping merge
            // above appended X>T after the two loaded mappings.
            Assert.False(operations.CanMerge(root, collectionPrototype));
            Assert.Equal("Back>Escape A>Space X>T", Mappings(root));
        }

        private static ElementGroupPrototype Prototype(ModelElement element)
        {
            ElementGroup group = new ElementGroup(element.Partition);
            // The true argument also brings in the element's embedded children, so the prototype
            // carries the whole graph.
            group.AddGraph(element, true);
            return group.CreatePrototype();
        }

        [Fact]
        public void DirectiveProcessor_LoadsTheModelForTheTemplate()
        {
            // The directive's fileName is relative to the template, so Model.im must be written
            // into the same folder.
            WriteSample();
            string template = WriteFile("Mappings.tt",
                "<#@ template inherits=\"Microsoft.VisualStudio.TextTemplating.VSHost.ModelingTextTransformation\" #>\n"
                + "<#@ assembly name=\"XnaKeys.dll\" #>\n"
                + "<#@ InputMappingDSL processor=\"InputMappingDSLDirectiveProcessor\" requires=\"fileName='Model.im';validation='open|load'\" #>\n"
                + "<#= this.InputMappingCollection.Namespace #>.<#= this.InputMappingCollection.Name #>:<# foreach (InputMapping m in this.InputMappingCollection.InputMappings) { #> <#= m.SourceButton #>=<#= m.TargetKey #><# } #>");
            TemplateGenerator generator = new TemplateGenerator();
            // The processor is registered under the name the template's processor attribute uses,
            // with its type name and assembly path so the engine can load it.
            generator.AddDirectiveProcessor(InputMappingDSLDirectiveProcessor.InputMappingDSLDirectiveProcessorName, typeof(InputMappingDSLDirectiveProcessor).FullName, typeof(InputMappingDSLDirectiveProcessor).Assembly.Location);
            // Adds the folder of the assembly holding Keys, so the template's assembly directive
            // can be resolved from there.
            generator.ReferencePaths.Add(Path.GetDirectoryName(typeof(Keys).Assembly.Location));
            string outputFile = Path.ChangeExtension(template, ".txt");
            string output;

            // outputFile is passed by reference and output receives the generated text; the
            // compile and run errors are collected in generator.Errors.
            generator.ProcessTemplate(template, File.ReadAllText(template), ref outputFile, out output);

            // The errors are compared as strings against an empty list, so a failing run shows the
            // messages themselves.
            Assert.Empty(generator.Errors.Cast<System.CodeDom.Compiler.CompilerError>().Select(e => e.ToString()));
            // The output is the namespace, a dot, the name and a colon, followed by one "
            // source=target" for each mapping: "DemoGame.Menu: Back=Escape A=Space".
            Assert.Equal("DemoGame.Menu: Back=Escape A=Space", output.Trim());
        }

        // ---- The editor (CtrlInputMapper in a form, as the example shows it) ----

        private sealed class Editor : IDisposable
        {
            internal readonly InputMappingDSLDocData DocData = new InputMappingDSLDocData(null);
            private readonly Form form = new Form();
            private readonly Control window;

            internal Editor(string file)
            {
                // The doc view is created before Load and its window is shown in a form, so the
                // controls have handles and react while the model loads.
                window = (Control)new InputMappingDSLDocView(DocData, null).Window;
                form.Controls.Add(window);
                form.Show();
                DocData.Load(file);
            }

            internal InputMappingCollection Root { get { return (InputMappingCollection)DocData.RootElement; } }

            internal T Get<T>(string name) where T : Control
            {
                // The search covers nested controls; [0] throws if no control has that name.
                return (T)window.Controls.Find(name, true)[0];
            }

            internal void Raise(string controlName, string onEvent, EventArgs e)
            {
                // Calls the protected On-method named by onEvent on the named control, raising the
                // event as user input would.
                typeof(Control).GetMethod(onEvent, BindingFlags.Instance | BindingFlags.NonPublic).Invoke(Get<Control>(controlName), new object[] { e });
            }

            public void Dispose()
            {
                // Disposing the form also disposes the doc view window it contains.
                form.Dispose();
            }
        }

        /// <summary>
        /// Answers the editor's modal dialogs in turn: each step waits for the newest open form
        /// to have the step's name (or, for message boxes, caption).
        /// </summary>
        private sealed class Dialogs : IDisposable
        {
            /// <summary>
            /// Each step pairs a form name or caption with the action to run on that form, in the
            /// order Then queued them.
            /// </summary>
            private readonly Queue<KeyValuePair<string, Action<Form>>> steps = new Queue<KeyValuePair<string, Action<Form>>>();
            /// <summary>
            /// A WinForms timer ticks on the UI thread; a modal dialog's message loop keeps
            /// pumping, so ticks still arrive while the test waits in ShowDialog.
            /// </summary>
            private readonly Timer timer = new Timer { Interval = 50 };
            internal readonly List<string> Captions = new List<string>();

            internal Dialogs()
            {
                // A single 20-second deadline covers the whole test, counted from construction.
                DateTime deadline = DateTime.Now.AddSeconds(20);
                timer.Tick += delegate
                {
                    // OpenForms lists forms in the order they were opened, so the last visible one
                    // is taken as the dialog currently in front.
                    Form top = Application.OpenForms.Cast<Form>().LastOrDefault(f => f.Visible);
                    // Past the deadline only a modal form is closed; the editor's host form is not
                    // modal and stays open.
                    if (DateTime.Now > deadline && top != null && top.Modal)
                    {
                        // A dialog that never came (or never went): close what is open so the test fails, not hangs.
                        top.Close();
                    }
                    else if (steps.Count > 0 && top != null && (top.Name == steps.Peek().Key || top.Text == steps.Peek().Key))
                    {
                        Action<Form> step = steps.Dequeue().Value;
                        Captions.Add(top.Text);
                        // BeginInvoke posts the step to run after this tick returns, so an action
                        // that opens another dialog does not block inside the tick. Captions
                        // records the matched form's Text, not its Name.
                        top.BeginInvoke(step, top);
                    }
                };
                timer.Start();
            }

            internal Dialogs Then(string form, Action<Form> step)
            {
                // Returns this, so Then calls can be chained in the order the dialogs are expected
                // to appear.
                steps.Enqueue(new KeyValuePair<string, Action<Form>>(form, step));
                return this;
            }

            internal static void Click(Form form, string button)
            {
                ((Button)form.Controls.Find(button, true)[0]).PerformClick();
            }

            public void Dispose()
            {
                // The timer is stopped first so no step runs while the assertion checks that every
                // queued step was used.
                timer.Dispose();
                Assert.Empty(steps);
            }
        }

        [Fact]
        public void Editor_ShowsTheModel_AndItsFieldsWriteTheModel()
        {
            using (Editor editor = new Editor(WriteModel("name=\"Menu\" namespace=\"DemoGame\" targetPlayers=\"Player3\"")))
            {
                Assert.Equal("Menu", editor.Get<TextBox>("txtName").Text);
                Assert.True(editor.Get<CheckBox>("chkPlayer3").Checked);
                Assert.Equal(Players.Player3, editor.Root.TargetPlayers);

                editor.Get<TextBox>("txtName").Text = "Pause";
                editor.Get<TextBox>("txtNamespace").Text = "DemoGame.Input";
                editor.Get<CheckBox>("chkPlayer2").Checked = true;
                // Checking Player2 and unchecking Player3 leaves only Player2 in TargetPlayers, as
                // asserted below.
                editor.Get<CheckBox>("chkPlayer3").Checked = false;
                editor.Get<RadioButton>("rdbMapOnlyWhenDisconnected").Checked = true;

                Assert.Equal("Pause", editor.Root.Name);
                Assert.Equal("DemoGame.Input", editor.Root.Namespace);
                Assert.Equal(Players.Player2, editor.Root.TargetPlayers);
                Assert.True(editor.Root.ApplyOnlyIfControllerIsDisconnected);
            }
        }

        [Fact]
        public void Editor_HoverShowsTheMappings_DoubleClickReplacesThemThroughTheDialogs()
        {
            using (Editor editor = new Editor(WriteSample()))
            using (new Dialogs()
                .Then("FrmManageInputMappings", f => Dialogs.Click(f, "btnAdd"))
                .Then("FrmKeyboardKeys", f =>
                {
                    ListBox keys = (ListBox)f.Controls.Find("lstKeyboardKeys", true)[0];
                    keys.SetSelected(keys.Items.IndexOf("Enter"), true);
                    keys.SetSelected(keys.Items.IndexOf("Tab"), true);
                    Dialogs.Click(f, "btnOK");
                })
                .Then("FrmManageInputMappings", f =>
                {
                    ((ListBox)f.Controls.Find("lstTargetKeys", true)[0]).SetSelected(0, true);
                    Dialogs.Click(f, "btnRemove");
                    Dialogs.Click(f, "btnOK");
                }))
            {
                editor.Raise("pbxXboxController", "OnMouseMove", new MouseEventArgs(MouseButtons.None, 0, 410, 190, 0));
                // The hover position is the one the controller picture treats as button A, whose
                // single mapping in the sample is Space.
                Assert.Equal("A", editor.Get<Label>("lblButtonName").Text);
                Assert.Equal("Mapped to: Space", editor.Get<Label>("lblCurrentMapping").Text);

                // The double-click opens the manage dialog and returns only after the queued steps
                // have closed it. Add picks Enter and Tab in the keys dialog; then the first
                // target key, Space, is removed and the dialog is confirmed, leaving A mapped to
                // Tab and Enter in that order.
                editor.Raise("pbxXboxController", "OnDoubleClick", EventArgs.Empty);

                Assert.Equal("Mapped to: Tab, Enter", editor.Get<Label>("lblCurrentMapping").Text);
                Assert.Equal("Back>Escape A>Tab A>Enter", Mappings(editor.Root));
            }
        }

        [Fact]
        public void Editor_CommonMappings_AppliesThePreset_AndWithNoRowSelectedShowsAnError()
        {
            using (Editor editor = new Editor(WriteSample()))
            using (Dialogs dialogs = new Dialogs()
                .Then("FrmCommonMappings", f =>
                {
                    DataGridView grid = (DataGridView)f.Controls.Find("dgvCommonMappings", true)[0];
                    grid.ClearSelection();
                    // Clearing the selection first makes the fourth preset the only selected row;
                    // it appends the four DPad mappings after the sample's two.
                    grid.Rows[3].Selected = true;
                    Dialogs.Click(f, "btnApply");
                })
                .Then("Success", f => f.Close())
                .Then("FrmCommonMappings", f =>
                {
                    ((DataGridView)f.Controls.Find("dgvCommonMappings", true)[0]).ClearSelection();
                    Dialogs.Click(f, "btnApply");
                })
                .Then("Error", f => f.Close())
                .Then("FrmCommonMappings", f => Dialogs.Click(f, "btnClose")))
            {
                editor.Get<Button>("btnApplyCommonMappings").PerformClick();

                // "Common Mappings" is the Text of FrmCommonMappings, recorded each time that form
                // was matched.
                Assert.Equal(new[] { "Common Mappings", "Success", "Common Mappings", "Error", "Common Mappings" }, dialogs.Captions);
                Assert.Equal("Back>Escape A>Space DPadLeft>Left DPadRight>Right DPadUp>Up DPadDown>Down", Mappings(editor.Root));
            }
        }

        [Fact]
        public void Editor_CommonMappings_FailedPresetIsRolledBack()
        {
            using (Editor editor = new Editor(WriteSample()))
            using (Dialogs dialogs = new Dialogs()
                .Then("FrmCommonMappings", f =>
                {
                    DataGridView grid = (DataGridView)f.Controls.Find("dgvCommonMappings", true)[0];
                    grid.ClearSelection();
                    // The first preset is applied to a deleted root, so the whole preset must be
                    // undone.
                    grid.Rows[0].Selected = true;
                    Dialogs.Click(f, "btnApply");
                })
                .Then("Error", f => f.Close())
                .Then("FrmCommonMappings", f => Dialogs.Click(f, "btnClose")))
            {
                // A deleted collection takes no mappings: the preset throws after creating one.
                using (Transaction transaction = editor.DocData.Store.TransactionManager.BeginTransaction())
                {
                    // Deleting the root also removes its embedded mappings, so any InputMapping
                    // left afterwards could only come from the failed preset.
                    editor.Root.Delete();
                    transaction.Commit();
                }

                editor.Get<Button>("btnApplyCommonMappings").PerformClick();

                Assert.Contains("Error", dialogs.Captions);
                // An empty store shows that the mapping the preset created before it threw was
                // rolled back too.
                Assert.Empty(editor.DocData.Store.ElementDirectory.FindElements<InputMapping>());
            }
        }
    }
}
