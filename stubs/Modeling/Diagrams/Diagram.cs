// Stand-in for the Visual Studio DSL SDK's diagram layer (Microsoft.VisualStudio.Modeling.Diagrams): the Diagram
// (view fixup that gives model elements their shapes, post-load binding, orphan check, hit test) and the view
// objects the designers talk to (DiagramView, DiagramClientView, event and hit-test arguments). No window, no drawing.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Drawing.Design;
using System.Linq;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
	/// <summary>The top shape of a design surface; its ModelElement is the model root it shows.</summary>
	[DomainObjectId("879142cb-02c5-418e-9e19-b31caff06613")]
	public abstract class Diagram : NodeShape
	{
		public static new readonly Guid DomainClassId = new Guid("879142cb-02c5-418e-9e19-b31caff06613");

		protected Diagram(Partition partition, PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		/// <summary>The view showing the diagram (set by the DiagramView constructor).</summary>
		public DiagramView ActiveDiagramView { get; internal set; }

		public virtual ICollection TargetToolboxItemFilterAttributes
		{
			get { return new ToolboxItemFilterAttribute[0]; }
		}

		/// <summary>Whether new child node shapes are placed automatically (else they stay at the diagram's origin).</summary>
		public virtual bool ShouldAutoPlaceChildShapes
		{
			get { return false; }
		}

		/// <summary>Called when the mouse enters the view; designers switch their connect actions here.</summary>
		public virtual void OnViewMouseEnter(DiagramPointEventArgs pointArgs)
		{
		}

		/// <summary>
		/// Gives a new model element its shape: every shape showing the parent element (the diagram, for a model root)
		/// creates a child shape for it through its ShouldAddShapeForElement, CreateChildShape and OnChildConfiguring.
		/// </summary>
		public static void FixUpDiagram(ModelElement existingParent, ModelElement newChild)
		{
			if (existingParent == null) throw new ArgumentNullException("existingParent");
			if (newChild == null) throw new ArgumentNullException("newChild");
			foreach (PresentationElement presentation in PresentationViewsSubject.GetPresentation(existingParent).ToList())
			{
				ShapeElement parentShape = presentation as ShapeElement;
				if (parentShape != null && !parentShape.IsDeleted) parentShape.FixUpChildShape(newChild, true);
			}
		}

		/// <summary>
		/// Called once the diagram is loaded (or created) and bound to its model root: connects the loaded connectors to
		/// their end shapes and model links, then gives every element embedded in the root, and every link between
		/// shown elements, a shape if it has none yet.
		/// </summary>
		public void PostDeserialization(bool loadSucceeded)
		{
			if (!loadSucceeded) return;
			List<ShapeElement> shapes = new List<ShapeElement>();
			IterateShapes(new ShapeCollector(shapes));
			foreach (BinaryLinkShape connector in shapes.OfType<BinaryLinkShape>())
			{
				if (connector.pendingFromShapeId.HasValue && connector.pendingToShapeId.HasValue)
				{
					NodeShape fromShape = Store.ElementDirectory.FindElement(connector.pendingFromShapeId.Value) as NodeShape;
					NodeShape toShape = Store.ElementDirectory.FindElement(connector.pendingToShapeId.Value) as NodeShape;
					if (fromShape != null && toShape != null) connector.Connect(fromShape, toShape);
				}
				connector.pendingFromShapeId = null;
				connector.pendingToShapeId = null;
				if (connector.ModelElement == null && connector.FromShape != null && connector.ToShape != null) BindConnector(connector);
			}

			ModelElement root = ModelElement;
			if (root == null) return;
			foreach (ModelElement element in Store.ElementDirectory.AllElements)
			{
				if (element is ElementLink || element is PresentationElement || element.IsDeleted) continue;
				if (DomainClassInfo.FindEmbeddingElement(element) == root) FixUpChildShape(element, true);
			}
			foreach (ElementLink link in Store.ElementDirectory.AllElements.OfType<ElementLink>())
			{
				if (link.IsDeleted || IsPresentationLink(link)) continue;
				ReadOnlyCollection<ModelElement> ends = link.LinkedElements;
				if (ends.Count == 2 && IsShownHere(ends[0]) && IsShownHere(ends[1])) FixUpChildShape(link, true);
			}
		}

		private static bool IsPresentationLink(ElementLink link)
		{
			return link is PresentationViewsSubject || link is ParentShapeContainsNestedChildShapes;
		}

		/// <summary>Whether the element has a shape (other than the diagram itself) on this diagram.</summary>
		private bool IsShownHere(ModelElement element)
		{
			if (element == null) return false;
			foreach (PresentationElement presentation in PresentationViewsSubject.GetPresentation(element))
			{
				ShapeElement shape = presentation as ShapeElement;
				if (shape != null && shape != this && !shape.IsDeleted && shape.Diagram == this) return true;
			}
			return false;
		}

		/// <summary>Binds a loaded connector to the not yet shown link between its ends' elements whose shape, as this diagram makes it, is of the connector's class.</summary>
		private void BindConnector(BinaryLinkShape connector)
		{
			ModelElement source = connector.FromShape.ModelElement;
			ModelElement target = connector.ToShape.ModelElement;
			if (source == null || target == null) return;
			foreach (ElementLink link in Store.ElementDirectory.AllElements.OfType<ElementLink>())
			{
				if (link.IsDeleted || IsPresentationLink(link) || IsShownHere(link)) continue;
				ReadOnlyCollection<ModelElement> ends = link.LinkedElements;
				if (ends.Count != 2 || ends[0] != source || ends[1] != target || !ShouldAddShapeForElement(link)) continue;
				ShapeElement probe = CreateChildShape(link);
				bool sameKind = probe != null && probe.GetType() == connector.GetType();
				if (probe != null) probe.Delete();
				if (sameKind)
				{
					connector.ModelElement = link;
					return;
				}
			}
		}

		/// <summary>Calls the iterator for every shape on the diagram (not the diagram itself), depth first.</summary>
		public void IterateShapes(IShapeIterator iterator)
		{
			if (iterator == null) throw new ArgumentNullException("iterator");
			IterateNestedShapes(iterator);
		}

		/// <summary>A shape is orphaned when it shows no (living) model element.</summary>
		public bool IsOrphaned(ShapeElement shape)
		{
			if (shape == null || shape == this) return false;
			ModelElement element = shape.ModelElement;
			return element == null || element.IsDeleted;
		}

		/// <summary>Finds the innermost node shape under the point (the diagram when there is none).</summary>
		public bool DoHitTest(PointD point, DiagramHitTestInfo hitTestInfo)
		{
			if (hitTestInfo == null) throw new ArgumentNullException("hitTestInfo");
			ShapeElement hit = this;
			bool found = true;
			while (found)
			{
				found = false;
				foreach (ShapeElement child in hit.NestedChildShapes.Reverse())
				{
					if (child is NodeShape && child.AbsoluteBounds.Contains(point))
					{
						hit = child;
						found = true;
						break;
					}
				}
			}
			hitTestInfo.HitDiagramItem = new DiagramItem(hit);
			return hit != this;
		}

		private sealed class ShapeCollector : IShapeIterator
		{
			private readonly List<ShapeElement> shapes;
			internal ShapeCollector(List<ShapeElement> shapes) { this.shapes = shapes; }
			public void OnShape(ShapeElement shape) { shapes.Add(shape); }
		}
	}

	/// <summary>The view of a diagram: its toolbox and its client view (the surface the mouse acts on).</summary>
	public class DiagramView
	{
		public DiagramView(Diagram diagram)
		{
			if (diagram == null) throw new ArgumentNullException("diagram");
			Diagram = diagram;
			DiagramClientView = new DiagramClientView(this);
			diagram.ActiveDiagramView = this;
		}

		public Diagram Diagram { get; private set; }

		public DiagramClientView DiagramClientView { get; private set; }

		public IToolboxService Toolbox { get; set; }

		/// <summary>Whether the toolbox's selected item carries a ToolboxItemFilterAttribute with the filter string.</summary>
		public bool SelectedToolboxItemSupportsFilterString(string filterString)
		{
			ToolboxItem item = Toolbox == null ? null : Toolbox.GetSelectedToolboxItem();
			if (item == null || item.Filter == null) return false;
			foreach (object filter in item.Filter)
			{
				ToolboxItemFilterAttribute attribute = filter as ToolboxItemFilterAttribute;
				if (attribute != null && attribute.FilterString == filterString) return true;
			}
			return false;
		}
	}

	/// <summary>The surface of a view; it holds the active mouse action.</summary>
	public class DiagramClientView
	{
		private MouseAction activeMouseAction;

		internal DiagramClientView(DiagramView view)
		{
			DiagramView = view;
		}

		public DiagramView DiagramView { get; private set; }

		public Diagram Diagram
		{
			get { return DiagramView.Diagram; }
		}

		/// <summary>The action mouse gestures go to (null: the default pointer). Replacing an action deactivates it.</summary>
		public MouseAction ActiveMouseAction
		{
			get { return activeMouseAction; }
			set
			{
				if (activeMouseAction == value) return;
				MouseAction old = activeMouseAction;
				activeMouseAction = value;
				if (old != null) old.OnMouseActionDeactivated(new DiagramEventArgs(Diagram));
			}
		}
	}

	public class DiagramEventArgs : EventArgs
	{
		public DiagramEventArgs(Diagram diagram)
		{
			Diagram = diagram;
		}

		public Diagram Diagram { get; private set; }
	}

	/// <summary>A mouse event at a point of a client view, in diagram coordinates.</summary>
	public class DiagramPointEventArgs : DiagramEventArgs
	{
		public DiagramPointEventArgs(DiagramClientView diagramClientView, PointD mousePosition)
			: base(diagramClientView == null ? null : diagramClientView.Diagram)
		{
			DiagramClientView = diagramClientView;
			MousePosition = mousePosition;
		}

		public DiagramClientView DiagramClientView { get; private set; }

		public PointD MousePosition { get; private set; }
	}

	public class DiagramHitTestInfo
	{
		public DiagramHitTestInfo(DiagramClientView view)
		{
			View = view;
		}

		public DiagramClientView View { get; private set; }

		public DiagramItem HitDiagramItem { get; set; }
	}

	/// <summary>What a hit test found.</summary>
	public class DiagramItem
	{
		public DiagramItem(ShapeElement shape)
		{
			Shape = shape;
		}

		public ShapeElement Shape { get; private set; }
	}
}
