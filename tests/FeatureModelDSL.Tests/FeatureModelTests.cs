using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing.Design;
using System.IO;
using System.Linq;
using System.Text;
using System.Windows.Forms;
using System.Windows.Forms.Design;
using DteStandIn;
using JALMERA.FeatureModelDSL;
using JALMERA.FeatureModelDSL.CustomTypeEditors;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Xunit;

namespace FeatureModelDSL.Tests
{
    /// <summary>
    /// The designer's jobs as the example joins them: a store with the domain model and its diagram
    /// rules, the sample files (copied to a folder of their own) loaded and saved through the
    /// serialization helper, and the diagram's tools, double-click and type editor.
    /// </summary>
    public sealed class FeatureModelTests : IDisposable
    {
        /// <summary>
        /// The GUID gives each test its own folder, so a test may delete or rewrite samples without
        /// touching the originals or any other test.
        /// </summary>
        private readonly string folder = Path.Combine(Path.GetTempPath(), "fmtests-" + Guid.NewGuid().ToString("N"));
        private readonly List<string> openedFiles = new List<string>();
        private readonly IServiceProvider services;

        public FeatureModelTests()
        {
            Directory.CreateDirectory(folder);
            // Copies every file of the output's samples folder; the tests below edit, delete and
            // list these copies, and the file editor test expects its list to be Bad.fm, Car.fm
            // and Transmission.fm.
            foreach (string file in Directory.GetFiles(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "samples")))
            {
                File.Copy(file, Path.Combine(folder, Path.GetFileName(file)));
            }
            services = new Services(StandInDte.Create(folder, openedFiles.Add));
            // This is process-wide state: static designer code that asks Package.GetGlobalService
            // for the DTE reaches this provider until Dispose sets it back to null.
            Microsoft.VisualStudio.Shell.ServiceProvider.GlobalProvider = services;
        }

        public void Dispose()
        {
            Microsoft.VisualStudio.Shell.ServiceProvider.GlobalProvider = null;
            // Recursive, so it also removes any file a test wrote here, such as Saved.fm and
            // Saved.fm.diagram.
            Directory.Delete(folder, true);
        }

        private string SampleFile(string name)
        {
            return Path.Combine(folder, name);
        }

        private Store NewStore()
        {
            Store store = new Store(services, typeof(CoreDesignSurfaceDomainModel), typeof(FeatureModelDSLDomainModel));
            // Turns on the diagram rules for this store; the tests that look for shapes of
            // elements added after the load rely on them.
            FeatureModelDSLDomainModel.EnableDiagramRules(store);
            return store;
        }

        private FeatureModel Load(Store store, string modelFile, SerializationResult result, out FeatureModelDSLDiagram diagram)
        {
            FeatureModel model;
            // The second argument makes this a serializing transaction, the kind the load runs in;
            // without any transaction the helper throws, as LoadOutsideATransactionIsRefused
            // checks.
            using (Transaction transaction = store.TransactionManager.BeginTransaction("Load", true))
            {
                // The diagram path is the model path plus ".diagram", so Car.fm gives
                // Car.fm.diagram; load problems are reported in result, as the error tests show.
                model = FeatureModelDSLSerializationHelper.Instance.LoadModelAndDiagram(result, store, modelFile, modelFile + ".diagram", null, null, null);
                transaction.Commit();
            }
            // The null check covers a load that gave no model; otherwise the diagram is the
            // model's presentation of the diagram type.
            diagram = model == null ? null : PresentationViewsSubject.GetPresentation(model).OfType<FeatureModelDSLDiagram>().FirstOrDefault();
            return model;
        }

        private FeatureModel LoadCar(out FeatureModelDSLDiagram diagram)
        {
            SerializationResult result = new SerializationResult();
            FeatureModel model = Load(NewStore(), SampleFile("Car.fm"), result, out diagram);
            // Every test built on this helper starts from a load with no messages at all, warnings
            // included.
            Assert.Empty(result);
            return model;
        }

