#pragma warning disable 1591

using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace JALMERA.ObnoRex.GameDefinitionDSL
{
	#region GameDefinitionDSLDiagram domain class

	/// <summary>
	/// The diagram of a Game: a ScreenShape for each Screen, a TransitionConnector for each
	/// Transition and an InheritanceConnector for each Inheritance.
	/// </summary>
	[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDiagram.Description", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
	[DisplayNameResource("JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDiagram.DisplayName", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
	[CLSCompliant(true)]
	[DomainObjectId("b7fcd6ae-a862-4530-86ac-65de27e6c93c")]
	public class GameDefinitionDSLDiagram : global::Microsoft.VisualStudio.Modeling.Diagrams.Diagram
	{
		#region Constructor

		/// <summary>
		/// GameDefinitionDSLDiagram domain class Id.
		/// </summary>
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid(0xb7fcd6ae, 0xa862, 0x4530, 0x86, 0xac, 0x65, 0xde, 0x27, 0xe6, 0xc9, 0x3c);

		/// <summary>
		/// GameDefinitionDSLDiagram constructor.
		/// </summary>
		/// <param name="store">Store where the diagram is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the diagram is created.</param>
		public GameDefinitionDSLDiagram(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null) ? store.DefaultPartition : null, propertyAssignments)
		{
		}

		/// <summary>
		/// GameDefinitionDSLDiagram constructor.
		/// </summary>
		/// <param name="partition">Partition where the diagram is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the diagram is created.</param>
		public GameDefinitionDSLDiagram(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion

		#region Diagram overrides

		private static StyleSet classStyleSet;
		private static global::System.Collections.Generic.IList<ShapeField> shapeFields;

		/// <summary>
		/// Style set shared by every diagram of this class.
		/// </summary>
		protected override StyleSet ClassStyleSet
		{
			get
			{
				return classStyleSet ?? (classStyleSet = this.CreateClassStyleSet());
			}
		}

		/// <summary>
		/// Shape fields shared by every diagram of this class.
		/// </summary>
		public override global::System.Collections.Generic.IList<ShapeField> ShapeFields
		{
			get
			{
				return shapeFields ?? (shapeFields = this.CreateShapeFields());
			}
		}

		/// <summary>
		/// Only toolbox items that carry the "GameDefinitionDSL.1.0" filter are offered for this diagram.
		/// </summary>
		private static global::System.ComponentModel.ToolboxItemFilterAttribute[] toolboxFilters = new global::System.ComponentModel.ToolboxItemFilterAttribute[] { new global::System.ComponentModel.ToolboxItemFilterAttribute("GameDefinitionDSL.1.0", global::System.ComponentModel.ToolboxItemFilterType.Require) };

		/// <summary>
		/// Gets a collection of toolbox filter attributes for this diagram.
		/// </summary>
		public override global::System.Collections.ICollection TargetToolboxItemFilterAttributes
		{
			get
			{
				return toolboxFilters;
			}
		}

		/// <summary>
		/// Always layout children when they are created.
		/// </summary>
		public override bool ShouldAutoPlaceChildShapes
		{
			get
			{
				return true;
			}
		}

		/// <summary>
		/// A shape is created for every element; CreateChildShape decides which one.
		/// </summary>
		protected override bool ShouldAddShapeForElement(ModelElement element)
		{
			return true;
		}

		#region Handle binary link shape creation

		/// <summary>
		/// Connects a new connector to the shapes of its link's two screens.
		/// </summary>
		protected override void OnChildConfiguring(ShapeElement child, bool createdDuringViewFixup)
		{
			BinaryLinkShape connector = child as BinaryLinkShape;
			if (connector != null)
			{
				NodeShape sourceShape;
				NodeShape targetShape;
				GetSourceAndTargetForConnector(connector, out sourceShape, out targetShape);
				global::System.Diagnostics.Debug.Assert(sourceShape != null && targetShape != null, "Unable to find source and target shapes for connector.");
				connector.Connect(sourceShape, targetShape);
			}
			else
			{
				base.OnChildConfiguring(child, createdDuringViewFixup);
			}
		}

		/// <summary>
		/// Finds the shapes on this diagram of the source and target of a connector's link.
		/// </summary>
		internal void GetSourceAndTargetForConnector(BinaryLinkShape connector, out NodeShape sourceShape, out NodeShape targetShape)
		{
			sourceShape = null;
			targetShape = null;
			ElementLink link = connector.ModelElement as ElementLink;
			if (link != null && link.LinkedElements.Count == 2)
			{
				sourceShape = FindNodeShape(link.LinkedElements[0]);
				targetShape = FindNodeShape(link.LinkedElements[1]);
			}
		}

		/// <summary>
		/// The first node shape of the element on this diagram, or null.
		/// </summary>
		private NodeShape FindNodeShape(ModelElement element)
		{
			foreach (PresentationElement presentation in PresentationViewsSubject.GetPresentation(element))
			{
				NodeShape nodeShape = presentation as NodeShape;
				if (nodeShape != null && nodeShape.Diagram == this)
				{
					return nodeShape;
				}
			}
			return null;
		}
		#endregion

		/// <summary>
		/// Creates a new shape for the given child element.
		/// </summary>
		/// <param name="element">The child element to create a shape for.</param>
		/// <returns>ShapeElement for the given child element.</returns>
		protected override ShapeElement CreateChildShape(ModelElement element)
		{
			if (element is global::JALMERA.ObnoRex.GameDefinitionDSL.Screen)
			{
				global::JALMERA.ObnoRex.GameDefinitionDSL.ScreenShape newShape = new global::JALMERA.ObnoRex.GameDefinitionDSL.ScreenShape(this.Partition);
				if (newShape != null) newShape.Size = newShape.DefaultSize;
				return newShape;
			}
			if (element is global::JALMERA.ObnoRex.GameDefinitionDSL.Transition)
			{
				return new global::JALMERA.ObnoRex.GameDefinitionDSL.TransitionConnector(this.Partition);
			}
			if (element is global::JALMERA.ObnoRex.GameDefinitionDSL.Inheritance)
			{
				return new global::JALMERA.ObnoRex.GameDefinitionDSL.InheritanceConnector(this.Partition);
			}
			return base.CreateChildShape(element);
		}

		/// <summary>
		/// Ties the decorators of each shape to the domain properties they show.
		/// </summary>
		protected override void InitializeShapeFields(global::System.Collections.Generic.IList<ShapeField> shapeFields)
		{
			base.InitializeShapeFields(shapeFields);
			global::JALMERA.ObnoRex.GameDefinitionDSL.ScreenShape.DecoratorsInitialized += ScreenShapeDecoratorMap.OnDecoratorsInitialized;
			global::JALMERA.ObnoRex.GameDefinitionDSL.TransitionConnector.DecoratorsInitialized += TransitionConnectorDecoratorMap.OnDecoratorsInitialized;
		}

		/// <summary>
		/// Class containing decorator path traversal methods for ScreenShape.
		/// </summary>
		internal static class ScreenShapeDecoratorMap
		{
			/// <summary>
			/// Event handler called when decorator initialization is complete for ScreenShape.  Adds decorator mappings for this shape or connector.
			/// </summary>
			public static void OnDecoratorsInitialized(object sender, EventArgs e)
			{
				ShapeElement shape = (ShapeElement)sender;
				AssociatedPropertyInfo propertyInfo;

				propertyInfo = new AssociatedPropertyInfo(global::JALMERA.ObnoRex.GameDefinitionDSL.Screen.NameDomainPropertyId);
				ShapeElement.FindDecorator(shape.Decorators, "ScreenNameDecorator").AssociateValueWith(shape.Store, propertyInfo);

				propertyInfo = new AssociatedPropertyInfo(global::JALMERA.ObnoRex.GameDefinitionDSL.Screen.FlowRoleDomainPropertyId);
				propertyInfo.FilteringValues.Add("Start");
				ShapeElement.FindDecorator(shape.Decorators, "StartFlowRoleDecorator").AssociateVisibilityWith(shape.Store, propertyInfo);

				propertyInfo = new AssociatedPropertyInfo(global::JALMERA.ObnoRex.GameDefinitionDSL.Screen.FlowRoleDomainPropertyId);
				propertyInfo.FilteringValues.Add("GameOver");
				ShapeElement.FindDecorator(shape.Decorators, "GameOverFlowRoleDecorator").AssociateVisibilityWith(shape.Store, propertyInfo);
			}
		}

		/// <summary>
		/// Class containing decorator path traversal methods for TransitionConnector.
		/// </summary>
		internal static class TransitionConnectorDecoratorMap
		{
			/// <summary>
			/// Event handler called when decorator initialization is complete for TransitionConnector.  Adds decorator mappings for this shape or connector.
			/// </summary>
			public static void OnDecoratorsInitialized(object sender, EventArgs e)
			{
				ShapeElement shape = (ShapeElement)sender;
				AssociatedPropertyInfo propertyInfo;

				propertyInfo = new AssociatedPropertyInfo(global::JALMERA.ObnoRex.GameDefinitionDSL.Transition.TriggerTypeStringDomainPropertyId);
				propertyInfo.FilteringValues.Add("ButtonPressedTrigger");
				ShapeElement.FindDecorator(shape.Decorators, "ButtonDecorator").AssociateVisibilityWith(shape.Store, propertyInfo);

				propertyInfo = new AssociatedPropertyInfo(global::JALMERA.ObnoRex.GameDefinitionDSL.Transition.TriggerTypeStringDomainPropertyId);
				propertyInfo.FilteringValues.Add("TimerTrigger");
				ShapeElement.FindDecorator(shape.Decorators, "TimerDecorator").AssociateVisibilityWith(shape.Store, propertyInfo);

				propertyInfo = new AssociatedPropertyInfo(global::JALMERA.ObnoRex.GameDefinitionDSL.Transition.TriggerTypeStringDomainPropertyId);
				propertyInfo.FilteringValues.Add("CustomMethodTrigger");
				ShapeElement.FindDecorator(shape.Decorators, "MethodDecorator").AssociateVisibilityWith(shape.Store, propertyInfo);

				propertyInfo = new AssociatedPropertyInfo(global::JALMERA.ObnoRex.GameDefinitionDSL.Transition.TriggerInfoDomainPropertyId);
				ShapeElement.FindDecorator(shape.Decorators, "TriggerInfoDecorator").AssociateValueWith(shape.Store, propertyInfo);
			}
		}

		#region Mouse Actions

		private bool changingMouseAction;
		private global::JALMERA.ObnoRex.GameDefinitionDSL.TransitionConnectAction transitionConnectAction;
		private global::JALMERA.ObnoRex.GameDefinitionDSL.InheritanceConnectAction inheritanceConnectAction;

		/// <summary>
		/// Switches to the connect action of the Transition or Inheritance tool when one of them is
		/// selected in the toolbox, and back to the default action otherwise.
		/// </summary>
		/// <param name="pointArgs">Event arguments containing (among other things) the mouse coordinates.</param>
		public override void OnViewMouseEnter(DiagramPointEventArgs pointArgs)
		{
			if (pointArgs == null) throw new ArgumentNullException("pointArgs");

			DiagramView view = this.ActiveDiagramView;
			if (view != null)
			{
				MouseAction mouseAction = null;
				if (this.SelectedToolboxItemSupportsFilterString(view, "Transition.1.0"))
				{
					if (transitionConnectAction == null)
					{
						transitionConnectAction = new global::JALMERA.ObnoRex.GameDefinitionDSL.TransitionConnectAction(this);
						transitionConnectAction.MouseActionDeactivated += new MouseAction.MouseActionDeactivatedEventHandler(OnConnectActionDeactivated);
					}
					mouseAction = transitionConnectAction;
				}
				else if (this.SelectedToolboxItemSupportsFilterString(view, "Inheritance.1.0"))
				{
					if (inheritanceConnectAction == null)
					{
						inheritanceConnectAction = new global::JALMERA.ObnoRex.GameDefinitionDSL.InheritanceConnectAction(this);
						inheritanceConnectAction.MouseActionDeactivated += new MouseAction.MouseActionDeactivatedEventHandler(OnConnectActionDeactivated);
					}
					mouseAction = inheritanceConnectAction;
				}

				if (pointArgs.DiagramClientView.ActiveMouseAction != mouseAction) // Avoid recursion
				{
					try
					{
						changingMouseAction = true;
						pointArgs.DiagramClientView.ActiveMouseAction = mouseAction;
					}
					finally
					{
						changingMouseAction = false;
					}
				}
			}
		}

		private void OnConnectActionDeactivated(object sender, DiagramEventArgs e)
		{
			// After a connection is made the toolbox goes back to the pointer.
			DiagramView view = this.ActiveDiagramView;
			if (view != null && view.Toolbox != null && !changingMouseAction)
			{
				view.Toolbox.SelectedToolboxItemUsed();
			}
		}

		/// <summary>
		/// Disposes the connect actions.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			try
			{
				if (disposing)
				{
					if (transitionConnectAction != null)
					{
						transitionConnectAction.Dispose();
						transitionConnectAction = null;
					}
					if (inheritanceConnectAction != null)
					{
						inheritanceConnectAction.Dispose();
						inheritanceConnectAction = null;
					}
				}
			}
			finally
			{
				base.Dispose(disposing);
			}
		}

		/// <summary>
		/// Is the selected tool in the containing diagram's view associated with <paramref name="filter"/>?
		/// </summary>
		protected virtual bool SelectedToolboxItemSupportsFilterString(DiagramView activeView, string filter)
		{
			return activeView.SelectedToolboxItemSupportsFilterString(filter);
		}

		#endregion

		#endregion
	}
	#endregion
}
