using System;
using System.Drawing.Drawing2D;
using System.Drawing.Design;
using System.Drawing.Printing;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace JALMERA.ObnoRex.GameDefinitionDSL
{
	#region ConnectActions

	/// <summary>
	/// ConnectAction that uses the TransitionBuilder
	/// </summary>
	internal class TransitionConnectAction : ConnectAction
	{
		private ConnectionType[] connectionTypes;

		/// <summary>
		/// Constructs a new TransitionConnectAction for the given Diagram.
		/// </summary>
		public TransitionConnectAction(Diagram diagram)
			: base(diagram, true)
		{
		}

		/// <summary>
		/// Shows the "not allowed" cursor while hovering over a shape that cannot start a connection.
		/// </summary>
		public override Cursor GetCursor(Cursor currentCursor, DiagramClientView diagramClientView, PointD mousePosition)
		{
			// Runs only before the mouse button is pressed and when the cursor is not already the
			// refusal cursor, so hit testing is not repeated once the drag has started or is
			// already refused.
			if (this.MouseDownHitShape == null && currentCursor != Cursors.No)
			{
				DiagramHitTestInfo hitInfo = new DiagramHitTestInfo(diagramClientView);
				this.Diagram.DoHitTest(mousePosition, hitInfo);
				ShapeElement shape = hitInfo.HitDiagramItem.Shape;
				// A null target asks only whether the hovered shape may act as a source.
				ConnectionType connectionType = GetConnectionTypes(shape, null)[0];
				string warningString = string.Empty;
				if (!connectionType.CanCreateConnection(shape, null, ref warningString))
				{
					return Cursors.No;
				}
			}
			return base.GetCursor(currentCursor, diagramClientView, mousePosition);
		}

		/// <summary>
		/// Returns the TransitionConnectionType associated with this action.
		/// </summary>
		protected override ConnectionType[] GetConnectionTypes(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
		{
			// Created lazily once and reused, so every call returns the same single connection
			// type.
			if (this.connectionTypes == null)
			{
				this.connectionTypes = new ConnectionType[] { new TransitionConnectionType() };
			}
			return this.connectionTypes;
		}

		#region Private classes
		/// <summary>
		/// Base connection type that delegates to TransitionBuilder.
		/// </summary>
		private class TransitionConnectionTypeBase : ConnectionType
		{
			/// <summary>
			/// Constructs a TransitionConnectionTypeBase object
			/// </summary>
			protected TransitionConnectionTypeBase()
			{
			}

			/// <summary>
			/// Replaces compartments and forwarding swimlanes with their parent shape.
			/// </summary>
			private static ShapeElement RemovePassThroughShapes(ShapeElement shape)
			{
				// A compartment or a forwarding swimlane stands in for its parent, so connections
				// are judged against the owning shape rather than the inner part.
				if (shape is Compartment)
				{
					return shape.ParentShape;
				}
				SwimlaneShape swimlane = shape as SwimlaneShape;
				if (swimlane != null && swimlane.ForwardDragDropToParent)
				{
					return shape.ParentShape;
				}
				return shape;
			}

			/// <summary>
			/// Checks whether a connection can be made between the given shapes.
			/// </summary>
			public override bool CanCreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, ref string connectionWarning)
			{
				if (sourceShapeElement == null) throw new ArgumentNullException("sourceShapeElement");

				sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);
				ModelElement sourceElement = sourceShapeElement.ModelElement;
				// A shape with no model element is checked as itself, which the builder then
				// refuses since it is not a Screen.
				if (sourceElement == null) sourceElement = sourceShapeElement;

				if (targetShapeElement == null)
				{
					return TransitionBuilder.CanAcceptSource(sourceElement);
				}

				targetShapeElement = RemovePassThroughShapes(targetShapeElement);
				ModelElement targetElement = targetShapeElement.ModelElement;
				if (targetElement == null) targetElement = targetShapeElement;
				return TransitionBuilder.CanAcceptSourceAndTarget(sourceElement, targetElement);
			}

			/// <summary>
			/// Always accepts the pair; the builder performs the real checks.
			/// </summary>
			public override bool IsValidSourceAndTarget(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
			{
				// Always true because the real rules, including duplicate and single-base checks,
				// live in the builder called from CanCreateConnection and Connect.
				return true;
			}

			/// <summary>
			/// Creates the connection through TransitionBuilder.
			/// </summary>
			public override void CreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, PaintFeedbackArgs paintFeedbackArgs)
			{
				if (sourceShapeElement == null) throw new ArgumentNullException("sourceShapeElement");
				if (targetShapeElement == null) throw new ArgumentNullException("targetShapeElement");

				sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);
				targetShapeElement = RemovePassThroughShapes(targetShapeElement);

				ModelElement sourceElement = sourceShapeElement.ModelElement;
				if (sourceElement == null) sourceElement = sourceShapeElement;
				ModelElement targetElement = targetShapeElement.ModelElement;
				if (targetElement == null) targetElement = targetShapeElement;
				// Connect repeats the acceptance check and throws if the pair is refused, so a
				// drop is only valid after CanCreateConnection agreed.
				TransitionBuilder.Connect(sourceElement, targetElement);
			}
		}

		/// <summary>
		/// Class TransitionConnectAction.TransitionConnectionType
		/// </summary>
		private class TransitionConnectionType : TransitionConnectionTypeBase
		{
			/// <summary>
			/// Constructs a TransitionConnectionType object
			/// </summary>
			public TransitionConnectionType()
			{
			}
		}
		#endregion // Private classes
	}

	/// <summary>
	/// ConnectAction that uses the InheritanceBuilder
	/// </summary>
	internal class InheritanceConnectAction : ConnectAction
	{
		private ConnectionType[] connectionTypes;

		/// <summary>
		/// Constructs a new InheritanceConnectAction for the given Diagram.
		/// </summary>
		public InheritanceConnectAction(Diagram diagram)
			: base(diagram, true)
		{
		}

		/// <summary>
		/// Shows the "not allowed" cursor while hovering over a shape that cannot start a connection.
		/// </summary>
		public override Cursor GetCursor(Cursor currentCursor, DiagramClientView diagramClientView, PointD mousePosition)
		{
			// Only checked before a drag begins, so the refusal cursor shows when hovering a shape
			// that cannot be an inheritance source.
			if (this.MouseDownHitShape == null && currentCursor != Cursors.No)
			{
				DiagramHitTestInfo hitInfo = new DiagramHitTestInfo(diagramClientView);
				this.Diagram.DoHitTest(mousePosition, hitInfo);
				ShapeElement shape = hitInfo.HitDiagramItem.Shape;
				ConnectionType connectionType = GetConnectionTypes(shape, null)[0];
				string warningString = string.Empty;
				if (!connectionType.CanCreateConnection(shape, null, ref warningString))
				{
					return Cursors.No;
				}
			}
			return base.GetCursor(currentCursor, diagramClientView, mousePosition);
		}

		/// <summary>
		/// Returns the InheritanceConnectionType associated with this action.
		/// </summary>
		protected override ConnectionType[] GetConnectionTypes(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
		{
			// Built on first use and cached, so the same connection type instance serves every
			// call.
			if (this.connectionTypes == null)
			{
				this.connectionTypes = new ConnectionType[] { new InheritanceConnectionType() };
			}
			return this.connectionTypes;
		}

		#region Private classes
		/// <summary>
		/// Base connection type that delegates to InheritanceBuilder.
		/// </summary>
		private class InheritanceConnectionTypeBase : ConnectionType
		{
			/// <summary>
			/// Constructs a InheritanceConnectionTypeBase object
			/// </summary>
			protected InheritanceConnectionTypeBase()
			{
			}

			/// <summary>
			/// Replaces compartments and forwarding swimlanes with their parent shape.
			/// </summary>
			private static ShapeElement RemovePassThroughShapes(ShapeElement shape)
			{
				// Compartments and forwarding swimlanes are replaced by their parent so
				// inheritance is drawn between whole screens.
				if (shape is Compartment)
				{
					return shape.ParentShape;
				}
				SwimlaneShape swimlane = shape as SwimlaneShape;
				if (swimlane != null && swimlane.ForwardDragDropToParent)
				{
					return shape.ParentShape;
				}
				return shape;
			}

			/// <summary>
			/// Checks whether a connection can be made between the given shapes.
			/// </summary>
			public override bool CanCreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, ref string connectionWarning)
			{
				if (sourceShapeElement == null) throw new ArgumentNullException("sourceShapeElement");

				sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);
				ModelElement sourceElement = sourceShapeElement.ModelElement;
				if (sourceElement == null) sourceElement = sourceShapeElement;

				if (targetShapeElement == null)
				{
					// With no target this only asks whether the shape may start an inheritance
					// link, which does not yet consider an existing base.
					return InheritanceBuilder.CanAcceptSource(sourceElement);
				}

				targetShapeElement = RemovePassThroughShapes(targetShapeElement);
				ModelElement targetElement = targetShapeElement.ModelElement;
				if (targetElement == null) targetElement = targetShapeElement;
				return InheritanceBuilder.CanAcceptSourceAndTarget(sourceElement, targetElement);
			}

			/// <summary>
			/// Always accepts the pair; the builder performs the real checks.
			/// </summary>
			public override bool IsValidSourceAndTarget(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
			{
				// Always true; the single-base and duplicate rules are enforced by the builder
				// instead.
				return true;
			}

			/// <summary>
			/// Creates the connection through InheritanceBuilder.
			/// </summary>
			public override void CreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, PaintFeedbackArgs paintFeedbackArgs)
			{
				if (sourceShapeElement == null) throw new ArgumentNullException("sourceShapeElement");
				if (targetShapeElement == null) throw new ArgumentNullException("targetShapeElement");

				sourceShapeElement = RemovePassThroughShapes(sourceShapeElement);
				targetShapeElement = RemovePassThroughShapes(targetShapeElement);

				ModelElement sourceElement = sourceShapeElement.ModelElement;
				if (sourceElement == null) sourceElement = sourceShapeElement;
				ModelElement targetElement = targetShapeElement.ModelElement;
				if (targetElement == null) targetElement = targetShapeElement;
				// Throws if the builder refuses the pair, so this relies on CanCreateConnection
				// having returned true for the same shapes.
				InheritanceBuilder.Connect(sourceElement, targetElement);
			}
		}

		/// <summary>
		/// Class InheritanceConnectAction.InheritanceConnectionType
		/// </summary>
		private class InheritanceConnectionType : InheritanceConnectionTypeBase
		{
			/// <summary>
			/// Constructs a InheritanceConnectionType object
			/// </summary>
			public InheritanceConnectionType()
			{
			}
		}
		#endregion // Private classes
	}
	#endregion // ConnectActions
}
