// Stand-in for the Visual Studio DSL SDK's diagram layer (Microsoft.VisualStudio.Modeling.Diagrams): shape fields
// (text and image) and the decorators that place them on shapes and connectors. No drawing: a field holds its
// defaults and its associations with domain properties, and answers what it shows on a given shape.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Globalization;
using System.Windows.Forms;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
	/// <summary>Minimum size of an auto-sized field.</summary>
	public sealed class AnchoringBehavior
	{
		public double MinimumHeightInLines { get; set; }
		public double MinimumWidthInCharacters { get; set; }
	}

	/// <summary>A domain property a field's value or visibility follows; for visibility, the values that show the field.</summary>
	public sealed class AssociatedPropertyInfo
	{
		private readonly List<string> filteringValues = new List<string>();

		public AssociatedPropertyInfo(Guid propertyId)
		{
			PropertyId = propertyId;
		}

		public Guid PropertyId { get; private set; }

		public IList<string> FilteringValues
		{
			get { return filteringValues; }
		}
	}

	/// <summary>A named part of a shape that shows something (text or image).</summary>
	public abstract class ShapeField
	{
		private readonly AnchoringBehavior anchoringBehavior = new AnchoringBehavior();

		protected ShapeField(string fieldName)
		{
			Name = fieldName;
			DefaultVisibility = true;
		}

		public string Name { get; private set; }

		public AnchoringBehavior AnchoringBehavior
		{
			get { return anchoringBehavior; }
		}

		public AccessibleStates DefaultAccessibleState { get; set; }

		public bool DefaultVisibility { get; set; }

		/// <summary>The property the shown value comes from (null: the default).</summary>
		public AssociatedPropertyInfo ValueAssociation { get; internal set; }

		/// <summary>The property whose value decides visibility (null: DefaultVisibility).</summary>
		public AssociatedPropertyInfo VisibilityAssociation { get; internal set; }

		/// <summary>The value of the associated property on the shape's model element, or null.</summary>
		protected static object GetAssociatedValue(ShapeElement shape, AssociatedPropertyInfo association)
		{
			if (shape == null || association == null) return null;
			ModelElement element = shape.ModelElement;
			if (element == null || element.IsDeleted) return null;
			DomainPropertyInfo property = element.Store.DomainDataDirectory.FindDomainProperty(association.PropertyId);
			if (property == null || !element.GetDomainClass().IsDerivedFrom(property.DomainClass)) return null;
			return property.GetValue(element);
		}

		/// <summary>Whether the field shows on the shape: the associated value must be one of the filtering values.</summary>
		public virtual bool GetVisible(ShapeElement shape)
		{
			if (VisibilityAssociation == null) return DefaultVisibility;
			object value = GetAssociatedValue(shape, VisibilityAssociation);
			string text = Convert.ToString(value, CultureInfo.InvariantCulture);
			return value != null && VisibilityAssociation.FilteringValues.Contains(text);
		}
	}

	public class TextField : ShapeField
	{
		public TextField(string fieldName)
			: base(fieldName)
		{
			DefaultText = string.Empty;
		}

		public string DefaultText { get; set; }
		public bool DefaultFocusable { get; set; }
		public bool DefaultAutoSize { get; set; }
		public StyleSetResourceId DefaultFontId { get; set; }

		/// <summary>The text shown on the shape: the associated property's value, else the default text.</summary>
		public virtual string GetDisplayText(ShapeElement shape)
		{
			if (ValueAssociation == null) return DefaultText;
			object value = GetAssociatedValue(shape, ValueAssociation);
			return value == null ? string.Empty : Convert.ToString(value, CultureInfo.CurrentCulture);
		}
	}

	public class ImageField : ShapeField
	{
		public ImageField(string fieldName)
			: base(fieldName)
		{
		}

		public Image DefaultImage { get; set; }

		public virtual Image GetDisplayImage(ShapeElement shape)
		{
			return DefaultImage;
		}
	}

	public enum ShapeDecoratorPosition
	{
		Center,
		InnerTopLeft,
		InnerTopCenter,
		InnerBottomLeft,
		OuterMiddleRight,
		OuterBottomCenter,
	}

	public enum ConnectorDecoratorPosition
	{
		Center,
		SourceTop,
	}

	/// <summary>Places a shape field on a shape or connector; its associations go to the field.</summary>
	public abstract class Decorator
	{
		protected Decorator(ShapeField field, PointD offset)
		{
			if (field == null) throw new ArgumentNullException("field");
			Field = field;
			Offset = offset;
		}

		public ShapeField Field { get; private set; }

		public string Name
		{
			get { return Field.Name; }
		}

		public PointD Offset { get; private set; }

		/// <summary>Whether the decorator needs a host shape of its own; plain field decorators do not.</summary>
		public virtual bool RequiresHost
		{
			get { return false; }
		}

		public virtual void ConfigureHostShape(ShapeElement parentShape)
		{
		}

		public virtual ShapeElement GetHostShape(ShapeElement parentShape)
		{
			return parentShape;
		}

		public virtual void RepositionHostShape(ShapeElement hostShape)
		{
		}

		/// <summary>The field shows only while the property's value is one of info.FilteringValues.</summary>
		public void AssociateVisibilityWith(Store store, AssociatedPropertyInfo info)
		{
			Field.VisibilityAssociation = info;
		}

		/// <summary>The field shows the property's value.</summary>
		public void AssociateValueWith(Store store, AssociatedPropertyInfo info)
		{
			Field.ValueAssociation = info;
		}

		/// <summary>Refreshes the shapes of the element after the associated property changed. Fields read the property
		/// when asked, so nothing is kept that could go stale.</summary>
		public void UpdateDecoratorHostShapes(ModelElement element, Guid domainClassId)
		{
		}
	}

	public class ShapeDecorator : Decorator
	{
		public ShapeDecorator(ShapeField field, ShapeDecoratorPosition position, PointD offset)
			: base(field, offset)
		{
			Position = position;
		}

		public ShapeDecoratorPosition Position { get; private set; }
	}

	public class ConnectorDecorator : Decorator
	{
		public ConnectorDecorator(ShapeField field, ConnectorDecoratorPosition position, PointD offset)
			: base(field, offset)
		{
			Position = position;
		}

		public ConnectorDecoratorPosition Position { get; private set; }
	}

	/// <summary>The decoration at one end of a connector (arrow heads).</summary>
	public sealed class LinkDecorator
	{
		public static readonly LinkDecorator DecoratorEmptyArrow = new LinkDecorator("EmptyArrow");
		public static readonly LinkDecorator DecoratorHollowArrow = new LinkDecorator("HollowArrow");

		private LinkDecorator(string name)
		{
			Name = name;
		}

		public string Name { get; private set; }

		public override string ToString()
		{
			return Name;
		}
	}
}