        private static Feature Feature(FeatureModel model, string name)
        {
            // Single throws when no feature or more than one feature has the name, so a misspelled
            // name fails the test here.
            return model.FeatureModelElements.OfType<Feature>().Single(f => f.Name == name);
        }

        private static T ShapeOf<T>(ModelElement element) where T : ShapeElement
        {
            // Single requires the element to have exactly one presentation of that shape type.
            return PresentationViewsSubject.GetPresentation(element).OfType<T>().Single();
        }

        private static string Text(ShapeElement shape, string decorator)
        {
            // Finds the decorator by name among the shape's decorators and returns the text its
            // field shows for this shape, e.g. "[0..2]" for an alternative's MinMaxDecorator after
            // Min is set to 0.
            return ((TextField)ShapeElement.FindDecorator(shape.Decorators, decorator).Field).GetDisplayText(shape);
        }

        private static void InTransaction(Store store, Action action)
        {
            // An ordinary transaction, not a serializing one. If the action throws, as a failed
            // assert inside it does, Commit is skipped and disposing the transaction rolls the
            // changes back.
            using (Transaction transaction = store.TransactionManager.BeginTransaction("Test"))
            {
                action();
                transaction.Commit();
            }
        }

        #region Load, load with diagram, save

        [Fact]
        public void LoadModelReadsFeaturesAlternativeSubElementsAndConstraint()
        {
            Store store = NewStore();
            SerializationResult result = new SerializationResult();
            FeatureModel model;
            using (Transaction transaction = store.TransactionManager.BeginTransaction("Load", true))
            {
                // LoadModel reads only the model file, so this test builds no diagram.
                model = FeatureModelDSLSerializationHelper.Instance.LoadModel(result, store, SampleFile("Car.fm"), null, null, null);
                transaction.Commit();
            }

            Assert.Empty(result);
            Assert.Equal("Car", model.Name);
            // The sequence is compared in order, so the load must keep Car's sub-features in this
            // order.
            Assert.Equal(new[] { "Engine", "Radio", "Transmission", "Trailer hitch" },
                FeatureModelElementReferencesSubFeatureModelElements.GetSubFeatureModelElements(Feature(model, "Car")).Cast<Feature>().Select(f => f.Name));
            Alternative alternative = (Alternative)FeatureModelElementReferencesSubFeatureModelElements.GetSubFeatureModelElements(Feature(model, "Engine")).Single();
            Assert.Equal("[1..2]", alternative.MinMaxIntervalText);
            Assert.Equal(new[] { "Petrol", "Electric" }, FeatureModelElementReferencesSubFeatureModelElements.GetSubFeatureModelElements(alternative).Cast<Feature>().Select(f => f.Name));
            Assert.Equal(Occurence.Optional, Feature(model, "Radio").Occurence);
            Assert.Equal("Transmission.fm", Feature(model, "Transmission").DefinitionFeatureModelFile);
            // Electric has exactly one link to a constrained feature; its kind and target are then
            // checked.
            Constrains constraint = Constrains.GetLinksToConstrainedFeatures(Feature(model, "Electric")).Single();
            Assert.Equal("Requires", constraint.Constraint);
            Assert.Same(Feature(model, "Radio"), constraint.TargetFeature);
        }

