using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Drawing;
using System.Windows.Forms;

using System.Text;
using System.Diagnostics.CodeAnalysis;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace JALMERA.ObnoRex.GameDefinitionDSL
{
	#region TransitionConnector class

	/// <summary>
	/// TransitionConnector
	/// </summary>
	[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.TransitionConnector.Description", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
	[DisplayNameResource("JALMERA.ObnoRex.GameDefinitionDSL.TransitionConnector.DisplayName", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
	[DomainObjectId("46844a00-2caf-4184-ac4e-a8dccd3e7c4d")]
	[CLSCompliant(true)]
	public class TransitionConnector : BinaryLinkShape
	{
	
		#region Constructors
	
		/// <summary>
		/// TransitionConnector constructor.
		/// </summary>
		/// <param name="store">
		/// Store where the element is to be created.
		/// </param>
		/// <param name="propertyAssignments">
		/// List of domain property id/value pairs to set once the element is created.
		/// </param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		public TransitionConnector(Store store, params PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}
	
		/// <summary>
		/// TransitionConnector constructor which takes a Partition instead of a Store.
		/// </summary>
		/// <param name="partition">
		/// Partition where the element is to be created.
		/// </param>
		/// <param name="propertyAssignments">
		/// List of domain property id/value pairs to set once the element is created.
		/// </param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		public TransitionConnector(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
	
		#endregion
	
		#region Fields
	
		/// <summary>
		/// Domain class Id for TransitionConnector.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0x46844a00, 0x2caf, 0x4184, 0xac, 0x4e, 0xa8, 0xdc, 0xcd, 0x3e, 0x7c, 0x4d);
		#endregion

		#region Shape-specific

		/// <summary>
		/// StyleSet associated with this shape type.
		/// </summary>
		private static StyleSet classStyleSet;

		/// <summary>
		/// List of shape fields for this shape type.
		/// </summary>
		private static IList<ShapeField> shapeFields;
		
		/// <summary>
		/// Called to retrieve shape fields.
		/// </summary>
		public override IList<ShapeField> ShapeFields
		{
			// The shape field list is static, so it is built once on first access and then shared
			// by every TransitionConnector; the null-coalescing assignment is not locked, so two
			// threads reaching it first could each build a list.
			[DebuggerStepThrough]
			get
			{
				return shapeFields ?? (shapeFields = this.CreateShapeFields());
			}
		}

		/// <summary>
		/// Called to retrieve shape styleset.
		/// </summary>
		protected override StyleSet ClassStyleSet
		{
			[DebuggerStepThrough]
			get
			{
				// The style set is shared by all TransitionConnector instances, so
				// InitializeResources runs only when this is first null and changes made there
				// apply to every transition link.
				return classStyleSet ?? (classStyleSet = this.CreateClassStyleSet());
			}
		}

		/// <summary>
		/// Retrieve decorators for this type of Shape
		/// </summary>
		public override IList<Decorator> Decorators
		{
			[DebuggerStepThrough]
			get
			{
				// Decorators are created once per class, not per instance; DecoratorsInitialized
				// fires only on that first creation, so a handler added afterwards never sees it.
				if (decorators == null)
				{
					decorators = this.CreateDecorators();
					// The handler is read into the call without a copy, so removing the last
					// handler on another thread between the check and the call could leave a null
					// delegate.
					if (decoratorsInitialized != null)
					{
						decoratorsInitialized(this, EventArgs.Empty);
					}
				}
				return decorators;
			}
		}

		/// <summary>
		/// Initialize the shape fields for this type of Shape.
		/// </summary>
		/// <param name="shapeFields"></param>
		protected override void InitializeShapeFields(IList<ShapeField> shapeFields)
		{
			base.InitializeShapeFields(shapeFields);
		}

		/// <summary>
		/// Initialize information about the available decorators.
		/// </summary>
		/// <param name="shapeFields"></param>
		/// <param name="decorators"></param>
		protected override void InitializeDecorators(IList<ShapeField> shapeFields, IList<Decorator> decorators)
		{
			// All four decorators sit at SourceTop; the three images use no offset and so overlap
			// at one point, which suits a link where only the one matching its trigger kind is
			// shown.
			base.InitializeDecorators(shapeFields, decorators);
			
			ImageField shapeField1 = new ImageField("ButtonDecorator");
			shapeField1.DefaultImage = ImageHelper.GetImage(GameDefinitionDSLDomainModel.SingletonResourceManager.GetObject("TransitionConnectorButtonDecoratorDefaultImage"));
			// The decorator names given to the fields are the keys
			// FindTransitionConnectorDecorator looks up, so renaming one here breaks lookups by
			// the old name.
			Decorator decorator1 = new ConnectorDecorator(shapeField1, ConnectorDecoratorPosition.SourceTop, PointD.Empty);				decorators.Add(decorator1);
			ImageField shapeField2 = new ImageField("TimerDecorator");
			shapeField2.DefaultImage = ImageHelper.GetImage(GameDefinitionDSLDomainModel.SingletonResourceManager.GetObject("TransitionConnectorTimerDecoratorDefaultImage"));
			Decorator decorator2 = new ConnectorDecorator(shapeField2, ConnectorDecoratorPosition.SourceTop, PointD.Empty);				decorators.Add(decorator2);
			ImageField shapeField3 = new ImageField("MethodDecorator");
			shapeField3.DefaultImage = ImageHelper.GetImage(GameDefinitionDSLDomainModel.SingletonResourceManager.GetObject("TransitionConnectorMethodDecoratorDefaultImage"));
			Decorator decorator3 = new ConnectorDecorator(shapeField3, ConnectorDecoratorPosition.SourceTop, PointD.Empty);				decorators.Add(decorator3);
			// The trigger label is a text field rather than an image, so it can grow with its
			// content through auto-size and keeps at least one line and one character of room.
			TextField textField1 = new TextField("TriggerInfoDecorator");
			textField1.DefaultText = GameDefinitionDSLDomainModel.SingletonResourceManager.GetString("TransitionConnectorTriggerInfoDecoratorDefaultText");
			textField1.DefaultFocusable = true;
			textField1.DefaultAutoSize = true;
			textField1.AnchoringBehavior.MinimumHeightInLines = 1;
			textField1.AnchoringBehavior.MinimumWidthInCharacters = 1;
			textField1.DefaultAccessibleState = AccessibleStates.Invisible;
			// This font id must match the one registered in InitializeResources; an id with no
			// registered font leaves the label without the italic font.
			textField1.DefaultFontId = new StyleSetResourceId("", "ShapeTextItalic8");
			// The offset of 0.2 along and -0.02 across moves the text away from the images stacked
			// at the same SourceTop point so the two do not overlap.
			Decorator decorator4 = new ConnectorDecorator(textField1, ConnectorDecoratorPosition.SourceTop, new PointD(0.2, -0.02));			decorators.Add(decorator4);
		}

		/// <summary>
		/// Called after the diagram is created to overlay additional decorators.
		/// </summary>
		public override void OnInitialize()
		{
			// Decorators that need a host shape are attached after base initialization so the
			// connector already exists in the diagram when they are configured.
			base.OnInitialize();
			foreach (Decorator decorator in this.Decorators)
			{
				if (decorator.RequiresHost) decorator.ConfigureHostShape(this);
			}
		}

		/// <summary>
		/// Called by the StyleSet class to allow the shape to override the styleset.
		/// </summary>
		/// <param name="classStyleSet">StyleSet for this shape class.</param>
		protected override void InitializeResources(StyleSet classStyleSet)
		{
			base.InitializeResources(classStyleSet);
			PenSettings penconnectionlinepenSettings = new PenSettings();
			// Widths are in diagram units, which are inches in this SDK, so 0.005 gives a line
			// about half of one hundredth of an inch wide.
			penconnectionlinepenSettings.Width = 0.005F;
			// The dash style is what tells transition links apart on the diagram from the solid
			// inheritance links.
			penconnectionlinepenSettings.DashStyle = System.Drawing.Drawing2D.DashStyle.Dash;
			classStyleSet.OverridePen(DiagramPens.ConnectionLine, penconnectionlinepenSettings);
			FontSettings fscShapeTextItalic8FontSettings = new FontSettings();
			fscShapeTextItalic8FontSettings.Style = System.Drawing.FontStyle.Italic;
			// Font sizes here are in inches: 0.11111111 is 1/9 inch, which at 72 points per inch
			// is 8 points, matching the font's name.
			fscShapeTextItalic8FontSettings.Size = 0.11111111F;
			classStyleSet.AddFont(new StyleSetResourceId("", "ShapeTextItalic8"), DiagramFonts.ShapeText, fscShapeTextItalic8FontSettings);
		}

		/// <summary>
		/// Called by the StyleSet class to allow the shape to override the styleset.
		/// </summary>
		protected override void InitializeInstanceResources()
		{
			base.InitializeInstanceResources();
			// The null source end draws nothing at the source; the empty arrow marks the target
			// end, so the link reads from source to target.
			SetDecorators(null, LinkDecorator.DecoratorEmptyArrow, false);
		}
	
		#endregion

		#region Decorator support
		/// <summary>
		/// The handler list is static, so subscribers attach to the class as a whole; the add and
		/// remove accessors are synchronized on the type so concurrent changes do not lose a
		/// handler.
		/// </summary>
		private static EventHandler decoratorsInitialized;
		/// <summary>
		/// This event is fired the first time the decorators are
		/// accessed.
		/// </summary>
		public static event EventHandler DecoratorsInitialized
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				decoratorsInitialized = (EventHandler)System.Delegate.Combine(decoratorsInitialized, value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				decoratorsInitialized = (EventHandler)System.Delegate.Remove(decoratorsInitialized, value);
			}
		}
		
		/// <summary>
		/// List of decorators for this shape class.
		/// </summary>
		private static IList<Decorator> decorators;
		/// <summary>
		/// Called to find a decorator for a connector shape.
		/// </summary>
		/// <param name="decoratorName">Unique name for the decorator. "ButtonDecorator" or "TimerDecorator" or "MethodDecorator" or "TriggerInfoDecorator"</param>
		/// <returns>The decorator whose name was passed in this parameter; null if it isn't found</returns>
		public static Decorator FindTransitionConnectorDecorator(string decoratorName)
		{
			// Lookups before any connector has read Decorators return null instead of forcing
			// creation, since creating them needs an instance.
			if (decorators == null) return null;
			return ShapeElement.FindDecorator(decorators, decoratorName);
		}
		#endregion
	}
	#endregion
	#region InheritanceConnector class

	/// <summary>
	/// InheritanceConnector
	/// </summary>
	[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.InheritanceConnector.Description", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
	[DisplayNameResource("JALMERA.ObnoRex.GameDefinitionDSL.InheritanceConnector.DisplayName", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
	[DomainObjectId("c1b0fd66-6d5b-4bb4-a358-c7856578de2b")]
	[CLSCompliant(true)]
	public class InheritanceConnector : BinaryLinkShape
	{
	
		#region Constructors
	
		/// <summary>
		/// InheritanceConnector constructor.
		/// </summary>
		/// <param name="store">
		/// Store where the element is to be created.
		/// </param>
		/// <param name="propertyAssignments">
		/// List of domain property id/value pairs to set once the element is created.
		/// </param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		public InheritanceConnector(Store store, params PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}
	
		/// <summary>
		/// InheritanceConnector constructor which takes a Partition instead of a Store.
		/// </summary>
		/// <param name="partition">
		/// Partition where the element is to be created.
		/// </param>
		/// <param name="propertyAssignments">
		/// List of domain property id/value pairs to set once the element is created.
		/// </param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Usage", "CA2214:DoNotCallOverridableMethodsInConstructors")]
		public InheritanceConnector(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
	
		#endregion
	
		#region Fields
	
		/// <summary>
		/// Domain class Id for InheritanceConnector.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0xc1b0fd66, 0x6d5b, 0x4bb4, 0xa3, 0x58, 0xc7, 0x85, 0x65, 0x78, 0xde, 0x2b);
		#endregion

		#region Shape-specific

		/// <summary>
		/// StyleSet associated with this shape type.
		/// </summary>
		private static StyleSet classStyleSet;

		/// <summary>
		/// List of shape fields for this shape type.
		/// </summary>
		private static IList<ShapeField> shapeFields;
		
		/// <summary>
		/// Called to retrieve shape fields.
		/// </summary>
		public override IList<ShapeField> ShapeFields
		{
			[DebuggerStepThrough]
			get
			{
				// Built once and shared by every InheritanceConnector, in the same way as for
				// transition links.
				return shapeFields ?? (shapeFields = this.CreateShapeFields());
			}
		}

		/// <summary>
		/// Called to retrieve shape styleset.
		/// </summary>
		protected override StyleSet ClassStyleSet
		{
			[DebuggerStepThrough]
			get
			{
				// Shared by all InheritanceConnector instances, so the pen set in
				// InitializeResources applies to every inheritance link.
				return classStyleSet ?? (classStyleSet = this.CreateClassStyleSet());
			}
		}

		/// <summary>
		/// Retrieve decorators for this type of Shape
		/// </summary>
		public override IList<Decorator> Decorators
		{
			[DebuggerStepThrough]
			get
			{
				// Created once per class; DecoratorsInitialized fires only on that first creation.
				if (decorators == null)
				{
					decorators = this.CreateDecorators();
					if (decoratorsInitialized != null)
					{
						decoratorsInitialized(this, EventArgs.Empty);
					}
				}
				return decorators;
			}
		}

		/// <summary>
		/// Called by the StyleSet class to allow the shape to override the styleset.
		/// </summary>
		/// <param name="classStyleSet">StyleSet for this shape class.</param>
		protected override void InitializeResources(StyleSet classStyleSet)
		{
			base.InitializeResources(classStyleSet);
			PenSettings penconnectionlinepenSettings = new PenSettings();
			// The same width as transition links but with no dash style, so inheritance links stay
			// solid.
			penconnectionlinepenSettings.Width = 0.005F;
			classStyleSet.OverridePen(DiagramPens.ConnectionLine, penconnectionlinepenSettings);
		}

		/// <summary>
		/// Called by the StyleSet class to allow the shape to override the styleset.
		/// </summary>
		protected override void InitializeInstanceResources()
		{
			base.InitializeInstanceResources();
			// The hollow arrow at the target end points at the element being inherited from, with
			// nothing drawn at the source end.
			SetDecorators(null, LinkDecorator.DecoratorHollowArrow, false);
		}
	
		#endregion

		#region Decorator support
		private static EventHandler decoratorsInitialized;
		/// <summary>
		/// This event is fired the first time the decorators are
		/// accessed.
		/// </summary>
		public static event EventHandler DecoratorsInitialized
		{
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			add
			{
				decoratorsInitialized = (EventHandler)System.Delegate.Combine(decoratorsInitialized, value);
			}
			[System.Runtime.CompilerServices.MethodImpl(System.Runtime.CompilerServices.MethodImplOptions.Synchronized)]
			remove
			{
				decoratorsInitialized = (EventHandler)System.Delegate.Remove(decoratorsInitialized, value);
			}
		}
		
		/// <summary>
		/// List of decorators for this shape class.
		/// </summary>
		private static IList<Decorator> decorators;
		/// <summary>
		/// Called to find a decorator for a connector shape.
		/// </summary>
		/// <param name="decoratorName">Unique name for the decorator. </param>
		/// <returns>The decorator whose name was passed in this parameter; null if it isn't found</returns>
		public static Decorator FindInheritanceConnectorDecorator(string decoratorName)
		{
			// Returns null until Decorators has been read at least once; this class adds no named
			// decorators of its own, so only names added by the base class can be found.
			if (decorators == null) return null;
			return ShapeElement.FindDecorator(decorators, decoratorName);
		}
		#endregion
	}
	#endregion

}
