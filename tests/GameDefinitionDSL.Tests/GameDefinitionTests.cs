/*
 * Exercises the game definition designer the way an IDE host would. NewStore builds a Store whose
 * service provider answers only for the DTE, then loads the core design surface and game
 * definition domain models. Load reads a model file and its diagram inside a serializing
 * transaction, commits only a clean load, then enables the diagram rules. Tests edit the model
 * inside transactions, read shape decorators, validate, call property editors through a fake
 * property grid, and drive the toolbox, connect tools, builders, closure filters and a template
 * directive processor. The trigger helpers create their elements in the store of Util.Game rather
 * than in a store passed to them.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using JALMERA.ObnoRex.GameDefinitionDSL;
using JALMERA.ObnoRex.GameDefinitionDSL.PropertyEditors;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Validation;
using Xunit;
using Screen = JALMERA.ObnoRex.GameDefinitionDSL.Screen;

// Util.Game is one static for the process, as in the IDE: the tests run one after another.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace GameDefinitionDSL.Tests
{
    /// <summary>
    /// The designer's jobs as the example (examples/DslHost, GameDefinitionHost) joins them: a
    /// Store with the IDE's services, the game definition and its diagram loaded, edited through
    /// the toolbox, the diagram's tools and the property editors, validated and saved.
    /// </summary>
    public class GameDefinitionTests
    {
        /// <summary>
        /// Resolved once for the class; Project is the demo project folder that NewStore hands to
        /// the DTE helper by default.
        /// </summary>
        private static readonly string Samples = FindSamples();
        private static readonly string Project = Path.Combine(Samples, "DemoGameProject");

        /// <summary>
        /// Climbs from the test binary's base directory, one parent at a time, until it reaches a
        /// folder holding an "examples" subfolder. It then returns
        /// examples/DslHost/samples/gamedefinition under that folder.
        /// </summary>
        private static string FindSamples()
        {
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            while (!Directory.Exists(Path.Combine(dir, "examples")))
            {
                dir = Path.GetDirectoryName(dir);
            }
            return Path.Combine(dir, "examples", "DslHost", "samples", "gamedefinition");
        }

        /// <summary>
        /// The Store's service provider. It returns the DTE for both the _DTE and DTE interface
        /// types and null for every other type. When built with a null DTE, every request gets
        /// null, which is how the last test runs without an IDE.
        /// </summary>
        private sealed class Services : IServiceProvider
        {
            private readonly EnvDTE.DTE dte;
            internal Services(EnvDTE.DTE dte) { this.dte = dte; }
            public object GetService(Type serviceType)
            {
                return serviceType == typeof(EnvDTE._DTE) || serviceType == typeof(EnvDTE.DTE) ? dte : null;
            }
        }

        private static Store NewStore(bool withProject = true)
        {
            // With withProject false, the service provider holds a null DTE.
            Store store = new Store(new Services(withProject ? DteStandIn.StandInDte.Create(Project) : null));
            // The core design surface model is loaded with the game model because the diagram,
            // shapes and connectors build on its classes.
            store.LoadDomainModels(typeof(CoreDesignSurfaceDomainModel), typeof(GameDefinitionDSLDomainModel));
            return store;
        }

        private static Game Load(Store store, string file, SerializationResult result)
        {
            // The second argument marks this as a serializing transaction, the kind the modeling
            // SDK expects for deserialization.
            using (Transaction t = store.TransactionManager.BeginTransaction("Load", true))
            {
                // The diagram is always read from the model path plus ".diagram", the same pairing
                // the save test writes.
                Game game = GameDefinitionDSLSerializationHelper.Instance.LoadModelAndDiagram(result, store, file, file + ".diagram", null, null);
                // A failed load is not committed, so disposing the transaction rolls it back. The
                // returned game is still handed back, and the broken-file tests ignore it.
                if (!result.Failed) t.Commit();
                // Called after the load transaction ends, on success or failure, so that it
                // applies to the tests' later edits.
                GameDefinitionDSLDomainModel.EnableDiagramRules(store);
                return game;
            }
        }

        private static Game LoadSample(Store store)
        {
            SerializationResult result = new SerializationResult();
            Game game = Load(store, Path.Combine(Samples, "DemoGame.gamedef"), result);
            Assert.False(result.Failed);
            return game;
        }

        private static GameDefinitionDSLDiagram DiagramOf(Store store)
        {
            // Single throws unless the store holds exactly one diagram, so every test must load
            // exactly one model and diagram pair first.
            return store.ElementDirectory.FindElements<GameDefinitionDSLDiagram>().Single();
        }

        private static ShapeElement ShapeOf(Store store, ModelElement element)
        {
            // The diagram's nested child shapes include connectors as well as screen shapes, so
            // this also finds a transition's connector. It throws if the element has no shape or
            // has more than one.
            return DiagramOf(store).NestedChildShapes.Single(s => s.ModelElement == element);
        }

        private static string Shown(ShapeElement shape, string decorator)
        {
            ShapeField field = ShapeElement.FindDecorator(shape.Decorators, decorator).Field;
            // Returns null for a hidden decorator, the display text for a text field, and
            // otherwise the decorator's own name. Tests can therefore use Equal for text
            // decorators and NotNull or Null for icon decorators.
            return !field.GetVisible(shape) ? null : field is TextField ? ((TextField)field).GetDisplayText(shape) : decorator;
        }

        private static Screen Screen(Game game, string name)
        {
            // Throws if no screen, or more than one screen, has the name.
            return game.Screens.Single(s => s.Name == name);
        }

        private static void Change(Store store, Action action)
        {
            // Opens an ordinary, non-serializing transaction. If the action throws, the
            // transaction is disposed without a commit, so the partial change rolls back.
            using (Transaction t = store.TransactionManager.BeginTransaction("Change"))
            {
                action();
                t.Commit();
            }
        }

        private static string TempFile()
        {
            // The "N" format gives 32 hex digits with no hyphens. The .gamedef extension matches
            // the sample model files.
            return Path.Combine(Path.GetTempPath(), "gd-test-" + Guid.NewGuid().ToString("N") + ".gamedef");
        }

        // ---- Load, diagram, save ----

        [Fact]
        public void LoadModelAndDiagram_GivesTheScreensAndAShapeForEachScreenTransitionAndInheritance()
        {
            using (Store store = NewStore())
            {
                Game game = LoadSample(store);
                // Screens keep the order in which they appear in the file.
                Assert.Equal(new[] { "StartScreen", "CreditsScreen", "MainScreen", "BonusScreen", "EndScreen" }, game.Screens.Select(s => s.Name));
                IList<ShapeElement> shapes = DiagramOf(store).NestedChildShapes;
                Assert.Equal(5, shapes.OfType<ScreenShape>().Count());
                // Five screens, seven transitions and the single inheritance connector make 13
                // shapes, the count checked again after the round trip.
                Assert.Equal(7, shapes.OfType<TransitionConnector>().Count());
                // The inheritance connector ends at the base screen; the template test shows
                // BonusScreen inheriting MainScreen.
                Assert.Same(Screen(game, "MainScreen"), ((InheritanceConnector)shapes.OfType<InheritanceConnector>().Single()).ToShape.ModelElement);

                ShapeElement start = ShapeOf(store, Screen(game, "StartScreen"));
                Assert.Equal("StartScreen", Shown(start, "ScreenNameDecorator"));
                Assert.NotNull(Shown(start, "StartFlowRoleDecorator"));
                Assert.Null(Shown(start, "GameOverFlowRoleDecorator"));
                // This transition has a 5-second timer, so the connector shows "5s" in its info
                // text and the timer icon, but not the button icon.
                ShapeElement timer = ShapeOf(store, Transition.GetLink(Screen(game, "StartScreen"), Screen(game, "CreditsScreen")));
                Assert.Equal("5s", Shown(timer, "TriggerInfoDecorator"));
                Assert.NotNull(Shown(timer, "TimerDecorator"));
                Assert.Null(Shown(timer, "ButtonDecorator"));
            }
        }

        [Fact]
        public void SaveModelAndDiagram_WritesXmlThatLoadsBackToTheSameModelAndDiagram()
        {
            // Saves the loaded sample to a temporary pair of files, checks that both match the
            // sample text exactly, then reloads them in a fresh store.
            string file = TempFile();
            string saved;
            using (Store store = NewStore())
            {
                Game game = LoadSample(store);
                // Serialized before saving, so the reloaded model can be compared with the same
                // string.
                saved = GameDefinitionDSLSerializationHelper.Instance.GetSerializedModelString(game, System.Text.Encoding.UTF8);
                SerializationResult result = new SerializationResult();
                GameDefinitionDSLSerializationHelper.Instance.SaveModelAndDiagram(result, game, file, DiagramOf(store), file + ".diagram");
                Assert.False(result.Failed);
            }
            // Exact text equality means saving must reproduce the sample's element order,
            // attribute order and formatting for both the model and the diagram.
            Assert.Equal(File.ReadAllText(Path.Combine(Samples, "DemoGame.gamedef")), File.ReadAllText(file));
            Assert.Equal(File.ReadAllText(Path.Combine(Samples, "DemoGame.gamedef.diagram")), File.ReadAllText(file + ".diagram"));
            using (Store store = NewStore())
            {
                Game game = Load(store, file, new SerializationResult());
                Assert.Equal(saved, GameDefinitionDSLSerializationHelper.Instance.GetSerializedModelString(game, System.Text.Encoding.UTF8));
                // 5 screen shapes + 7 transition connectors + 1 inheritance connector = 13.
                Assert.Equal(13, DiagramOf(store).NestedChildShapes.Count);
            }
            File.Delete(file);
            File.Delete(file + ".diagram");
        }

        [Fact]
        public void LoadModel_OutsideATransaction_IsRefused()
        {
            using (Store store = NewStore())
            {
                // LoadModel is called with no open transaction; the test expects this exact
                // message, not just the exception type.
                InvalidOperationException e = Assert.Throws<InvalidOperationException>(() =>
                    GameDefinitionDSLSerializationHelper.Instance.LoadModel(new SerializationResult(), store, Path.Combine(Samples, "DemoGame.gamedef"), null, null));
                Assert.Equal("A transaction must be open to load the model.", e.Message);
            }
        }

        /// <summary>
        /// An opening game element named G with an open screens list, left unclosed. Cases append
        /// screens and closing tags; used alone, it is truncated XML.
        /// </summary>
        private const string Xmlns = "<game xmlns=\"http://schemas.microsoft.com/dsltools/GameDefinitionDSL\" name=\"G\"><screens>";

        /// <summary>
        /// Loads a model file holding the given text into a new store.
        /// </summary>
        private static Game LoadText(Store store, string text, SerializationResult result)
        {
            // The text goes through a real temporary file because Load reads from a path. The
            // finally block deletes it even when loading throws.
            string file = TempFile();
            File.WriteAllText(file, text);
            try
            {
                return Load(store, file, result);
            }
            finally
            {
                File.Delete(file);
            }
        }

        [Fact]
        public void LoadModel_OfAnAlmostEmptyFile_GivesANewGameNamedAfterTheProject()
        {
            using (Store store = NewStore())
            {
                SerializationResult result = new SerializationResult();
                // A whitespace-only file loads without failure. It yields an empty game whose
                // namespace is taken from the demo project the DTE was created for.
                Game game = LoadText(store, "  ", result);
                Assert.False(result.Failed);
                Assert.Empty(game.Screens);
                Assert.Equal("ObnoRex.DemoGame", game.Namespace);
            }
        }

        /// <summary>
        /// In the first case, the bare truncated header must fail, and the empty fragment matches
        /// any error text. In the second, a transition points at the screen moniker "/G/Nowhere",
        /// and the error must name it.
        /// </summary>
        [Theory]
        [InlineData(Xmlns, "")]
        [InlineData(Xmlns + "<screen name=\"A\"><targetScreens><transition><screenMoniker name=\"/G/Nowhere\" /></transition></targetScreens></screen></screens></game>", "Nowhere")]
        public void LoadModel_OfABrokenFile_FailsWithItsErrors(string xml, string inMessage)
        {
            using (Store store = NewStore())
            {
                SerializationResult result = new SerializationResult();
                LoadText(store, xml, result);
                Assert.True(result.Failed);
                // At least one message must be an Error containing the fragment; warnings do not
                // satisfy this assertion.
                Assert.Contains(result.Cast<SerializationMessage>(), m => m.Kind == SerializationMessageKind.Error && m.Message.Contains(inMessage));
            }
        }

        [Fact]
        public void LoadModel_OfAnInheritanceInFullForm_LinksTheBaseAndWarns()
        {
            using (Store store = NewStore())
            {
                SerializationResult result = new SerializationResult();
                // Here the base is written in full form, with an inheritance element around the
                // moniker. The load succeeds, links B to A and warns; saving writes the short
                // form, with the moniker directly under base.
                Game game = LoadText(store, Xmlns + "<screen name=\"A\" /><screen name=\"B\"><base><inheritance><screenMoniker name=\"/G/A\" /></inheritance></base></screen></screens></game>", result);
                Assert.False(result.Failed);
                Assert.Same(Screen(game, "A"), Screen(game, "B").Base);
                Assert.Contains(result.Cast<SerializationMessage>(), m => m.Kind == SerializationMessageKind.Warning && m.Message.Contains("Inheritance"));
                string saved = GameDefinitionDSLSerializationHelper.Instance.GetSerializedModelString(game, System.Text.Encoding.UTF8);
                Assert.Matches("<base>\\s*<screenMoniker name=\"/G/A\" />\\s*</base>", saved);
            }
        }

        // ---- Validation ----

        private static List<ValidationMessage> Validate(Store store)
        {
            ValidationController controller = new ValidationController();
            // Runs the Open, Save and Menu categories together, so constraints registered only
            // under other categories do not run here.
            controller.Validate(store.DefaultPartition, ValidationCategories.Open | ValidationCategories.Save | ValidationCategories.Menu);
            return controller.ValidationMessages.ToList();
        }

        [Fact]
        public void Validate_TheSampleGame_GivesNoMessage()
        {
            using (Store store = NewStore())
            {
                LoadSample(store);
                Assert.Empty(Validate(store));
            }
        }

        [Fact]
        public void Validate_TheInvalidSample_ListsItsGameCodes()
        {
            using (Store store = NewStore())
            {
                Load(store, Path.Combine(Samples, "InvalidGame.gamedef"), new SerializationResult());
                List<ValidationMessage> messages = Validate(store);
                // Messages with an empty code are dropped, and the rest are sorted before
                // comparing. In this sample, GD003 and GD005 do not appear.
                Assert.Equal(new[] { "GD001", "GD002", "GD004", "GD006" }, messages.Select(m => m.Code).Where(c => c != "").OrderBy(c => c));
                // The GD006 message refers to three model elements.
                Assert.Equal(3, messages.Single(m => m.Code == "GD006").ReferencedModelElements.Count);
            }
        }

        /// <summary>
        /// A game of a Start screen S with transitions to A and B, changed by each case.
        /// </summary>
        private static Game SmallGame(Store store, Action<Game, Screen, Screen, Screen> change)
        {
            // S, A and B all get background "bgMain" and music Stop, and S is the Start screen.
            // The S→A transition uses button A and the S→B transition uses button B. This base
            // passes validation, so each rule case can expect exactly one message. The case's
            // change runs in the same transaction, so validation sees one committed state.
            Game game = null;
            Change(store, delegate
            {
                game = new Game(store);
                game.Name = "G";
                foreach (string name in new[] { "S", "A", "B" })
                {
                    Screen screen = new Screen(store);
                    screen.Name = name;
                    screen.BackgroundAssetName = "bgMain";
                    screen.MusicBehavior = MusicBehavior.Stop;
                    game.Screens.Add(screen);
                }
                Screen(game, "S").FlowRole = FlowRole.Start;
                SetTrigger(new Transition(Screen(game, "S"), Screen(game, "A")), Button(Xbox360ControllerButton.A));
                SetTrigger(new Transition(Screen(game, "S"), Screen(game, "B")), Button(Xbox360ControllerButton.B));
                // The screens are looked up before change runs, so a case that renames A to "S"
                // does not disturb these lookups.
                change(game, Screen(game, "S"), Screen(game, "A"), Screen(game, "B"));
            });
            return game;
        }

        private static TransitionTrigger Button(Xbox360ControllerButton button)
        {
            // Created in the store of Util.Game, not in a store passed by the caller.
            ButtonPressedTrigger trigger = new ButtonPressedTrigger(Util.Game.Store);
            trigger.Button = button;
            return trigger;
        }

        private static void SetTrigger(Transition transition, TransitionTrigger trigger)
        {
            transition.TransitionTrigger = trigger;
            // The type string holds the trigger's class name, for example "TimerTrigger", or ""
            // when the trigger is cleared. The editor test expects the editor to write it in the
            // same form.
            transition.TriggerTypeString = trigger == null ? "" : trigger.GetType().Name;
        }

        private static TransitionTrigger Timer(double delay)
        {
            TimerTrigger trigger = new TimerTrigger(Util.Game.Store);
            trigger.Delay = delay;
            return trigger;
        }

        private static TransitionTrigger Method(string name)
        {
            CustomMethodTrigger trigger = new CustomMethodTrigger(Util.Game.Store);
            trigger.MethodName = name;
            return trigger;
        }

        public static IEnumerable<object[]> Rules()
        {
            // These fetch the existing S→A and S→B links from the case's arguments, so a case can
            // change or delete them.
            Func<Game, Screen, Screen, Screen, Transition> sa = (g, s, a, b) => Transition.GetLink(s, a);
            Func<Game, Screen, Screen, Screen, Transition> sb = (g, s, a, b) => Transition.GetLink(s, b);
            // Each entry gives a diagnostic code ("" when the message has none), a fragment of its
            // description, and a change to the small game that should raise exactly that message.
            yield return Rule("GD001", "is not a valid namespace", (g, s, a, b) => g.Namespace = "My Game");
            yield return Rule("GD003", "height should be greater than zero", (g, s, a, b) => g.Resolution = new System.Drawing.Size(800, 0));
            yield return Rule("GD005", "more than one Start screen", (g, s, a, b) => { a.FlowRole = FlowRole.Start; SetTrigger(new Transition(a, s), Timer(1)); });
            // Deleting S→B leaves B with no incoming transition.
            yield return Rule("GD006", "Unreachable", (g, s, a, b) => sb(g, s, a, b).Delete());
            // Renaming A to "S" gives two screens the same moniker, which the message quotes.
            yield return Rule("AmbiguousMoniker", "\"/G/S\" is used by more than one element", (g, s, a, b) => a.Name = "S");
            yield return Rule("", "A screen name cannot be empty", (g, s, a, b) => a.Name = "");
            yield return Rule("", "should be provided for screen A", (g, s, a, b) => a.MusicBehavior = MusicBehavior.StartNew);
            yield return Rule("", "does not seem to exist in the game audio", (g, s, a, b) => { a.MusicBehavior = MusicBehavior.StartNew; a.MusicAssetName = "mscNone"; });
            yield return Rule("", "does not specify any Background", (g, s, a, b) => a.BackgroundAssetName = "");
            yield return Rule("", "does not seem to exist in the game textures", (g, s, a, b) => a.BackgroundAssetName = "bgNone");
            yield return Rule("", "should have a base screen", (g, s, a, b) => a.MusicBehavior = MusicBehavior.Inherit);
            // Both of S's outgoing transitions become timers, with delays of 1 and 2.
            yield return Rule("", "more than one Timer-Based", (g, s, a, b) => { SetTrigger(sa(g, s, a, b), Timer(1)); SetTrigger(sb(g, s, a, b), Timer(2)); });
            yield return Rule("", "more than one Custom Method Transition named \"M\"", (g, s, a, b) => { SetTrigger(sa(g, s, a, b), Method("M")); SetTrigger(sb(g, s, a, b), Method("M")); });
            // Setting S→B to button A repeats the button already used by S→A.
            yield return Rule("", "more than one Button Pressed Transition for button \"A\"", (g, s, a, b) => SetTrigger(sb(g, s, a, b), Button(Xbox360ControllerButton.A)));
            yield return Rule("", "using the Back button", (g, s, a, b) => SetTrigger(sa(g, s, a, b), Button(Xbox360ControllerButton.Back)));
            yield return Rule("", "same FlowRole", (g, s, a, b) => { new Inheritance(b, a); b.FlowRole = FlowRole.GameOver; });
            // A null trigger also sets the type string to "", as SetTrigger shows.
            yield return Rule("", "empty Transition Trigger", (g, s, a, b) => SetTrigger(sa(g, s, a, b), null));
            yield return Rule("", "is not a valid method name", (g, s, a, b) => SetTrigger(sa(g, s, a, b), Method("2go")));
        }

        /// <summary>
        /// Packs the arguments into an object[] in the theory's parameter order, for MemberData.
        /// </summary>
        private static object[] Rule(string code, string inMessage, Action<Game, Screen, Screen, Screen> change)
        {
            return new object[] { code, inMessage, change };
        }

        [Theory]
        [MemberData(nameof(Rules))]
        public void Validate_ReportsEachRuleItsCodeAndMessage(string code, string inMessage, Action<Game, Screen, Screen, Screen> change)
        {
            using (Store store = NewStore())
            {
                SmallGame(store, change);
                // Assert.Single fails on zero or on several messages, so each case shows that its
                // rule alone fires on the otherwise valid game.
                ValidationMessage message = Assert.Single(Validate(store));
                Assert.Equal(code, message.Code);
                Assert.Contains(inMessage, message.Description);
            }
        }

        // ---- Triggers ----

        [Theory]
        [InlineData("button", "A", "A button (Player1)")]
        [InlineData("timer", "4.5s", "4.5 seconds")]
        [InlineData("method", "Won", "Won custom method")]
        public void TriggerInfoAndTrigger_TellTheTrigger(string kind, string triggerInfo, string trigger)
        {
            // TriggerInfo is the short connector text and Trigger is the longer description. For
            // example, a 4.5-second timer gives "4.5s" and "4.5 seconds".
            using (Store store = NewStore())
            {
                Transition transition = null;
                SmallGame(store, (g, s, a, b) =>
                {
                    transition = Transition.GetLink(s, a);
                    // kind selects button A, a 4.5-second timer, or the custom method "Won".
                    SetTrigger(transition, kind == "button" ? Button(Xbox360ControllerButton.A) : kind == "timer" ? Timer(4.5) : Method("Won"));
                });
                Assert.Equal(triggerInfo, transition.TriggerInfo);
                Assert.Equal(trigger, transition.Trigger);
            }
        }

        /// <summary>
        /// The property grid's side of a UITypeEditor call: the selected shape as the context's
        /// instance, and an editor service whose dialog and drop-down the test drives.
        /// </summary>
        private sealed class Grid : ITypeDescriptorContext, IWindowsFormsEditorService
        {
            /// <summary>
            /// OnDialog runs once the dialog is shown, OnDropDown receives the drop-down control,
            /// and Closed records a call to CloseDropDown.
            /// </summary>
            internal Action<Form> OnDialog;
            internal Action<Control> OnDropDown;
            internal bool Closed;
            internal Grid(object instance) { Instance = instance; }
            public object Instance { get; private set; }
            public IContainer Container { get { return null; } }
            public PropertyDescriptor PropertyDescriptor { get { return null; } }
            public bool OnComponentChanging() { return true; }
            public void OnComponentChanged() { }
            /// <summary>
            /// Returns itself only for IWindowsFormsEditorService, which is the service the editors
            /// ask the context for.
            /// </summary>
            public object GetService(Type serviceType) { return serviceType == typeof(IWindowsFormsEditorService) ? this : null; }
            public DialogResult ShowDialog(Form dialog)
            {
                // Hooking Shown lets the test act once the form is up. ShowDialog is modal and
                // blocks until the form closes, so OnDialog must close it, here by clicking OK.
                dialog.Shown += delegate { OnDialog(dialog); };
                return dialog.ShowDialog();
            }
            /// <summary>
            /// Calls the handler synchronously and returns; it does not wait for CloseDropDown.
            /// </summary>
            public void DropDownControl(Control control) { OnDropDown(control); }
            public void CloseDropDown() { Closed = true; }
        }

        [Fact]
        public void TransitionTriggerEditor_SetsATimerTriggerFromTheDialog()
        {
            using (Store store = NewStore())
            {
                Game game = LoadSample(store);
                Transition transition = Transition.GetLink(Screen(game, "StartScreen"), Screen(game, "MainScreen"));
                // The context's instance is the connector shape, as a property grid would pass for
                // a selected connector.
                Grid grid = new Grid(ShapeOf(store, transition));
                grid.OnDialog = dialog =>
                {
                    ((RadioButton)dialog.Controls["rdbTimeBased"]).Checked = true;
                    dialog.Controls["txtDelay"].Text = "2.5";
                    ((Button)dialog.Controls["btnOK"]).PerformClick();
                };
                // The editor returns "" for the edited value, while the trigger chosen in the
                // dialog is applied to the transition itself. The transition's trigger type, its
                // delay and the connector's decorators are checked next.
                Assert.Equal("", new TransitionTriggerPropertyEditor().EditValue(grid, grid, transition.Trigger));
                Assert.Equal("TimerTrigger", transition.TriggerTypeString);
                Assert.Equal(2.5, ((TimerTrigger)transition.TransitionTrigger).Delay);
                Assert.Equal("2.5s", Shown(ShapeOf(store, transition), "TriggerInfoDecorator"));
                Assert.NotNull(Shown(ShapeOf(store, transition), "TimerDecorator"));
            }
        }

        [Theory]
        [InlineData("texture", "bgBonus bgCredits bgEnd bgIntro bgMain")]
        [InlineData("music", "mscCredits mscEnd mscStart")]
        public void AssetNameEditors_DropDownTheProjectsAssetsAndPickTheClickedOne(string kind, string assets)
        {
            using (Store store = NewStore())
            {
                Game game = LoadSample(store);
                // The editors read the screen through its shape.
                Grid grid = new Grid(ShapeOf(store, Screen(game, "MainScreen")));
                ListBox shown = null;
                grid.OnDropDown = control =>
                {
                    shown = (ListBox)control;
                    shown.SelectedIndex = 1;
                    // Control.OnClick is protected, so it is invoked by reflection to raise Click,
                    // as a mouse click on the list would.
                    typeof(Control).GetMethod("OnClick", System.Reflection.BindingFlags.NonPublic | System.Reflection.BindingFlags.Instance).Invoke(shown, new object[] { EventArgs.Empty });
                };
                System.Drawing.Design.UITypeEditor editor = kind == "texture" ? new TextureAssetNamePropertyEditor() : (System.Drawing.Design.UITypeEditor)new MusicAssetNamePropertyEditor();
                object picked = editor.EditValue(grid, grid, "bgMain");
                // The listed names are the project's assets of that kind, in ascending order.
                Assert.Equal(assets, string.Join(" ", shown.Items.Cast<string>()));
                Assert.True(grid.Closed);
                // SelectedIndex 1 gives the second name, for example "bgCredits" for textures, and
                // that name is the editor's result.
                Assert.Equal(assets.Split(' ')[1], picked);
            }
        }

        // ---- Toolbox, diagram tools, builders ----

        [Fact]
        public void ToolboxScreenAndTransitionTool_AddAScreenAndATransitionWithTheirShapes()
        {
            using (Store store = NewStore())
            {
                Game game = LoadSample(store);
                // The helper returns three items in a fixed order, all on the same toolbox tab.
                IList<Microsoft.VisualStudio.Modeling.Design.ModelingToolboxItem> items = new GameDefinitionDSLToolboxHelper(store).CreateToolboxItems();
                Assert.Equal(new[] { "ScreenToolboxItem", "TransitionToolboxItem", "InheritanceToolboxItem" }, items.Select(i => i.Id));
                Assert.All(items, i => Assert.Equal("Game Definition", i.TabName));

                Screen added = null;
                Change(store, delegate
                {
                    // Merges the screen item's prototype into the game, as a drop on the diagram
                    // would. The new Screen is the first root element of the merge, and it is
                    // renamed in the same transaction.
                    added = (Screen)new ElementOperations(store, store.DefaultPartition).Merge(game, items[0].Prototype).RootElements[0];
                    added.Name = "PauseScreen";
                });
                Assert.Same(game, added.Game);

                // The proxy's GetSelectedToolboxItem returns this transition item, and
                // SelectedToolboxItemUsed clears it; the last assertion uses that to check that
                // the tool reported the item as used.
                System.Drawing.Design.ToolboxItem selected = items[1];
                DiagramView view = new DiagramView(DiagramOf(store));
                // Builds an IToolboxService from a map of method names to handlers; only these two
                // methods are given handlers.
                view.Toolbox = DteStandIn.StandInProxy.Create<System.Drawing.Design.IToolboxService>(new Dictionary<string, Func<object[], object>>
                {
                    { "GetSelectedToolboxItem", a => selected },
                    { "SelectedToolboxItemUsed", a => { selected = null; return null; } },
                });
                // With the transition item selected, the mouse entering the diagram makes a
                // ConnectAction the view's active mouse action.
                DiagramOf(store).OnViewMouseEnter(new DiagramPointEventArgs(view.DiagramClientView, PointD.Empty));
                ConnectAction action = Assert.IsAssignableFrom<ConnectAction>(view.DiagramClientView.ActiveMouseAction);
                // Connects MainScreen's shape to the new screen's shape. The screen already has a
                // shape, and the new link gets a connector ending at it.
                Assert.True(action.Connect(ShapeOf(store, Screen(game, "MainScreen")), ShapeOf(store, added)));

                Transition transition = Transition.GetLink(Screen(game, "MainScreen"), added);
                Assert.NotNull(transition);
                Assert.Equal("PauseScreen", Shown(ShapeOf(store, added), "ScreenNameDecorator"));
                Assert.Same(added, ((TransitionConnector)ShapeOf(store, transition)).ToShape.ModelElement);
                Assert.Null(selected);
            }
        }

        [Fact]
        public void Builders_RefuseRepeatsAndASecondBase()
        {
            using (Store store = NewStore())
            {
                SmallGame(store, (g, s, a, b) =>
                {
                    // S→A already exists, so a repeat is refused and Connect throws. The reverse
                    // A→S and the self-link A→A are allowed, and a Game cannot be a source.
                    Assert.False(TransitionBuilder.CanAcceptSourceAndTarget(s, a));
                    Assert.True(TransitionBuilder.CanAcceptSourceAndTarget(a, s));
                    Assert.True(TransitionBuilder.CanAcceptSourceAndTarget(a, a));
                    Assert.False(TransitionBuilder.CanAcceptSourceAndTarget(g, a));
                    Assert.Throws<InvalidOperationException>(() => TransitionBuilder.Connect(s, a));

                    // Once A has B as its base, A accepts no second base, whether S or B. B can
                    // still take A as its base.
                    Assert.IsType<Inheritance>(InheritanceBuilder.Connect(a, b));
                    Assert.False(InheritanceBuilder.CanAcceptSourceAndTarget(a, s));
                    Assert.False(InheritanceBuilder.CanAcceptSourceAndTarget(a, b));
                    Assert.True(InheritanceBuilder.CanAcceptSourceAndTarget(b, a));
                });
            }
        }

        [Fact]
        public void Closures_CopyAndDeleteFollowTheScreensAndTriggers()
        {
            using (Store store = NewStore())
            {
                Game game = LoadSample(store);
                DomainModel model = store.GetDomainModel<GameDefinitionDSLDomainModel>();
                // Both filters are built for a closure rooted at the game.
                IElementVisitorFilter copy = model.GetClosureFilter(ClosureType.CopyClosure, new ModelElement[] { game });
                IElementVisitorFilter delete = model.GetClosureFilter(ClosureType.DeleteClosure, new ModelElement[] { game });
                DomainDataDirectory data = store.DomainDataDirectory;
                Screen start = Screen(game, "StartScreen");
                Transition transition = Transition.GetLinksToTargetScreens(start)[0];

                // The copy closure follows the game to its screens and a transition to its
                // trigger, but does not decide on following a transition to its target screen.
                Assert.Equal(VisitorFilterResult.Yes, copy.ShouldVisitRolePlayer(null, game, GameHasScreens.GetLink(game, start), data.GetDomainRole(GameHasScreens.ScreenDomainRoleId), start));
                Assert.Equal(VisitorFilterResult.Yes, copy.ShouldVisitRolePlayer(null, transition, TransitionHasTransitionTrigger.GetLinkToTransitionTrigger(transition), data.GetDomainRole(TransitionHasTransitionTrigger.TransitionTriggerDomainRoleId), transition.TransitionTrigger));
                Assert.Equal(VisitorFilterResult.DoNotCare, copy.ShouldVisitRolePlayer(null, start, transition, data.GetDomainRole(Transition.TargetScreenDomainRoleId), transition.TargetScreen));
                // The delete closure follows a screen's outgoing transitions. It does not itself
                // follow a transition on to its target screen.
                Assert.Equal(VisitorFilterResult.Yes, delete.ShouldVisitRelationship(null, start, data.GetDomainRole(Transition.SourceScreenDomainRoleId), data.GetDomainRelationship(Transition.DomainClassId), transition));
                Assert.Equal(VisitorFilterResult.DoNotCare, delete.ShouldVisitRolePlayer(null, start, transition, data.GetDomainRole(Transition.TargetScreenDomainRoleId), transition.TargetScreen));
            }
        }

        [Fact]
        public void DirectiveProcessor_GivesATemplateTheGameOfItsModelFile()
        {
            // The processor is registered under the name the template uses, with its class name
            // and assembly path, so the generator can load it.
            Mono.TextTemplating.TemplateGenerator generator = new Mono.TextTemplating.TemplateGenerator();
            generator.AddDirectiveProcessor("GameDefinitionDSLDirectiveProcessor", typeof(GameDefinitionDSLDirectiveProcessor).FullName, typeof(GameDefinitionDSLDirectiveProcessor).Assembly.Location);
            string template = Path.Combine(Samples, "Screens.tt");
            // Passed by ref, so ProcessTemplate may change the output file name.
            string outputFile = Path.ChangeExtension(template, ".txt");
            string output;
            generator.ProcessTemplate(template, File.ReadAllText(template), ref outputFile, out output);
            // The errors are joined into the failure message so a failing run shows them.
            Assert.False(generator.Errors.HasErrors, string.Join("\n", generator.Errors.Cast<System.CodeDom.Compiler.CompilerError>()));
            Assert.StartsWith("Game DemoGame, namespace ObnoRex.DemoGame", output);
            // Carriage returns are stripped so the "\n" in the expected text matches whatever line
            // endings the template writes.
            Assert.Contains("Screen BonusScreen (Regular, inherits MainScreen)\n    -> EndScreen on 30 seconds", output.Replace("\r", ""));
        }

        [Fact]
        public void DteHelper_WithoutTheIde_GivesNoNamespaceAndNoAssets()
        {
            // With no DTE, the new game's namespace is empty and no texture asset names are found.
            using (Store store = NewStore(false))
            {
                Game game = null;
                Change(store, () => game = new Game(store));
                Assert.Equal("", game.Namespace);
                Assert.Empty(DteHelper.GetAssetNamesUnderContentSubfolder("Textures"));
            }
        }
    }
}