        [Theory]
        [InlineData(false)]
        [InlineData(true)]
        public void DiagramMissingOrEmptyGetsShapesAndConnectorsFromFixUp(bool emptyFile)
        {
            // Deleting the copy covers the missing case, and the empty case then writes a
            // zero-length diagram file; in both, every shape and connector must come from the
            // model.
            File.Delete(SampleFile("Car.fm.diagram"));
            if (emptyFile)
            {
                File.WriteAllText(SampleFile("Car.fm.diagram"), string.Empty);
            }
            FeatureModelDSLDiagram diagram;
            FeatureModel model = LoadCar(out diagram);

            // 8 matches the seven features (Car, its four sub-features, Petrol and Electric) plus
            // the alternative; 7 matches four links from Car, one from Engine to the alternative
            // and two from the alternative.
            Assert.Equal(8, diagram.NestedChildShapes.OfType<NodeShape>().Count());
            Assert.Equal(7, diagram.NestedChildShapes.OfType<ConnectConnector>().Count());
            ConstraintConnector connector = diagram.NestedChildShapes.OfType<ConstraintConnector>().Single();
            Assert.Same(ShapeOf<FeatureShape>(Feature(model, "Electric")), connector.FromShape);
            Assert.Same(ShapeOf<FeatureShape>(Feature(model, "Radio")), connector.ToShape);
            Assert.Equal("Requires", Text(connector, "ConstraintDecorator"));
        }

        [Fact]
        public void SavedModelAndDiagramEqualTheFilesTheyWereLoadedFrom()
        {
            FeatureModelDSLDiagram diagram;
            FeatureModel model = LoadCar(out diagram);
            string savedModel = Path.Combine(folder, "Saved.fm");
            SerializationResult result = new SerializationResult();

            // Both files are written under new names in the test folder, so they can be compared
            // with the untouched sample copies.
            FeatureModelDSLSerializationHelper.Instance.SaveModelAndDiagram(result, model, savedModel, diagram, savedModel + ".diagram");

            Assert.False(result.Failed);
            // The texts are compared exactly, so any change in the serializer's formatting,
            // attribute order or written values breaks this assert.
            Assert.Equal(File.ReadAllText(SampleFile("Car.fm")), File.ReadAllText(savedModel));
            Assert.Equal(File.ReadAllText(SampleFile("Car.fm.diagram")), File.ReadAllText(savedModel + ".diagram"));
            Assert.Equal(File.ReadAllText(SampleFile("Car.fm")).TrimStart('\uFEFF'), FeatureModelDSLSerializationHelper.Instance.GetSerializedModelString(model, Encoding.UTF8));
        }

        #endregion

        #region Serialization rules and errors

        [Fact]
        public void BadAttributeValuesAndAFullFormLinkAreReportedAsWarnings()
        {
            FeatureModelDSLDiagram diagram;
            SerializationResult result = new SerializationResult();
            FeatureModel model = Load(NewStore(), SampleFile("Bad.fm"), result, out diagram);

            Assert.False(result.Failed);
            Assert.All(result, m => Assert.Equal(SerializationMessageKind.Warning, m.Kind));
            // Index 3 of an apostrophe split is the second quoted name: "X 'a' of 'b' Y" splits
            // into "X ", "a", " of ", "b", " Y", giving "b", the attribute.
            Assert.Equal(new[] { "occurence", "isReference", "min" }, result.Take(3).Select(m => m.Message.Split('\'')[3]));
            // The last warning concerns a link written in full form, which still loads: Wheels
            // ends up under the alternative, as the final assert shows.
            Assert.Contains("found in full form", result.Last().Message);
            Feature wheels = Feature(model, "Wheels");
            // The rejected attribute values leave Mandatory, false and 1, which these asserts
            // expect.
            Assert.Equal(Occurence.Mandatory, wheels.Occurence);
            Assert.False(wheels.IsReference);
            Alternative alternative = model.FeatureModelElements.OfType<Alternative>().Single();
            Assert.Equal(1, alternative.Min);
            Assert.Same(alternative, FeatureModelElementReferencesSubFeatureModelElements.GetParentFeatureModelElement(wheels));
        }

