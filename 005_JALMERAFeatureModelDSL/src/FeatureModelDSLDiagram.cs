#pragma warning disable 1591

using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace JALMERA.FeatureModelDSL
{
	#region FeatureModelDSLDiagram domain class

	/// <summary>
	/// The diagram
	/// </summary>
	[DescriptionResource("JALMERA.FeatureModelDSL.FeatureModelDSLDiagram.Description", typeof(JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel), "JALMERA.FeatureModelDSL.GeneratedCode.DomainModelResx")]
	[DisplayNameResource("JALMERA.FeatureModelDSL.FeatureModelDSLDiagram.DisplayName", typeof(JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel), "JALMERA.FeatureModelDSL.GeneratedCode.DomainModelResx")]
	[System.CLSCompliant(true)]
	[DomainObjectId("76d85c20-5ea3-4b26-b5f2-e3fc10915340")]
	[DomainModelOwner(typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel))]
	public class FeatureModelDSLDiagram : global::Microsoft.VisualStudio.Modeling.Diagrams.Diagram
	{
		#region Constructor

		/// <summary>
		/// FeatureModelDSLDiagram domain class id.
		/// </summary>
		public readonly static new System.Guid DomainClassId = new System.Guid(0x76d85c20,0x5ea3,0x4b26,0xb5,0xf2,0xe3,0xfc,0x10,0x91,0x53,0x40);
		/// <summary>
		/// FeatureModelDSLDiagram Constructor
		/// </summary>
		/// <param name="store">Context Store. Cannot be null.</param>
		/// <param name="propertyAssignments">Property Assignments.</param>
		public FeatureModelDSLDiagram(global::Microsoft.VisualStudio.Modeling.Store store, params Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null) ? store.DefaultPartitionForClass(DomainClassId) : null, propertyAssignments)
		{
		}

		/// <summary>
		/// FeatureModelDSLDiagram Constructor
		/// </summary>
		/// <param name="partition">Context Partition.</param>
		/// <param name="propertyAssignments">Property assignments.</param>
		public FeatureModelDSLDiagram(global::Microsoft.VisualStudio.Modeling.Partition partition, params Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion

		#region Diagram overrides

		private static StyleSet classStyleSet;
		/// <summary>
		/// Style set associated with this diagram class
		/// </summary>
		protected override StyleSet ClassStyleSet
		{
			get
			{
				// The style set is static, so every diagram of this class shares the one built by
				// the first instance that asks. Reading into a local returns a single consistent
				// reference.
				StyleSet localStyle = classStyleSet;
				if( localStyle == null)
				{
					localStyle = this.CreateClassStyleSet();
					classStyleSet = localStyle;
				}
				return localStyle;
			}
		}

		private static System.Collections.Generic.IList<Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields;
		/// <summary>
		/// Return the list of shape fields for this diagram
		/// </summary>
		[CLSCompliant(false)]
		public override System.Collections.Generic.IList<Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> ShapeFields
		{
			get
			{
				// Shape fields are shared the same way as the style set and built only while the
				// static field is still null.
				System.Collections.Generic.IList<Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> localShapeFields = shapeFields;
				if (localShapeFields == null)
				{
					localShapeFields = this.CreateShapeFields();
					shapeFields = localShapeFields;
				}
				return localShapeFields;
			}
		}

		/// <summary>
		/// With Require, only toolbox items carrying the "FeatureModelDSL.1.0" filter are offered
		/// for this diagram.
		/// </summary>
		private static global::System.ComponentModel.ToolboxItemFilterAttribute[] toolboxFilters = new global::System.ComponentModel.ToolboxItemFilterAttribute[]{new global::System.ComponentModel.ToolboxItemFilterAttribute("FeatureModelDSL.1.0", global::System.ComponentModel.ToolboxItemFilterType.Require),};
		/// <summary>
		/// Gets a collection of toolbox filter attributes for this diagram.
		/// </summary>
		public override System.Collections.ICollection TargetToolboxItemFilterAttributes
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
				// New child shapes are placed automatically instead of all landing at the origin.
				return true;
			}
		}

		/// <summary>
		/// Returns whether a shape for the given element should be automatically created
		/// when viewing a diagram.  This enables a diagram to be constructed over
		/// an existing model.
		/// </summary>
		/// <param name="element">Element to construct a shape for</param>
		/// <returns>true if a shape should be created</returns>
		protected override bool ShouldAddShapeForElement(Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			// Every element gets a shape request; CreateChildShape decides the shape type and
			// falls back to the base for the rest.
			return true;
		}

		#region Handle binary link shape creation

		/// <summary>
		/// Called by the default implementation of CreateChildShape after it has created a child shape for an element.
		/// </summary>
		/// <param name="child">ShapeElement</param>
		/// <param name="createdDuringViewFixup">Whether or not the child was created as a result of a fixup pass.</param>
		protected override void OnChildConfiguring(Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement child, bool createdDuringViewFixup)
		{
			// Binary links are connected here to their end shapes instead of going through the
			// base configuration.
			if (child is Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape connector)
			{
				GetSourceAndTargetForConnector(connector, out var source, out var target);
				// Debug-only check; in release builds Connect receives null ends when either
				// element has no node shape on this diagram.
				System.Diagnostics.Debug.Assert(source != null && target != null, "Unable to find source and target shapes for connector.");
				connector.Connect(source, target);
			}
			else
			{
				base.OnChildConfiguring(child, createdDuringViewFixup);
			}
		}

		/// <summary>
		/// Utility function used during binary link shape creation to determine shapes to connect.
		/// </summary>
		internal void GetSourceAndTargetForConnector(Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape connector, out Microsoft.VisualStudio.Modeling.Diagrams.NodeShape sourceShape, out Microsoft.VisualStudio.Modeling.Diagrams.NodeShape targetShape)
		{
			sourceShape = null;
			targetShape = null;

			if (sourceShape == null || targetShape == null)
			{
				// The array always has two entries, source at 0 and target at 1; either can be
				// null.
				Microsoft.VisualStudio.Modeling.Diagrams.NodeShape[] endShapes = GetEndShapesForConnector(connector);
				if (sourceShape == null)
					sourceShape = endShapes[0];
				if (targetShape == null)
					targetShape = endShapes[1];
			}
		}

		/// <summary>
		/// Get the source and target shapes for a connector that do not have shapes on their AssociatedPresentation list.
		/// </summary>
		/// <param name="connector"></param>
		/// <returns></returns>
		private Microsoft.VisualStudio.Modeling.Diagrams.NodeShape[] GetEndShapesForConnector(Microsoft.VisualStudio.Modeling.Diagrams.BinaryLinkShape connector)
		{
			Microsoft.VisualStudio.Modeling.ElementLink link = connector.ModelElement as Microsoft.VisualStudio.Modeling.ElementLink;
			Microsoft.VisualStudio.Modeling.Diagrams.Diagram clientDiagram = this.Diagram;
			Microsoft.VisualStudio.Modeling.Diagrams.NodeShape sourceShape = null;
			Microsoft.VisualStudio.Modeling.Diagrams.NodeShape targetShape = null;

			if (link != null)
			{
				System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.ModelElement> linkedElements = link.LinkedElements;
				// Anything other than a two-ended link leaves both ends null.
				if (linkedElements.Count == 2)
				{
					Microsoft.VisualStudio.Modeling.LinkedElementCollection<Microsoft.VisualStudio.Modeling.Diagrams.PresentationElement> shapes = Microsoft.VisualStudio.Modeling.Diagrams.PresentationViewsSubject.GetPresentation(linkedElements[0]);
					foreach (Microsoft.VisualStudio.Modeling.Diagrams.PresentationElement shape in shapes)
					{
						Microsoft.VisualStudio.Modeling.Diagrams.NodeShape ns = shape as Microsoft.VisualStudio.Modeling.Diagrams.NodeShape;
						// An element may be shown on several diagrams; only the first node shape
						// on this diagram is used.
						if (ns != null && ns.Diagram == clientDiagram)
						{
							sourceShape = ns;
							break;
						}
					}

					shapes = Microsoft.VisualStudio.Modeling.Diagrams.PresentationViewsSubject.GetPresentation(linkedElements[1]);
					foreach (Microsoft.VisualStudio.Modeling.Diagrams.PresentationElement shape in shapes)
					{
						Microsoft.VisualStudio.Modeling.Diagrams.NodeShape ns = shape as Microsoft.VisualStudio.Modeling.Diagrams.NodeShape;
						if (ns != null && ns.Diagram == clientDiagram)
						{
							targetShape = ns;
							break;
						}
					}
				}
			}
			return new Microsoft.VisualStudio.Modeling.Diagrams.NodeShape[] { sourceShape, targetShape };
		}
		#endregion

		/// <summary>
		/// Creates a new shape for the given child element.
		/// </summary>
		/// <param name="element">The child element to create a shape for.</param>
		/// <returns>ShapeElement for the given child element.</returns>
		protected override Microsoft.VisualStudio.Modeling.Diagrams.ShapeElement CreateChildShape(Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			// Custom shape creation logic
			if (element is Feature)
			{
				FeatureShape featureShape = new FeatureShape(this.Partition);
				if (featureShape != null)
					featureShape.Size = featureShape.DefaultSize;
				return featureShape;
			}
			if (element is Alternative)
			{
				AlternativeShape alternativeShape = new AlternativeShape(this.Partition);
				if (alternativeShape != null)
					alternativeShape.Size = alternativeShape.DefaultSize;
				return alternativeShape;
			}
			// Feature-to-subfeature links are drawn with ConnectConnector.
			if (element is FeatureModelElementReferencesSubFeatureModelElements)
			{
				return new ConnectConnector(this.Partition);
			}

			// Handler for Constraint Relationship: 'Constrains'. 
			if (element is Constrains)
			{
				return new ConstraintConnector(this.Partition);
			}

			// Elements not matched above get whatever the base diagram produces.
			return base.CreateChildShape(element);
		}
		/// <summary>
		/// Creation of the Decorator map for each shape
		/// With an assignment of one of the values listed 
		/// in the Feature domain Class, should activate 
		/// a Decorator on a Feature shape.
		/// </summary>
		protected override void InitializeShapeFields(System.Collections.Generic.IList<Microsoft.VisualStudio.Modeling.Diagrams.ShapeField> shapeFields)
		{
			base.InitializeShapeFields(shapeFields);
			// These are static events, so each call adds another handler and the decorator maps
			// would run once per subscription. The static cache in ShapeFields keeps shape fields
			// from being built again once the list exists.
			FeatureShape.DecoratorsInitialized += new EventHandler(FeatureShapeDecoratorMap.OnDecoratorsInitialized);
			AlternativeShape.DecoratorsInitialized += new EventHandler(AlternativeShapeDecoratorMap.OnDecoratorsInitialized);
			ConstraintConnector.DecoratorsInitialized += new EventHandler(ConstraintConnectorDecoratorMap.OnDecoratorsInitialized);
		}

		internal static class FeatureShapeDecoratorMap
		{
			public static void OnDecoratorsInitialized(object sender, System.EventArgs e)
			{
				ShapeElement shapeElement = (ShapeElement)sender;
				AssociatedPropertyInfo associatedPropertyInfo;
				// A fresh AssociatedPropertyInfo for each decorator; reusing one would carry
				// earlier FilteringValues into the next association.
				associatedPropertyInfo = new AssociatedPropertyInfo(Feature.OccurenceDomainPropertyId);
				// MandatoryDecorator shows only while Occurence compares equal to "Mandatory".
				associatedPropertyInfo.FilteringValues.Add("Mandatory");
				// Update Shape MandatoryDecorator visibility
				ShapeElement.FindDecorator(shapeElement.Decorators, "MandatoryDecorator").AssociateVisibilityWith(shapeElement.Store, associatedPropertyInfo);
				associatedPropertyInfo = new AssociatedPropertyInfo(Feature.NameDomainPropertyId);
				// Update Shape NameText text
				ShapeElement.FindDecorator(shapeElement.Decorators, "NameDecorator").AssociateValueWith(shapeElement.Store, associatedPropertyInfo);
				associatedPropertyInfo = new AssociatedPropertyInfo(Feature.OccurenceDomainPropertyId);
				associatedPropertyInfo.FilteringValues.Add("Optional");
				// Update Shape OptionalDecorator visibility
				ShapeElement.FindDecorator(shapeElement.Decorators, "OptionalDecorator").AssociateVisibilityWith(shapeElement.Store, associatedPropertyInfo);
				associatedPropertyInfo = new AssociatedPropertyInfo(Feature.IsReferenceDomainPropertyId);
				// "True" is compared against the value of the boolean IsReference, so the marker
				// shows only for references.
				associatedPropertyInfo.FilteringValues.Add("True");
				// Update Shape ReferenceDecorator visibility
				ShapeElement.FindDecorator(shapeElement.Decorators, "ReferenceDecorator").AssociateVisibilityWith(shapeElement.Store, associatedPropertyInfo);
			}
		}

		internal static class AlternativeShapeDecoratorMap
		{
			public static void OnDecoratorsInitialized(object sender, System.EventArgs e)
			{
				ShapeElement shapeElement = (ShapeElement)sender;
				AssociatedPropertyInfo associatedPropertyInfo;
				associatedPropertyInfo = new AssociatedPropertyInfo(Alternative.MinMaxIntervalTextDomainPropertyId);
				// Update Shape MinMaxText text
				ShapeElement.FindDecorator(shapeElement.Decorators, "MinMaxDecorator").AssociateValueWith(shapeElement.Store, associatedPropertyInfo);
			}
		}

		internal static class ConstraintConnectorDecoratorMap
		{
			public static void OnDecoratorsInitialized(object sender, System.EventArgs e)
			{
				ShapeElement shapeElement = (ShapeElement)sender;
				AssociatedPropertyInfo associatedPropertyInfo;
				associatedPropertyInfo = new AssociatedPropertyInfo(Constrains.ConstraintDomainPropertyId);
				// Update Shape ConstraintDecorator text
				ShapeElement.FindDecorator(shapeElement.Decorators, "ConstraintDecorator").AssociateValueWith(shapeElement.Store, associatedPropertyInfo);
			}
		}

		#region Mouse Actions

		// Explicitly designated connect action

		private bool changingMouseAction;
		private ConnectConnectAction connectConnectAction;

		// Explicitly designated constraint action

		private ConstraintConnectAction constraintConnectAction;

		/// <summary>
		/// Handles the MouseEnter event and switches to a connect action if the Connect or Constraint tool is selected.
		/// </summary>
		/// <param name="pointArgs">Event arguments containing (among other things) the mouse coordinates.</param>
		public override void OnViewMouseEnter(Microsoft.VisualStudio.Modeling.Diagrams.DiagramPointEventArgs pointArgs)
		{
			// A null argument is rejected before any action state changes.
			if (pointArgs == null) throw new ArgumentNullException("pointArgs");
			// With no active view there is no toolbox to consult, so the current action is left
			// alone.
			Microsoft.VisualStudio.Modeling.Diagrams.DiagramView view = this.ActiveDiagramView;
			if (view != null)
			{
				Microsoft.VisualStudio.Modeling.Diagrams.MouseAction mouseAction = null;
				if (this.SelectedToolboxItemSupportsFilterString(view, "Connect.1.0"))
				{
					// Explicitly designated connect action
					if (connectConnectAction == null)
					{
						// Created once per diagram and reused on later mouse entries; the handler
						// is attached only here, so reuse never stacks subscriptions.
						connectConnectAction = new ConnectConnectAction(this);
						connectConnectAction.MouseActionDeactivated += new Microsoft.VisualStudio.Modeling.Diagrams.MouseAction.MouseActionDeactivatedEventHandler(OnConnectActionDeactivated);
					}
					mouseAction = connectConnectAction;
				}
				else if (this.SelectedToolboxItemSupportsFilterString(view, "Constraint.1.0"))
				{
					if (constraintConnectAction == null)
					{
						// Same lazy single creation as the connect action; both share one
						// deactivation handler.
						constraintConnectAction = new ConstraintConnectAction(this);
						constraintConnectAction.MouseActionDeactivated += new Microsoft.VisualStudio.Modeling.Diagrams.MouseAction.MouseActionDeactivatedEventHandler(OnConnectActionDeactivated);
					}
					mouseAction = constraintConnectAction;
				}
				else // Revert to default
				{
					// Null hands the view back to its default action when neither connect tool is
					// selected.
					mouseAction = null;
				}

				// Setting the client view's action deactivates the one it replaces. The flag stops
				// OnMouseActionDeactivated from marking the toolbox item used during that switch,
				// so only a real finished use resets the tool.
				if (pointArgs.DiagramClientView.ActiveMouseAction != mouseAction) // Avoid recursion
				{
					try
					{
						changingMouseAction = true;
						pointArgs.DiagramClientView.ActiveMouseAction = mouseAction;
					}
					finally
					{
						// Reset in finally, so an exception from the setter cannot leave the flag
						// stuck at true; that would stop every later deactivation from reverting
						// the toolbox.
						changingMouseAction = false;
					}
				}
			}
		}

		private void OnConnectActionDeactivated(object sender, Microsoft.VisualStudio.Modeling.Diagrams.DiagramEventArgs e)
		{
			// We need to react more promptly than this in order to revert to the selection tool
			// immediately after use, so we have overridden this method to do clean-up.
			OnMouseActionDeactivated();
		}

		/// <summary>
		/// On mouse action deactivated.
		/// </summary>
		protected virtual void OnMouseActionDeactivated()
		{
			Microsoft.VisualStudio.Modeling.Diagrams.DiagramView view = this.ActiveDiagramView;
			if (view != null && view.Toolbox != null)
			{
				// Skipped while OnViewMouseEnter is itself swapping actions.
				if (!changingMouseAction)
				{
					// Marks the selected item as used once a connect gesture ends, so the toolbox
					// can return to the pointer.
					view.Toolbox.SelectedToolboxItemUsed();
				}
			}
		}

		/// <summary>
		/// Disposes the connect and constraint mouse actions.
		/// </summary>
		protected override void Dispose(bool disposing)
		{
			// base.Dispose runs even if disposing an action throws.
			try
			{
				if (disposing)
				{
					if (connectConnectAction != null)
					{
						connectConnectAction.Dispose();
						// Cleared after disposal so a second Dispose call does not dispose the
						// action again.
						connectConnectAction = null;
					}
					if (constraintConnectAction != null)
					{
						constraintConnectAction.Dispose();
						constraintConnectAction = null;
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
		/// <param name="activeView">View to provide toolbox information for.</param>
		/// <param name="filter">Filter type.</param>
		/// <returns>True if the selected tool supports this filter string.</returns>
		protected virtual bool SelectedToolboxItemSupportsFilterString(Microsoft.VisualStudio.Modeling.Diagrams.DiagramView activeView, string filter)
		{
			// Virtual so the toolbox check can be replaced without a live view.
			return activeView.SelectedToolboxItemSupportsFilterString(filter);
		}

		#endregion

		#endregion
	}
	#endregion
}
