// Stand-in for the Visual Studio DSL SDK's diagram layer (Microsoft.VisualStudio.Modeling.Diagrams): mouse actions
// as data and dispatch. A connect action takes a source and a target shape (hit-tested from points, or given),
// asks its connection types and creates the connection in a transaction; no window, no cursor tracking.
using System;
using System.Windows.Forms;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
	public abstract class MouseAction : IDisposable
	{
		public delegate void MouseActionDeactivatedEventHandler(object sender, DiagramEventArgs e);

		/// <summary>Raised when a client view stops using the action (it was replaced or it finished).</summary>
		public event MouseActionDeactivatedEventHandler MouseActionDeactivated;

		protected MouseAction(Diagram diagram)
		{
			Diagram = diagram;
		}

		public Diagram Diagram { get; private set; }

		internal void OnMouseActionDeactivated(DiagramEventArgs e)
		{
			MouseActionDeactivatedEventHandler handler = MouseActionDeactivated;
			if (handler != null) handler(this, e);
		}

		public virtual Cursor GetCursor(Cursor currentCursor, DiagramClientView diagramClientView, PointD mousePosition)
		{
			return currentCursor;
		}

		public virtual void OnMouseDown(DiagramPointEventArgs e)
		{
		}

		public virtual void OnMouseUp(DiagramPointEventArgs e)
		{
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
		}
	}

	/// <summary>What a paint of connection feedback would get; nothing is painted.</summary>
	public class PaintFeedbackArgs : EventArgs
	{
	}

	/// <summary>One kind of connection a connect action can make.</summary>
	public abstract class ConnectionType
	{
		protected ConnectionType()
		{
		}

		/// <summary>Whether a connection may start at the source (target null) or join source and target.</summary>
		public virtual bool CanCreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, ref string connectionWarning)
		{
			return false;
		}

		public virtual bool IsValidSourceAndTarget(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
		{
			return true;
		}

		public virtual void CreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, PaintFeedbackArgs paintFeedbackArgs)
		{
		}
	}

	/// <summary>Connects two shapes: mouse down on the source, mouse up on the target (or Connect(source, target)).</summary>
	public class ConnectAction : MouseAction
	{
		public ConnectAction(Diagram diagram, bool standardAction)
			: base(diagram)
		{
		}

		/// <summary>The shape the gesture started on, while the button is down.</summary>
		public ShapeElement MouseDownHitShape { get; private set; }

		protected virtual ConnectionType[] GetConnectionTypes(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
		{
			return new ConnectionType[0];
		}

		private ShapeElement HitShape(DiagramPointEventArgs e)
		{
			DiagramHitTestInfo hitInfo = new DiagramHitTestInfo(e.DiagramClientView);
			Diagram.DoHitTest(e.MousePosition, hitInfo);
			return hitInfo.HitDiagramItem.Shape;
		}

		public override void OnMouseDown(DiagramPointEventArgs e)
		{
			if (e == null) throw new ArgumentNullException("e");
			MouseDownHitShape = HitShape(e);
		}

		public override void OnMouseUp(DiagramPointEventArgs e)
		{
			if (e == null) throw new ArgumentNullException("e");
			ShapeElement source = MouseDownHitShape;
			MouseDownHitShape = null;
			if (source != null) Connect(source, HitShape(e));
		}

		/// <summary>
		/// Creates the connection of the first connection type that accepts source and target, inside a transaction,
		/// then ends the gesture (the action is deactivated in the diagram's active view). False when none accepts.
		/// </summary>
		public bool Connect(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
		{
			if (sourceShapeElement == null) throw new ArgumentNullException("sourceShapeElement");
			if (targetShapeElement == null) throw new ArgumentNullException("targetShapeElement");
			bool connected = false;
			ConnectionType[] connectionTypes = GetConnectionTypes(sourceShapeElement, targetShapeElement) ?? new ConnectionType[0];
			foreach (ConnectionType connectionType in connectionTypes)
			{
				string warning = string.Empty;
				if (connectionType.CanCreateConnection(sourceShapeElement, targetShapeElement, ref warning)
					&& connectionType.IsValidSourceAndTarget(sourceShapeElement, targetShapeElement))
				{
					using (Transaction transaction = Diagram.Store.TransactionManager.BeginTransaction("Create connection"))
					{
						connectionType.CreateConnection(sourceShapeElement, targetShapeElement, new PaintFeedbackArgs());
						transaction.Commit();
					}
					connected = true;
					break;
				}
			}
			DiagramView view = Diagram.ActiveDiagramView;
			if (view != null && view.DiagramClientView.ActiveMouseAction == this) view.DiagramClientView.ActiveMouseAction = null;
			return connected;
		}
	}
}