        [Theory]
        [InlineData("dslVersion=\"1.0.0.0\"", "dslVersion=\"2.0.0.0\"", "version 2.0.0.0")]
        [InlineData("<featureMoniker name=\"/Car/Radio\" />", "<featureMoniker name=\"/Car/Stereo\" />", "'/Car/Stereo' names no element")]
        [InlineData("<alternative Id=\"6d3b6a1e-2f0c-4c39-9a57-0b8f1c9d2e41\"", "<alternative Id=\"not-a-guid\"", "'not-a-guid' of 'Id'")]
        public void BrokenModelFileFailsTheLoadWithItsError(string text, string replacement, string error)
        {
            string file = SampleFile("Car.fm");
            // Replace changes nothing when the text is missing from Car.fm, and the load would
            // then succeed and fail the test, so each row's text must match the sample exactly.
            File.WriteAllText(file, File.ReadAllText(file).Replace(text, replacement));
            SerializationResult result = new SerializationResult();
            FeatureModelDSLDiagram diagram;

            Load(NewStore(), file, result, out diagram);

            Assert.True(result.Failed);
            // Failed alone is not enough: one error message must contain the row's text.
            Assert.Contains(result, m => m.Kind == SerializationMessageKind.Error && m.Message.Contains(error));
        }

        [Fact]
        public void LoadOutsideATransactionIsRefused()
        {
            // No transaction is open here, so the helper refuses the load.
            Assert.Throws<InvalidOperationException>(() => FeatureModelDSLSerializationHelper.Instance.LoadModelAndDiagram(
                new SerializationResult(), NewStore(), SampleFile("Car.fm"), SampleFile("Car.fm.diagram"), null, null, null));
        }

        #endregion

        #region Domain model: factories, closures, fix-up rules

        [Fact]
        public void DomainModelCreatesItsElementsAndLinksAndRefusesOtherTypes()
        {
            Store store = NewStore();
            FeatureModelDSLDomainModel domainModel = (FeatureModelDSLDomainModel)store.GetDomainModel(FeatureModelDSLDomainModel.DomainModelId);
            InTransaction(store, () =>
            {
                Feature feature = (Feature)domainModel.CreateElement(store.DefaultPartition, typeof(Feature), null);
                Alternative alternative = (Alternative)domainModel.CreateElement(store.DefaultPartition, typeof(Alternative), null);
                // The link is built from role assignments by role id, with the feature as source
                // and the alternative as target; the parent lookup below shows that the roles
                // landed that way.
                ElementLink link = domainModel.CreateElementLink(store.DefaultPartition, typeof(FeatureModelElementReferencesSubFeatureModelElements),
                    new[] { new RoleAssignment(FeatureModelElementReferencesSubFeatureModelElements.SourceFeatureModelElementDomainRoleId, feature),
                            new RoleAssignment(FeatureModelElementReferencesSubFeatureModelElements.TargetFeatureModelElementDomainRoleId, alternative) }, null);
                Assert.Same(feature, FeatureModelElementReferencesSubFeatureModelElements.GetParentFeatureModelElement(alternative));
                // FeatureModelElement itself is refused, and the message must start with this
                // exact text.
                ArgumentException error = Assert.Throws<ArgumentException>(() => domainModel.CreateElement(store.DefaultPartition, typeof(FeatureModelElement), null));
                Assert.StartsWith("Unrecognized element type FeatureModelElement.", error.Message);
            });
        }

        [Fact]
        public void DeletingTheModelDeletesItsElementsAndTheirShapes()
        {
            FeatureModelDSLDiagram diagram;
            FeatureModel model = LoadCar(out diagram);
            // Taken before the delete so the same elements can be checked afterwards.
            List<FeatureModelElement> elements = model.FeatureModelElements.ToList();

            InTransaction(model.Store, () => model.Delete());

            Assert.All(elements, e => Assert.True(e.IsDeleted));
            // No shape on the diagram may remain undeleted once the model is gone.
            Assert.DoesNotContain(diagram.NestedChildShapes, s => !s.IsDeleted);
        }

