using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace JALMERA.FeatureModelDSL
{
	#region Connect connector shape class

	/// <summary>
	/// A diagram shape connector that represents a valid relationship between logical elements in the domain.
	/// </summary>
	/// <remarks>Each instance of this class directly corresponds to an instance of the <see cref="JALMERA.FeatureModelDSL.ConnectConnector"/> domain class.</remarks>
	[DomainObjectId("e04ab2cb-305e-4486-b553-3f87e0362116")]
	[DomainModelOwner(typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel))]
	[DisplayNameResource("JALMERA.FeatureModelDSL.ConnectConnector.DisplayName", typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel), "JALMERA.FeatureModelDSL.GeneratedCode.DomainModelResx")]
	[DescriptionResource("JALMERA.FeatureModelDSL.ConnectConnector.Description", typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel), "JALMERA.FeatureModelDSL.GeneratedCode.DomainModelResx")]
	[CLSCompliant(true)]
	public abstract class ConnectConnectorBase : global::Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape
	{
		/// <summary>
		/// The DomainClass.Id for this diagram class.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xe04ab2cb, 0x305e, 0x4486, 0xb5, 0x53, 0x3f, 0x87, 0xe0, 0x36, 0x21, 0x16);

		#region Styles and custom resource accessors

		/// <summary>
		/// Returns the class StyleSet for this shape.
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			get
			{
				// The style set is built once on first access and then shared by all instances of
				// this class.
				global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet localref = classStyleSet;
				// The cast to object forces a reference comparison with null, bypassing any
				// equality operator StyleSet may define.
				return (object)localref != null ? localref : (classStyleSet = CreateClassStyleSet());
			}
		}

		/// <summary>
		/// Declared separately in each class, so the two connector types never share a style set.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;

		#endregion

		#region ShapeFields

		/// <summary>
		/// Gets/creates the list of shape fields for this shape.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			get
			{
				global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> localref = shapeFields;
				// Built once on first access and shared by all instances of this class.
				return localref != null ? localref : (shapeFields = CreateShapeFields());
			}
		}

		/// <summary>
		/// Static and declared separately in each class, so each connector type keeps its own field
		/// list.
		/// </summary>
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;

		#endregion

		#region Decorators

		/// <summary>
		/// Fired when the list of decorators is first instantiated.
		/// </summary>
		/// <remarks>The <see cref="DecoratorsInitialized"/> event is fired once, when the shared list of decorators is first created.
		/// </remarks>
		public static event global::System.EventHandler DecoratorsInitialized;
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;

		/// <summary>
		/// Gets/creates the list of decorators for this shape.  Fires the <see cref="DecoratorsInitialized"/> event the first time the list is created.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
		{
			get
			{
				// Copying the field to a local means the value returned is the one read or created
				// in this call, even if the field is reassigned later.
				global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> localref = decorators;
				if (localref == null)
				{
					// The list is static, so it is built once per class and shared by every
					// instance; later changes to it affect all connectors of this type.
					decorators = localref = CreateDecorators();
					// Handlers must subscribe before the first instance reads Decorators;
					// subscribing afterwards never sees the event, because it is raised only when
					// the list is created. The sender is whichever instance triggered creation.
					if (DecoratorsInitialized != null)
						DecoratorsInitialized(this, global::System.EventArgs.Empty);
				}
				return localref;
			}
		}

		/// <summary>
		/// Finds a decorator by its <see cref="Decorator.Name"/> property within the decorators list.
		/// </summary>
		/// <remarks>Can only be used after the list of decorators has instantiated
		/// (usually at some point after the constructor).</remarks>
		/// <param name="decoratorName">The name of the desired decorator.</param>
		/// <returns>The decorator with the specified name,
		/// or <see langword="null"/> if the list has not been created or a decorator of that name can not be found.</returns>
		public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindConnectConnectorDecorator(string decoratorName)
		{
			// Returns null until some instance has read Decorators, even when a decorator with
			// that name will exist.
			return decorators == null ? null : FindDecorator(decorators, decoratorName);
		}

		#endregion

		#region Styles

		/// <summary>
		/// Assigns default styles to the class.
		/// </summary>
		protected override void InitializeResources(global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet)
		{
			// The base runs first so the pen override below replaces the default connection-line
			// pen instead of being overwritten by it.
			base.InitializeResources(classStyleSet);
			// Changes only the line width; the other pen settings come from the base.
			classStyleSet.OverridePen(DiagramPens.ConnectionLine, new PenSettings { Width = (float)0.02 });
		}

		#endregion

		#region Instance construction

		/// <summary>
		/// Constructs a new ConnectConnectorBase instance in the given partition.
		/// </summary>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		protected ConnectConnectorBase(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		/// <summary>
		/// Gets the preferred default routing style for shapes of this type.
		/// </summary>
		/// <value><see cref="P:Microsoft.VisualStudio.Modeling.Diagrams.LinkShape.DefaultRoutingStyle"/></value>
		[global::System.CLSCompliant(false)]
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.GraphObject.VGRoutingStyle DefaultRoutingStyle
		{
			// Straight routing draws a single segment between the two ends, with no right-angle
			// bends.
			get { return global::Microsoft.VisualStudio.Modeling.Diagrams.GraphObject.VGRoutingStyle.VGRouteStraight; }
		}

		#endregion
	}
	#endregion // Connect connector shape class

	#region Constraint Connector shape class

	/// <summary>
	/// A diagram shape connector that represents a valid relationship between logical elements in the domain.
	/// </summary>
	/// <remarks>Each instance of this class directly corresponds to an instance of the <see cref="JALMERA.FeatureModelDSL.ConstraintConnector"/> domain class.</remarks>
	[DomainObjectId("55757f59-39bb-41a9-bd54-24378a33aad5")]
	[DomainModelOwner(typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel))]
	[DisplayNameResource("JALMERA.FeatureModelDSL.ConstraintConnector.DisplayName", typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel), "JALMERA.FeatureModelDSL.GeneratedCode.DomainModelResx")]
	[DescriptionResource("JALMERA.FeatureModelDSL.ConstraintConnector.Description", typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel), "JALMERA.FeatureModelDSL.GeneratedCode.DomainModelResx")]
	[CLSCompliant(true)]
	public class ConstraintConnector : global::Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape
	{
		/// <summary>
		/// The DomainClass.Id for this diagram class.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x55757f59, 0x39bb, 0x41a9, 0xbd, 0x54, 0x24, 0x37, 0x8a, 0x33, 0xaa, 0xd5);

		#region Constructors

		/// <summary>
		/// Creates a new instance of <see cref="ConstraintConnector"/> in the default partition of the specified store.
		/// </summary>
		/// <param name="store">Store in which to create ConstraintConnector instances.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the instance has been created.</param>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		public ConstraintConnector(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments) : 
			this((store != null ? store.DefaultPartitionForClass(DomainClassId) : null), propertyAssignments)
		{
		}

		/// <summary>
		/// Initializes a new instance of <see cref="ConstraintConnector"/> in the specified partition.
		/// </summary>
		/// <param name="partition">Partition where the instance should be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the instance has been initialized.</param>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		public ConstraintConnector(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		#endregion

		#region Styles and custom resource accessors

		/// <summary>
		/// Returns the class StyleSet for this shape.
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			get
			{
				global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet localref = classStyleSet;
				// Same lazy, shared creation as the other connector; this class keeps its own
				// cache.
				return (object)localref != null ? localref : (classStyleSet = CreateClassStyleSet());
			}
		}

		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;

		#endregion

		#region ShapeFields

		/// <summary>
		/// Gets/creates the list of shape fields for this shape.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			get
			{
				global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> localref = shapeFields;
				return localref != null ? localref : (shapeFields = CreateShapeFields());
			}
		}

		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;

		#endregion

		#region Decorators

		/// <summary>
		/// Fired when the list of decorators is first instantiated.
		/// </summary>
		/// <remarks>The <see cref="DecoratorsInitialized"/> event is fired once, when the shared list of decorators is first created.
		/// </remarks>
		public static event global::System.EventHandler DecoratorsInitialized;
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;

		/// <summary>
		/// Gets/creates the list of decorators for this shape.  Fires the <see cref="DecoratorsInitialized"/> event the first time the list is created.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
		{
			get
			{
				global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> localref = decorators;
				if (localref == null)
				{
					decorators = localref = CreateDecorators();
					if (DecoratorsInitialized != null)
						DecoratorsInitialized(this, global::System.EventArgs.Empty);
				}
				return localref;
			}
		}

		/// <summary>
		/// Finds a decorator by its <see cref="Decorator.Name"/> property within the decorators list.
		/// </summary>
		/// <remarks>Can only be used after the list of decorators has instantiated
		/// (usually at some point after the constructor).</remarks>
		/// <param name="decoratorName">The name of the desired decorator.</param>
		/// <returns>The decorator with the specified name,
		/// or <see langword="null"/> if the list has not been created or a decorator of that name can not be found.</returns>
		public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindConstraintConnectorDecorator(string decoratorName)
		{
			return decorators == null ? null : FindDecorator(decorators, decoratorName);
		}

		#endregion
		#region Instance construction

		/// <summary>
		/// Attaches each decorator that requires a host shape to this shape on initialization.
		/// </summary>
		public override void OnInitialize()
		{
			base.OnInitialize();
			// Reading Decorators here creates the shared list on the first instance initialized,
			// which also fires DecoratorsInitialized from inside this call.
			foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator createdDecorator in Decorators)
			{
				// Only decorators that need a host shape are attached; the others are drawn
				// without one.
				if (createdDecorator.RequiresHost)
					createdDecorator.ConfigureHostShape(this);
			}
		}
		#endregion
		#region Styles

		/// <summary>
		/// Assigns default styles to the class.
		/// </summary>
		protected override void InitializeResources(global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet)
		{
			base.InitializeResources(classStyleSet);
			// The same width as the plain connector, but dashed, which is what tells constraint
			// lines apart from plain connections.
			classStyleSet.OverridePen(DiagramPens.ConnectionLine, new PenSettings { Width = (float)0.02, DashStyle = global::System.Drawing.Drawing2D.DashStyle.Dash });
		}

		/// <summary>
		/// Assigns default styles to the instance prior to construction.
		/// </summary>
		protected override void InitializeInstanceResources()
		{
			base.InitializeInstanceResources();
			// No decoration at the source end and an open arrow at the target end, each 0.1 by 0.1
			// diagram units; the direction of the arrow therefore depends on which element is the
			// link's target.
			SetDecorators(null, new SizeD(0.1, 0.1), LinkDecorator.DecoratorEmptyArrow, new SizeD(0.1, 0.1), false);

		}
		#endregion


		#region ShapeFields

		/// <summary>
		/// Initializes the list of shape fields for this shape
		/// </summary>
		/// <param name="shapeFields">The IList to populate with fields</param>
		protected override void InitializeShapeFields(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields)
		{
			// Adds no fields of its own; the label is a decorator field created in
			// InitializeDecorators.
			base.InitializeShapeFields(shapeFields); //include fields from parent
		}
		#endregion
		#region Decorators

		/// <summary>
		/// Initializes a list of <see cref="Decorator"/> objects to associate with an instance of the ConstraintConnector shape when it is created.
		/// </summary>
		/// <remarks>
		/// Each <see cref="Decorator"/> added to the list during initialization is created as an aggregated child object
		/// to the ConstraintConnector shape when the ConstraintConnector shape is created.
		/// </remarks>
		/// <param name="shapeFields">The shape's field list. This passed to the decorator constructor to associate it with the shape when it is aggregated.
		/// Because initialization is done using a temporary field collection, it is not possible to add new fields to this list.</param>
		/// <param name="decorators">The list of decorators to add to.</param>
		protected override void InitializeDecorators(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields, global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators)
		{
			// Parent decorators are added first, so this label follows them in the list.
			base.InitializeDecorators(shapeFields, decorators); //include decorators from parent

			// The name "ConstraintDecorator" is the key FindConstraintConnectorDecorator matches,
			// so renaming it breaks lookups by that string.
			TextField constraintDecoratorField = new TextField("ConstraintDecorator");
			// The default text is read from the domain model's resources when the list is built,
			// not per instance.
			constraintDecoratorField.DefaultText = global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel.SingletonResourceManager.GetString("ConstraintConnectorConstraintDecoratorDefaultText");
			// Focusable lets the label take keyboard focus on the diagram rather than only its
			// connector.
			constraintDecoratorField.DefaultFocusable = true;
			constraintDecoratorField.DefaultAutoSize = true;
			// A minimum of one line by one character keeps the auto-sized label from collapsing to
			// zero size when its text is empty, so it stays visible and selectable.
			constraintDecoratorField.AnchoringBehavior.MinimumHeightInLines = 1;
			constraintDecoratorField.AnchoringBehavior.MinimumWidthInCharacters = 1;
			// Marked invisible to accessibility clients.
			constraintDecoratorField.DefaultAccessibleState = global::System.Windows.Forms.AccessibleStates.Invisible;

			// Anchored at the midpoint of the connector with a zero offset, so the label follows
			// the line as either end moves.
			Decorator decorator = new ConnectorDecorator(constraintDecoratorField, ConnectorDecoratorPosition.Center, PointD.Empty);

			// Added to the shared list, so every ConstraintConnector gets this label.
			decorators.Add(decorator);
		}
		#endregion
	}
	#endregion // Constraint Connector shape class
}
