namespace JALMERA.ObnoRex.GameDefinitionDSL
{
	#region ScreenShape class

	/// <summary>
	/// Screen shape
	/// </summary>
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("69432fd8-4835-4a84-8bcd-4c64d62139fb")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("JALMERA.ObnoRex.GameDefinitionDSL.ScreenShape.DisplayName", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.ScreenShape.Description", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
	public class ScreenShape : global::Microsoft.VisualStudio.Modeling.Diagrams.ImageShape
	{
		#region Constructor, domain properties

		/// <summary>
		/// Screen shape domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x69432fd8, 0x4835, 0x4a84, 0x8b, 0xcd, 0x4c, 0x64, 0xd6, 0x21, 0x39, 0xfb);

		/// <summary>
		/// Screen shape
		/// </summary>
		/// <param name="store">Store in which this instance should live.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is initialized.  These property values
		/// will be set before any constructors are called, and the properties will be set without invoking any rules.  This should only be used when
		/// creating new elements; it should not be used during deserialization.</param>
		public ScreenShape(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store == null) ? null : store.DefaultPartition, propertyAssignments)
		{
		}
		
		/// <summary>
		/// Screen shape
		/// </summary>
		/// <param name="partition">Partition in which this instance should live.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is initialized.  These property values
		/// will be set before any constructors are called, and the properties will be set without invoking any rules.  This should only be used when
		/// creating new elements; it should not be used during deserialization.</param>
		public ScreenShape(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion
		
		#region Shape style and decorators initialization
		private static global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet classStyleSet;
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;
		private static global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators;
		private static global::System.EventHandler decoratorsInitialized;

		/// <summary>
		/// Gets the style set resource for this shape.
		/// </summary>
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			get
			{
				// The style set is static and lazily created, so every ScreenShape shares a single
				// instance. Any change to it affects all screens.
				return classStyleSet ?? (classStyleSet = CreateClassStyleSet());
			}
		}

		/// <summary>
		/// Gets the collection of ShapeField instances that define the visual appearance of this shape.  The shape uses this information to display
		/// the correct putShapeField representation at any point in time.  If you want to change the ShapeFields collection for a specific instance of
		/// a shape, override CreateShapeFields instead.
		/// If you are overriding this property (which you rarely do), the property must guarantee to return the same value every time it is called -
		/// it must not return different values based on element state or anything else.  The ShapeFields property is
		/// not guaranteed to be called within a transaction, meaning that you cannot create elements, open transactions, or do anything else that
		/// marks the store as dirty.  Do any initialization of the shape in the OnInitialize method instead.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			get
			{
				// Fields are built once for the whole class. Following the rule above, a
				// per-instance change belongs in CreateShapeFields, not in this property.
				return shapeFields ?? (shapeFields = base.CreateShapeFields());
			}
		}
		/// <summary>
		/// Global notification that Decorators resource has been initialized.
		/// </summary>
		public new static event global::System.EventHandler DecoratorsInitialized
		{
			// The event is backed by a static delegate, so a subscriber stays referenced for the
			// life of the process unless it unsubscribes.
			add { decoratorsInitialized += value; }
			remove { decoratorsInitialized -= value; }
		}
		/// <summary>
		/// Gets the collection of Decorator instances that allows the shape to display decorators.  The shape uses this information at runtime
		/// when it needs to overlay specific behavior on top of a ShapeField.
		/// If you want to change the Decorators collection for a specific instance of a shape, override <see cref="CreateDecorators"/> instead.
		/// If you are overriding this property (which you rarely do), the property must guarantee to return the same value every time it is called -
		/// it must not return different values based on element state or anything else.  The Decorators property is
		/// not guaranteed to be called within a transaction, meaning that you cannot create elements, open transactions, or do anything else that
		/// marks the store as dirty.  Do any initialization of the shape in the OnInitialize method instead.
		/// </summary>
		public override global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> Decorators
		{
			get
			{
				// The decorator list is built once and shared by every ScreenShape.
				// DecoratorsInitialized fires only on that first build, so a handler added after
				// the first read of Decorators never sees it.
				if (decorators == null)
				{
					// CreateDecorators works from the shape fields, so the shape fields are
					// created here too if they do not exist yet. The decorators look up their
					// fields by name.
					decorators = base.CreateDecorators();
					if (decoratorsInitialized != null)
					{
						// Handlers get the first instance that happened to read Decorators as
						// sender, not any particular shape, because the list is static.
						decoratorsInitialized(this, global::System.EventArgs.Empty);
					}
				}
				return decorators;
			}
		}
		/// <summary>
		/// Looks for the Decorator with the specified name defined in the ScreenShape
		/// </summary>
		public static global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindScreenShapeDecorator(string decoratorName)
		{
			// This returns null until some shape has read Decorators, even though the decorator
			// names are fixed. Callers must handle a null result before any ScreenShape has been
			// drawn or initialized.
			if (decorators == null)
			{
				return null;
			}
			return global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindDecorator(decorators, decoratorName);
		}
		/// <summary>
		/// Called when the shape has been initialized and is ready for use.  If you have custom initialization code, override this method
		/// rather than the constructor, since not all shapes are created using constructors.
		/// </summary>
		public override void OnInitialize()
		{
			base.OnInitialize();
			// Reading Decorators here is what makes sure the shared list exists before host shapes
			// are configured.
			foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator in Decorators)
			{
				// Only decorators that need a host get one. Plain decorators are drawn by this
				// shape directly.
				if (decorator.RequiresHost)
				{
					decorator.ConfigureHostShape(this);
				}
			}
		}
		/// <summary>
		/// Initializes the collection of shape fields for this shape.
		/// If you are overriding this method, you should invoke the base class implementation at the top of your override.
		/// </summary>
		protected override void InitializeShapeFields(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields)
		{
			// The base fields must be added first, so the two image fields below are added on top
			// of them.
			base.InitializeShapeFields(shapeFields);
			// The field name must match the string passed to FindShapeField in
			// InitializeDecorators. If it does not, the decorator is created with no field.
			global::Microsoft.VisualStudio.Modeling.Diagrams.ImageField startFlowRoleDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ImageField("StartFlowRoleDecorator");
			// The image comes from the domain model's resource manager. A missing resource key
			// gives a field with no default image rather than stopping construction here.
			startFlowRoleDecorator.DefaultImage = global::Microsoft.VisualStudio.Modeling.Diagrams.ImageHelper.GetImage(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel.SingletonResourceManager.GetObject("ScreenShapeStartFlowRoleDecoratorDefaultImage"));
			shapeFields.Add(startFlowRoleDecorator);
			// Both flow-role images are placed at InnerTopLeft below, so they share the same
			// corner. They overlap if a screen is both the start and the game-over screen.
			global::Microsoft.VisualStudio.Modeling.Diagrams.ImageField gameOverFlowRoleDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ImageField("GameOverFlowRoleDecorator");
			gameOverFlowRoleDecorator.DefaultImage = global::Microsoft.VisualStudio.Modeling.Diagrams.ImageHelper.GetImage(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel.SingletonResourceManager.GetObject("ScreenShapeGameOverFlowRoleDecoratorDefaultImage"));
			shapeFields.Add(gameOverFlowRoleDecorator);
		}
		/// <summary>
		/// Initializes the collection of decorators for this shape.
		/// If you are overriding this method, you should invoke the base class implementation at the top of your override.
		/// </summary>
		protected override void InitializeDecorators(global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields, global::System.Collections.Generic.IList<global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);
			// Create, initialize, and add a TextField for screenName
			global::Microsoft.VisualStudio.Modeling.Diagrams.TextField screenNameField = new global::Microsoft.VisualStudio.Modeling.Diagrams.TextField("ScreenNameDecorator");
			// This is placeholder text shown only until the decorator is bound to the screen's
			// name value.
			screenNameField.DefaultText = global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel.SingletonResourceManager.GetString("ScreenShapeScreenNameDecoratorDefaultText");
			// Making the field focusable lets the name be selected, and edited in place, on the
			// diagram.
			screenNameField.DefaultFocusable = true;
			screenNameField.DefaultAutoSize = true;
			((global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField)screenNameField).AnchoringBehavior.MinimumHeightInLines = 1d;
			((global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField)screenNameField).AnchoringBehavior.MinimumWidthInCharacters = 1d;
			((global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField)screenNameField).DefaultAccessibleState = global::System.Windows.Forms.AccessibleStates.Invisible;
			// OuterBottomCenter puts the name underneath the picture, outside the shape bounds,
			// with a zero offset.
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator screenNameDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(
				screenNameField,
				global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.OuterBottomCenter,
				global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
			// The name decorator goes in first. Decorators are kept in the order they are added.
			decorators.Add(screenNameDecorator);
			// Find the image field for startFlowRoleDecorator and add a decorator for it
			global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField startFlowRoleDecoratorField = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, "StartFlowRoleDecorator");
			// The decorator wraps the field found by name. The order the fields were added in
			// InitializeShapeFields has no effect here.
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator startFlowRoleDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(
				startFlowRoleDecoratorField,
				global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopLeft,
				global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
			decorators.Add(startFlowRoleDecorator);
			// Find the image field for gameOverFlowRoleDecorator and add a decorator for it
			global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeField gameOverFlowRoleDecoratorField = global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement.FindShapeField(shapeFields, "GameOverFlowRoleDecorator");
			global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator gameOverFlowRoleDecorator = new global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecorator(
				gameOverFlowRoleDecoratorField,
				global::Microsoft.VisualStudio.Modeling.Diagrams.ShapeDecoratorPosition.InnerTopLeft,
				global::Microsoft.VisualStudio.Modeling.Diagrams.PointD.Empty);
			decorators.Add(gameOverFlowRoleDecorator);
		}
		/// <summary>
		/// Called every time element bounds change during layout. Override
		/// this method to adjust/fixup the element's bounds.
		/// </summary>
		/// <param name="fixupState">Bounds fixup state.</param>
		/// <param name="iteration">The current iteration, zero-based.</param>
		/// <param name="createdDuringViewFixup">True if the shape is being created as
		/// part of view fixup; otherwise, false.</param>
		public override void OnBoundsFixup(global::Microsoft.VisualStudio.Modeling.Diagrams.BoundsFixupState fixupState, int iteration, bool createdDuringViewFixup)
		{
			base.OnBoundsFixup(fixupState, iteration, createdDuringViewFixup);
			// Repositioning runs only on the first fixup pass. Later passes would repeat the work,
			// and that could fight with bounds that layout is still adjusting.
			if (iteration == 0)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.Diagrams.Decorator decorator in Decorators)
				{
					if (decorator.RequiresHost)
					{
						// Host-based decorators live in a separate shape, so that host has to be
						// moved whenever this shape's bounds change, or the decorator would be
						// left behind.
						decorator.RepositionHostShape(decorator.GetHostShape(this));
					}
				}
			}
		}
		#endregion
		
		#region Base overrides
		/// <summary>
		/// Gets the Image from the Domain/Custom resource. Return value
		/// should be a System.Drawing.Image instance.
		/// </summary>
		protected override global::System.Drawing.Image Image
		{
			get
			{
				// The image is looked up again on every read instead of being cached. Changing the
				// resource therefore changes every screen.
				global::System.Resources.ResourceManager resourceManager = global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel.SingletonResourceManager;
				return global::Microsoft.VisualStudio.Modeling.Diagrams.ImageHelper.GetImage(resourceManager.GetObject("ScreenShapeImage"));
			}
		}
		#endregion
	}
	#endregion
}