        [Fact]
        public void FixUpRulesAddShapesAndFollowPropertyAndRolePlayerChanges()
        {
            FeatureModelDSLDiagram diagram;
            FeatureModel model = LoadCar(out diagram);
            Alternative alternative = model.FeatureModelElements.OfType<Alternative>().Single();
            Constrains constraint = Constrains.GetLinksToConstrainedFeatures(Feature(model, "Electric")).Single();
            // Set inside the lambda and read only after InTransaction has run it.
            Feature gps = null;

            InTransaction(model.Store, () =>
            {
                // All four changes commit together, and the asserts below run only after that
                // commit.
                gps = new Feature(model.Partition);
                gps.Name = "GPS";
                gps.Occurence = Occurence.Optional;
                model.FeatureModelElements.Add(gps);
                alternative.Min = 0;
                constraint.Constraint = "Excludes";
                constraint.TargetFeature = gps;
            });

            FeatureShape gpsShape = ShapeOf<FeatureShape>(gps);
            Assert.Same(diagram, gpsShape.Diagram);
            Assert.Equal("GPS", Text(gpsShape, "NameDecorator"));
            Assert.True(ShapeElement.FindDecorator(gpsShape.Decorators, "OptionalDecorator").Field.GetVisible(gpsShape));
            Assert.False(ShapeElement.FindDecorator(gpsShape.Decorators, "MandatoryDecorator").Field.GetVisible(gpsShape));
            // Min was 1, shown as "[1..2]"; setting it to 0 makes the decorator show "[0..2]".
            Assert.Equal("[0..2]", Text(ShapeOf<AlternativeShape>(alternative), "MinMaxDecorator"));
            ConstraintConnector connector = ShapeOf<ConstraintConnector>(constraint);
            Assert.Equal("Excludes", Text(connector, "ConstraintDecorator"));
            // Changing the target role player moves the connector's end to the new feature's
            // shape.
            Assert.Same(gpsShape, connector.ToShape);
        }

        #endregion

        #region Diagram tools, double-click, type editor, toolbox

        [Theory]
        [InlineData("ConnectToolboxItem", "Radio", "Car", true)]
        [InlineData("ConnectToolboxItem", "Radio", "Engine", false)]
        [InlineData("ConstraintToolboxItem", "Radio", "Petrol", true)]
        [InlineData("ConstraintToolboxItem", "Radio", null, false)]
        public void ConnectToolsLinkOnlyTheShapesTheirRelationshipAllows(string tool, string source, string target, bool connects)
        {
            FeatureModelDSLDiagram diagram;
            FeatureModel model = LoadCar(out diagram);
            // Tools are looked up by full name: the namespace, then the tool, e.g.
            // "JALMERA.FeatureModelDSL.ConnectToolboxItem".
            ToolboxItem item = new FeatureModelDSLToolboxHelper(services).GetToolboxItem("JALMERA.FeatureModelDSL." + tool, model.Store);
            bool used = false;
            DiagramView view = new DiagramView(diagram);
            view.Toolbox = StandInProxy.Create<IToolboxService>(new Dictionary<string, Func<object[], object>>
            {
                { "GetSelectedToolboxItem", args => item },
                { "SelectedToolboxItemUsed", args => { used = true; return null; } },
            });
            ShapeElement sourceShape = ShapeOf<FeatureShape>(Feature(model, source));
            // A null target in a row stands for the alternative's shape, the only alternative in
            // Car.fm.
            ShapeElement targetShape = target == null ? (ShapeElement)ShapeOf<AlternativeShape>(model.FeatureModelElements.OfType<Alternative>().Single()) : ShapeOf<FeatureShape>(Feature(model, target));

            Guid relationship = tool == "ConnectToolboxItem" ? FeatureModelElementReferencesSubFeatureModelElements.DomainClassId : Constrains.DomainClassId;
            // Counted before connecting, so the assert below can expect one more link, or the same
            // number when the connection is refused.
            int links = model.Store.ElementDirectory.FindElements(relationship, false).Count;

            // Entering the view with a tool selected makes the diagram's active mouse action that
            // tool's connect action, which the cast and the type name check confirm.
            diagram.OnViewMouseEnter(new DiagramPointEventArgs(view.DiagramClientView, new PointD(0, 0)));
            ConnectAction action = (ConnectAction)view.DiagramClientView.ActiveMouseAction;
            Assert.Equal(tool == "ConnectToolboxItem" ? "ConnectConnectAction" : "ConstraintConnectAction", action.GetType().Name);
            // By the rows, Radio connects to Car but not to Engine, and a constraint goes from
            // Radio to Petrol but not to the alternative.
            Assert.Equal(connects, action.Connect(sourceShape, targetShape));

            // The item counts as used in every row, even when no link results.
            Assert.True(used);
            Assert.Equal(connects ? links + 1 : links, model.Store.ElementDirectory.FindElements(relationship, false).Count);
        }

