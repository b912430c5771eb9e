// Stand-in for the Visual Studio DSL SDK's diagram layer (Microsoft.VisualStudio.Modeling.Diagrams): presentation
// elements and shapes (ShapeElement, NodeShape, ImageShape, LinkShape, BinaryLinkShape, ...) and the links that
// tie a shape to its model element and to its parent shape. No drawing: a shape holds its bounds, its style set,
// its fields and decorators, so a caller can read what it shows.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Drawing;
using System.Linq;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
	/// <summary>An element that shows a model element (its subject) on a design surface.</summary>
	[DomainObjectId("3d180e2e-0c5d-40c8-8dbe-6a5834374aca")]
	public abstract class PresentationElement : ModelElement
	{
		public static new readonly Guid DomainClassId = new Guid("3d180e2e-0c5d-40c8-8dbe-6a5834374aca");

		protected PresentationElement(Partition partition, PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		/// <summary>The model element this presentation shows; setting it replaces the PresentationViewsSubject link.</summary>
		public ModelElement ModelElement
		{
			get { return DomainRoleInfo.GetLinkedElement(this, PresentationViewsSubject.PresentationDomainRoleId); }
			set
			{
				if (value == ModelElement) return;
				// The old link goes without taking this presentation along (its role propagates delete).
				foreach (PresentationViewsSubject link in DomainRoleInfo.GetElementLinks<PresentationViewsSubject>(this, PresentationViewsSubject.PresentationDomainRoleId))
					link.Delete(PresentationViewsSubject.SubjectDomainRoleId, PresentationViewsSubject.PresentationDomainRoleId);
				if (value != null) new PresentationViewsSubject(value, this);
			}
		}
	}

	/// <summary>The state in which OnBoundsFixup is called.</summary>
	public enum BoundsFixupState
	{
		Invalid,
		ViewFixup,
		Interactive,
	}

	/// <summary>Visitor of the shapes of a diagram (Diagram.IterateShapes).</summary>
	public interface IShapeIterator
	{
		void OnShape(ShapeElement shape);
	}

	/// <summary>A shape: bounds, nested child shapes, style set, shape fields and decorators.</summary>
	[DomainObjectId("13e6b26d-473c-4f97-8c5d-3fd39a73a24d")]
	public abstract class ShapeElement : PresentationElement, IDisposable
	{
		public static new readonly Guid DomainClassId = new Guid("13e6b26d-473c-4f97-8c5d-3fd39a73a24d");

		private PointD location;
		private SizeD? size;
		private IList<ShapeField> instanceShapeFields;
		private IList<Decorator> instanceDecorators;

		protected ShapeElement(Partition partition, PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
			// A shape builds its resources and reads its (class-shared) fields when it is created; reading the
			// fields of a diagram is what hooks the generated decorator maps.
			InitializeInstanceResources();
			IList<ShapeField> fields = ShapeFields;
			OnInitialize();
		}

		#region Nesting

		/// <summary>The shape that contains this one (the diagram for top-level shapes).</summary>
		public ShapeElement ParentShape
		{
			get { return DomainRoleInfo.GetLinkedElement(this, ParentShapeContainsNestedChildShapes.NestedChildShapesDomainRoleId) as ShapeElement; }
		}

		/// <summary>The shapes this shape contains, in the order they were added.</summary>
		public LinkedElementCollection<ShapeElement> NestedChildShapes
		{
			get { return new LinkedElementCollection<ShapeElement>(this, ParentShapeContainsNestedChildShapes.ParentShapeDomainRoleId); }
		}

		/// <summary>The diagram this shape is on (the diagram itself for a diagram).</summary>
		public virtual Diagram Diagram
		{
			get
			{
				ShapeElement shape = this;
				while (shape != null && !(shape is Diagram)) shape = shape.ParentShape;
				return shape as Diagram;
			}
		}

		#endregion

		#region Bounds

		public virtual SizeD DefaultSize
		{
			get { return new SizeD(1, 1); }
		}

		public SizeD Size
		{
			get { return size ?? DefaultSize; }
			set { size = value; }
		}

		/// <summary>The top-left corner of the shape, in diagram coordinates.</summary>
		public PointD Location
		{
			get { return location; }
			set { location = value; }
		}

		public RectangleD AbsoluteBounds
		{
			get { return new RectangleD(Location, Size); }
			set
			{
				Location = value.Location;
				Size = value.Size;
			}
		}

		#endregion

		#region Styles

		/// <summary>The style set shared by all shapes of the class; generated shapes cache it in a static field.</summary>
		protected virtual StyleSet ClassStyleSet
		{
			get { return CreateClassStyleSet(); }
		}

		/// <summary>The pens, brushes and fonts this shape is shown with.</summary>
		public StyleSet StyleSet
		{
			get { return ClassStyleSet; }
		}

		protected StyleSet CreateClassStyleSet()
		{
			StyleSet classStyleSet = new StyleSet();
			InitializeResources(classStyleSet);
			return classStyleSet;
		}

		/// <summary>Sets the default pens, brushes and fonts; shapes override some of them after calling the base.</summary>
		protected virtual void InitializeResources(StyleSet classStyleSet)
		{
			classStyleSet.OverridePen(DiagramPens.ShapeOutline, new PenSettings { Color = Color.Black, Width = 0.01F, DashStyle = System.Drawing.Drawing2D.DashStyle.Solid });
			classStyleSet.OverridePen(DiagramPens.ConnectionLine, new PenSettings { Color = Color.Black, Width = 0.01F, DashStyle = System.Drawing.Drawing2D.DashStyle.Solid });
			classStyleSet.OverrideBrush(DiagramBrushes.ShapeBackground, new BrushSettings { Color = Color.White });
			classStyleSet.AddFont(DiagramFonts.ShapeText, null, new FontSettings { FaceName = "Tahoma", Size = 0.1111111F, Style = FontStyle.Regular });
		}

		/// <summary>Per-instance resources, set when the shape is created (e.g. the end decorators of a link).</summary>
		protected virtual void InitializeInstanceResources()
		{
		}

		public virtual bool HasBackgroundGradient
		{
			get { return false; }
		}

		#endregion

		#region Fields and decorators

		/// <summary>The shape fields of the shape; generated shapes share one list per class.</summary>
		public virtual IList<ShapeField> ShapeFields
		{
			get { return instanceShapeFields ?? (instanceShapeFields = CreateShapeFields()); }
		}

		/// <summary>The decorators of the shape; generated shapes share one list per class.</summary>
		public virtual IList<Decorator> Decorators
		{
			get { return instanceDecorators ?? (instanceDecorators = CreateDecorators()); }
		}

		protected IList<ShapeField> CreateShapeFields()
		{
			List<ShapeField> fields = new List<ShapeField>();
			InitializeShapeFields(fields);
			return fields;
		}

		/// <summary>Builds the decorators over a temporary copy of the shape fields.</summary>
		protected IList<Decorator> CreateDecorators()
		{
			List<ShapeField> fields = new List<ShapeField>(ShapeFields);
			List<Decorator> decorators = new List<Decorator>();
			InitializeDecorators(fields, decorators);
			return decorators;
		}

		protected virtual void InitializeShapeFields(IList<ShapeField> shapeFields)
		{
		}

		protected virtual void InitializeDecorators(IList<ShapeField> shapeFields, IList<Decorator> decorators)
		{
		}

		public static Decorator FindDecorator(IList<Decorator> decorators, string decoratorName)
		{
			if (decorators == null) return null;
			return decorators.FirstOrDefault(d => d != null && d.Name == decoratorName);
		}

		public static ShapeField FindShapeField(IList<ShapeField> shapeFields, string shapeFieldName)
		{
			if (shapeFields == null) return null;
			return shapeFields.FirstOrDefault(f => f != null && f.Name == shapeFieldName);
		}

		#endregion

		#region Life cycle and events

		/// <summary>Called once the shape is created.</summary>
		public virtual void OnInitialize()
		{
		}

		/// <summary>Called after the shape was placed (iteration 0 when it was just created).</summary>
		public virtual void OnBoundsFixup(BoundsFixupState fixupState, int iteration, bool createdDuringViewFixup)
		{
		}

		public virtual void OnDoubleClick(DiagramPointEventArgs e)
		{
		}

		/// <summary>Called after a load for a shape whose model element is missing: the shape is deleted.</summary>
		public virtual void OnOrphaned(SerializationResult serializationResult)
		{
			if (!IsDeleted) Delete();
		}

		public void Dispose()
		{
			Dispose(true);
			GC.SuppressFinalize(this);
		}

		protected virtual void Dispose(bool disposing)
		{
		}

		#endregion

		#region Child shapes for model elements

		/// <summary>Whether a child shape should be made for the element (see Diagram.FixUpDiagram).</summary>
		protected virtual bool ShouldAddShapeForElement(ModelElement element)
		{
			return false;
		}

		/// <summary>Creates the shape of a child element; null when the element has no shape here.</summary>
		protected virtual ShapeElement CreateChildShape(ModelElement element)
		{
			return null;
		}

		/// <summary>Called after a child shape was created, bound to its element and added to this shape.</summary>
		protected virtual void OnChildConfiguring(ShapeElement child, bool createdDuringViewFixup)
		{
		}

		/// <summary>The shape of the element among this shape's children, or null.</summary>
		internal ShapeElement FindChildShape(ModelElement element)
		{
			foreach (PresentationElement presentation in PresentationViewsSubject.GetPresentation(element))
			{
				ShapeElement shape = presentation as ShapeElement;
				if (shape != null && !shape.IsDeleted && shape.ParentShape == this) return shape;
			}
			return null;
		}

		/// <summary>Gives the element a child shape under this shape unless it has one: asks ShouldAddShapeForElement and CreateChildShape, binds the shape, nests it, places it and lets OnChildConfiguring finish it.</summary>
		internal ShapeElement FixUpChildShape(ModelElement element, bool createdDuringViewFixup)
		{
			if (element == null || element.IsDeleted) return null;
			ShapeElement shape = FindChildShape(element);
			if (shape != null) return shape;
			if (!ShouldAddShapeForElement(element)) return null;
			shape = CreateChildShape(element);
			if (shape == null) return null;
			shape.ModelElement = element;
			NestedChildShapes.Add(shape);
			if (shape is NodeShape) PlaceChildShape(shape);
			OnChildConfiguring(shape, createdDuringViewFixup);
			shape.OnBoundsFixup(BoundsFixupState.ViewFixup, 0, createdDuringViewFixup);
			return shape;
		}

		/// <summary>Auto-placement: the first free cell of a grid five cells wide, left to right, top to bottom.</summary>
		internal void PlaceChildShape(ShapeElement shape)
		{
			Diagram diagram = Diagram;
			if (diagram == null || !diagram.ShouldAutoPlaceChildShapes) return;
			const double margin = 0.5, cellWidth = 2.5, cellHeight = 1.5;
			List<RectangleD> taken = NestedChildShapes.OfType<NodeShape>().Where(s => s != shape).Select(s => s.AbsoluteBounds).ToList();
			for (int index = 0; ; index++)
			{
				PointD cell = new PointD(Location.X + margin + (index % 5) * cellWidth, Location.Y + margin + (index / 5) * cellHeight);
				RectangleD bounds = new RectangleD(cell, new SizeD(Math.Max(shape.Size.Width, cellWidth - margin), Math.Max(shape.Size.Height, cellHeight - margin)));
				if (!taken.Any(t => t.X < bounds.Right && bounds.X < t.Right && t.Y < bounds.Bottom && bounds.Y < t.Bottom))
				{
					shape.Location = cell;
					return;
				}
			}
		}

		/// <summary>Calls the iterator for each nested shape, depth first.</summary>
		internal void IterateNestedShapes(IShapeIterator iterator)
		{
			foreach (ShapeElement child in NestedChildShapes.ToList())
			{
				iterator.OnShape(child);
				child.IterateNestedShapes(iterator);
			}
		}

		#endregion
	}

	/// <summary>A shape with bounds of its own (as opposed to a connector).</summary>
	[DomainObjectId("5eb80882-51f9-497e-8179-11a9943a734e")]
	public abstract class NodeShape : ShapeElement
	{
		public static new readonly Guid DomainClassId = new Guid("5eb80882-51f9-497e-8179-11a9943a734e");

		protected NodeShape(Partition partition, PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
	}

	/// <summary>A node shape shown as an image.</summary>
	[DomainObjectId("c7cf4b38-d8db-4eb5-9029-46c1ac8f902c")]
	public abstract class ImageShape : NodeShape
	{
		public static new readonly Guid DomainClassId = new Guid("c7cf4b38-d8db-4eb5-9029-46c1ac8f902c");

		protected ImageShape(Partition partition, PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		protected virtual Image Image
		{
			get { return null; }
		}

		/// <summary>The image the shape shows.</summary>
		public Image GetDisplayImage()
		{
			return Image;
		}
	}

	/// <summary>A shape nested in another shape as a compartment (a pass-through for connections).</summary>
	[DomainObjectId("5ff86667-6b0c-409e-8359-e135564aa044")]
	public abstract class Compartment : NodeShape
	{
		public static new readonly Guid DomainClassId = new Guid("5ff86667-6b0c-409e-8359-e135564aa044");

		protected Compartment(Partition partition, PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
	}

	/// <summary>A swimlane; connections may be forwarded to its parent.</summary>
	[DomainObjectId("9f2c78e1-d654-4ba7-a512-acb007a1432f")]
	public abstract class SwimlaneShape : NodeShape
	{
		public static new readonly Guid DomainClassId = new Guid("9f2c78e1-d654-4ba7-a512-acb007a1432f");

		protected SwimlaneShape(Partition partition, PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		public virtual bool ForwardDragDropToParent
		{
			get { return false; }
		}
	}

	/// <summary>A connector between node shapes.</summary>
	[DomainObjectId("28967394-4f77-4b56-83c4-fc215cd33a68")]
	public abstract class LinkShape : ShapeElement
	{
		public static new readonly Guid DomainClassId = new Guid("28967394-4f77-4b56-83c4-fc215cd33a68");

		protected LinkShape(Partition partition, PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		public NodeShape FromShape { get; set; }

		public NodeShape ToShape { get; set; }

		/// <summary>The end decorations at the source and target ends (null for none).</summary>
		public LinkDecorator DecoratorFrom { get; private set; }

		public LinkDecorator DecoratorTo { get; private set; }

		public SizeD DecoratorFromSize { get; private set; }

		public SizeD DecoratorToSize { get; private set; }

		protected virtual GraphObject.VGRoutingStyle DefaultRoutingStyle
		{
			get { return GraphObject.VGRoutingStyle.VGRouteRectilinear; }
		}

		/// <summary>How the connector is routed.</summary>
		public GraphObject.VGRoutingStyle RoutingStyle
		{
			get { return DefaultRoutingStyle; }
		}

		protected void SetDecorators(LinkDecorator decoratorFrom, LinkDecorator decoratorTo, bool fixedSize)
		{
			SetDecorators(decoratorFrom, new SizeD(0.1, 0.1), decoratorTo, new SizeD(0.1, 0.1), fixedSize);
		}

		protected void SetDecorators(LinkDecorator decoratorFrom, SizeD decoratorFromSize, LinkDecorator decoratorTo, SizeD decoratorToSize, bool fixedSize)
		{
			DecoratorFrom = decoratorFrom;
			DecoratorFromSize = decoratorFromSize;
			DecoratorTo = decoratorTo;
			DecoratorToSize = decoratorToSize;
		}
	}

	/// <summary>A connector with exactly two ends.</summary>
	[DomainObjectId("48bd9abb-4a88-4f96-a285-adabff0db021")]
	public abstract class BinaryLinkShape : LinkShape
	{
		public static new readonly Guid DomainClassId = new Guid("48bd9abb-4a88-4f96-a285-adabff0db021");

		// The Ids of the end shapes read from a file, until Diagram.PostDeserialization connects them.
		internal Guid? pendingFromShapeId;
		internal Guid? pendingToShapeId;

		protected BinaryLinkShape(Partition partition, PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		public void Connect(NodeShape fromShape, NodeShape toShape)
		{
			FromShape = fromShape;
			ToShape = toShape;
		}
	}

	/// <summary>Links a model element (Subject) to the shapes that show it (Presentation).</summary>
	[DomainObjectId("870e83cc-87da-4853-8a33-b1dca6e34e0d")]
	[DomainRelationship]
	public sealed class PresentationViewsSubject : ElementLink
	{
		public static new readonly Guid DomainClassId = new Guid("870e83cc-87da-4853-8a33-b1dca6e34e0d");
		public static readonly Guid SubjectDomainRoleId = new Guid("b6b0c11e-326b-4d02-9224-3ff3491e1ae6");
		public static readonly Guid PresentationDomainRoleId = new Guid("15fc6625-4846-4eca-a694-fb97959e5126");

		public PresentationViewsSubject(ModelElement subject, PresentationElement presentation)
			: this(presentation == null ? null : presentation.Partition, new RoleAssignment[] { new RoleAssignment(SubjectDomainRoleId, subject), new RoleAssignment(PresentationDomainRoleId, presentation) }, null)
		{
		}

		public PresentationViewsSubject(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}

		[DomainRole(DomainRoleOrder.Source, PropertyName = "PresentationRolePlayers", Multiplicity = Multiplicity.ZeroMany)]
		[DomainObjectId("b6b0c11e-326b-4d02-9224-3ff3491e1ae6")]
		public ModelElement Subject
		{
			get { return DomainRoleInfo.GetRolePlayer(this, SubjectDomainRoleId); }
			set { DomainRoleInfo.SetRolePlayer(this, SubjectDomainRoleId, value); }
		}

		[DomainRole(DomainRoleOrder.Target, PropertyName = "Subject", Multiplicity = Multiplicity.ZeroOne, PropagatesDelete = true)]
		[DomainObjectId("15fc6625-4846-4eca-a694-fb97959e5126")]
		public PresentationElement Presentation
		{
			get { return (PresentationElement)DomainRoleInfo.GetRolePlayer(this, PresentationDomainRoleId); }
			set { DomainRoleInfo.SetRolePlayer(this, PresentationDomainRoleId, value); }
		}

		/// <summary>The presentation elements (shapes, diagrams) that show the element.</summary>
		public static LinkedElementCollection<PresentationElement> GetPresentation(ModelElement element)
		{
			return new LinkedElementCollection<PresentationElement>(element, SubjectDomainRoleId);
		}

		public static ReadOnlyCollection<PresentationViewsSubject> GetLinksToPresentation(ModelElement subjectInstance)
		{
			return DomainRoleInfo.GetElementLinks<PresentationViewsSubject>(subjectInstance, SubjectDomainRoleId);
		}
	}

	/// <summary>Embeds the nested child shapes in their parent shape (the diagram for top-level shapes).</summary>
	[DomainObjectId("f3ac30ab-83ea-40db-8fb1-63347d20ccae")]
	[DomainRelationship(IsEmbedding = true)]
	public sealed class ParentShapeContainsNestedChildShapes : ElementLink
	{
		public static new readonly Guid DomainClassId = new Guid("f3ac30ab-83ea-40db-8fb1-63347d20ccae");
		public static readonly Guid ParentShapeDomainRoleId = new Guid("cdc1f2ff-c94f-418e-af1c-9c43d586f804");
		public static readonly Guid NestedChildShapesDomainRoleId = new Guid("20fcba06-b54d-4116-8402-705f9fe71385");

		public ParentShapeContainsNestedChildShapes(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}

		[DomainRole(DomainRoleOrder.Source, PropertyName = "NestedChildShapes", Multiplicity = Multiplicity.ZeroMany)]
		[DomainObjectId("cdc1f2ff-c94f-418e-af1c-9c43d586f804")]
		public ShapeElement ParentShape
		{
			get { return (ShapeElement)DomainRoleInfo.GetRolePlayer(this, ParentShapeDomainRoleId); }
			set { DomainRoleInfo.SetRolePlayer(this, ParentShapeDomainRoleId, value); }
		}

		[DomainRole(DomainRoleOrder.Target, PropertyName = "ParentShape", Multiplicity = Multiplicity.ZeroOne, PropagatesDelete = true)]
		[DomainObjectId("20fcba06-b54d-4116-8402-705f9fe71385")]
		public ShapeElement NestedChildShapes
		{
			get { return (ShapeElement)DomainRoleInfo.GetRolePlayer(this, NestedChildShapesDomainRoleId); }
			set { DomainRoleInfo.SetRolePlayer(this, NestedChildShapesDomainRoleId, value); }
		}
	}
}