        [Fact]
        public void DoubleClickOnAReferenceFeatureOpensItsDefinitionThroughTheDte()
        {
            FeatureModelDSLDiagram diagram;
            FeatureModel model = LoadCar(out diagram);
            DiagramView view = new DiagramView(diagram);

            ShapeOf<FeatureShape>(Feature(model, "Transmission")).OnDoubleClick(new DiagramPointEventArgs(view.DiagramClientView, new PointD(0, 0)));

            // Exactly one file is opened, given as its full path in the test folder.
            Assert.Equal(new[] { SampleFile("Transmission.fm") }, openedFiles);
        }

        [Theory]
        [InlineData(true)]
        [InlineData(false)]
        public void FileTypeEditorWritesTheChosenFileToTheFeatureOrTheModel(bool onFeatureShape)
        {
            FeatureModelDSLDiagram diagram;
            FeatureModel model = LoadCar(out diagram);
            Feature radio = Feature(model, "Radio");
            // With the diagram selected, the property is read on the diagram's element, the model;
            // with the feature shape selected, it is read on Radio.
            ShapeElement selected = onFeatureShape ? (ShapeElement)ShapeOf<FeatureShape>(radio) : diagram;
            PropertyDescriptor property = TypeDescriptor.GetProperties(selected.ModelElement)[onFeatureShape ? "DefinitionFeatureModelFile" : "ParentFeatureModelFile"];
            UITypeEditor editor = (UITypeEditor)property.GetEditor(typeof(UITypeEditor));
            // The context serves both as the descriptor context and, through its GetService, as
            // the editor service; its dialog picks Transmission.fm.
            EditorContext context = new EditorContext(selected, "Transmission.fm");

            Assert.Equal(UITypeEditorEditStyle.Modal, editor.GetEditStyle(context));
            // The context is passed again as the service provider, so the editor gets the dialog
            // handling from it.
            editor.EditValue(context, context, property.GetValue(selected.ModelElement));

            // The dialog lists the test folder's .fm files in this order; Car.fm.diagram is not
            // among them.
            Assert.Equal(new[] { "Bad.fm", "Car.fm", "Transmission.fm" }, context.Listed);
            Assert.Equal("Transmission.fm", onFeatureShape ? radio.DefinitionFeatureModelFile : model.ParentFeatureModelFile);
        }

        [Fact]
        public void ToolboxGivesItsFourToolsAndRefusesAnUnknownOne()
        {
            Store store = NewStore();
            FeatureModelDSLToolboxHelper toolbox = new FeatureModelDSLToolboxHelper(services);

            // Each display name is the tool name without namespace and suffix, e.g.
            // "JALMERA.FeatureModelDSL.FeatureToolboxItem" gives "Feature", in the order asserted.
            InTransaction(store, () => Assert.Equal(new[] { "Feature", "Connect", "Alternative", "Constraint" },
                new[] { "Feature", "Connect", "Alternative", "Constraint" }.Select(tool => toolbox.GetToolboxItem("JALMERA.FeatureModelDSL." + tool + "ToolboxItem", store).DisplayName)));
            Assert.Equal(4, FeatureModelDSLToolboxHelper.DefaultToolboxTabToolboxItemsCount);
            Assert.Equal("Feature Model DSL", FeatureModelDSLToolboxHelper.DefaultToolboxTabName);
            // An unknown name gives an InvalidOperationException whose message names it.
            InvalidOperationException error = Assert.Throws<InvalidOperationException>(() => toolbox.GetToolboxItemData("JALMERA.FeatureModelDSL.Nothing", DataFormats.GetFormat(DataFormats.Serializable)));
            Assert.Equal("The toolbox item JALMERA.FeatureModelDSL.Nothing is unknown.", error.Message);
        }

        [Fact]
        public void ToolboxFeatureDroppedOnTheModelIsEmbeddedAndGetsItsShape()
        {
            FeatureModelDSLDiagram diagram;
            FeatureModel model = LoadCar(out diagram);
            Store store = model.Store;
            ModelingToolboxItem feature;
            // Never committed, so disposing rolls the transaction back; the test keeps only the
            // item and uses its Prototype in the merge below.
            using (store.TransactionManager.BeginTransaction("Toolbox"))
            {
                feature = new FeatureModelDSLToolboxHelper(services).GetToolboxItem("JALMERA.FeatureModelDSL.FeatureToolboxItem", store);
            }

            ElementGroup group = null;
            // The merge adds the prototype's feature under the model, and the group's single root
            // is that new feature.
            InTransaction(store, () => group = new ElementOperations(store, store.DefaultPartition).Merge(model, feature.Prototype));

            Feature added = (Feature)group.RootElements.Single();
            Assert.Same(model, added.FeatureModel);
            Assert.Same(diagram, ShapeOf<FeatureShape>(added).Diagram);
        }

        #endregion

        /// <summary>
        /// The IDE services the store and the global provider answer: the DTE.
        /// </summary>
        private sealed class Services : IServiceProvider
        {
            private readonly EnvDTE.DTE dte;

            public Services(EnvDTE.DTE dte)
            {
                this.dte = dte;
            }

            public object GetService(Type serviceType)
            {
                // Only the DTE is served; every other type gives null.
                return serviceType == typeof(EnvDTE.DTE) ? dte : null;
            }
        }

        /// <summary>
        /// The property grid's part: the selected shape as the context's instance, and an editor
        /// service whose dialog picks one file and is confirmed.
        /// </summary>
        private sealed class EditorContext : ITypeDescriptorContext, IWindowsFormsEditorService
        {
            private readonly object instance;
            private readonly string choice;

            public EditorContext(object instance, string choice)
            {
                this.instance = instance;
                this.choice = choice;
            }

            /// <summary>
            /// The names the dialog listed, set by ShowDialog; null until it runs.
            /// </summary>
            public string[] Listed { get; private set; }

            public IContainer Container { get { return null; } }
            public object Instance { get { return instance; } }
            public PropertyDescriptor PropertyDescriptor { get { return null; } }
            public void OnComponentChanged() { }
            public bool OnComponentChanging() { return true; }
            /// <summary>
            /// Asking for IWindowsFormsEditorService returns this object, so the editor's modal
            /// dialog goes to ShowDialog below.
            /// </summary>
            public object GetService(Type serviceType) { return serviceType == typeof(IWindowsFormsEditorService) ? this : null; }
            public void DropDownControl(Control control) { }
            public void CloseDropDown() { }

            public DialogResult ShowDialog(Form dialog)
            {
                // The form is never shown; its list box is read and set directly. Single throws if
                // the form has no list box or more than one.
                ListBox files = dialog.Controls.OfType<ListBox>().Single();
                Listed = files.Items.Cast<string>().ToArray();
                files.SelectedItem = choice;
                // OK only if selecting the item made the form report it: selecting Transmission.fm
                // must set SelectedFeatureModelFile to Transmission.fm, and anything else gives
                // Cancel.
                return ((FrmFeatureModelFileSelector)dialog).SelectedFeatureModelFile == choice ? DialogResult.OK : DialogResult.Cancel;
            }
        }
    }
}
