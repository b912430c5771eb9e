// Stand-in for the Visual Studio DSL SDK's diagram layer (Microsoft.VisualStudio.Modeling.Diagrams): styles as
// plain data (style sets of pen, brush and font settings under resource ids), diagram geometry (PointD, SizeD,
// RectangleD), ImageHelper and the routing styles of Diagrams.GraphObject. Nothing here draws.
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Drawing.Drawing2D;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
	/// <summary>Names a pen, brush or font of a style set.</summary>
	public sealed class StyleSetResourceId : IEquatable<StyleSetResourceId>
	{
		public StyleSetResourceId(string prefix, string name)
		{
			Prefix = prefix ?? string.Empty;
			Name = name ?? string.Empty;
		}

		public string Prefix { get; private set; }
		public string Name { get; private set; }

		public bool Equals(StyleSetResourceId other)
		{
			return other != null && other.Prefix == Prefix && other.Name == Name;
		}

		public override bool Equals(object obj) { return Equals(obj as StyleSetResourceId); }
		public override int GetHashCode() { return (Prefix + "\0" + Name).GetHashCode(); }
		public override string ToString() { return Prefix.Length == 0 ? Name : Prefix + "." + Name; }
	}

	public static class DiagramPens
	{
		public static readonly StyleSetResourceId ShapeOutline = new StyleSetResourceId(string.Empty, "ShapeOutline");
		public static readonly StyleSetResourceId ConnectionLine = new StyleSetResourceId(string.Empty, "ConnectionLine");
	}

	public static class DiagramBrushes
	{
		public static readonly StyleSetResourceId ShapeBackground = new StyleSetResourceId(string.Empty, "ShapeBackground");
	}

	public static class DiagramFonts
	{
		public static readonly StyleSetResourceId ShapeText = new StyleSetResourceId(string.Empty, "ShapeText");
	}

	/// <summary>Pen settings; only the members that were set override the pen they are applied to.</summary>
	public sealed class PenSettings
	{
		private Color? color;
		private float? width;
		private DashStyle? dashStyle;

		public Color Color { get { return color ?? Color.Empty; } set { color = value; } }
		public float Width { get { return width ?? 0F; } set { width = value; } }
		public DashStyle DashStyle { get { return dashStyle ?? DashStyle.Solid; } set { dashStyle = value; } }

		internal PenSettings OverriddenBy(PenSettings settings)
		{
			return new PenSettings { color = settings.color ?? color, width = settings.width ?? width, dashStyle = settings.dashStyle ?? dashStyle };
		}
	}

	public sealed class BrushSettings
	{
		private Color? color;

		public Color Color { get { return color ?? Color.Empty; } set { color = value; } }

		internal BrushSettings OverriddenBy(BrushSettings settings)
		{
			return new BrushSettings { color = settings.color ?? color };
		}
	}

	public sealed class FontSettings
	{
		private string faceName;
		private float? size;
		private FontStyle? style;

		public string FaceName { get { return faceName ?? string.Empty; } set { faceName = value; } }
		/// <summary>Size in inches, as the generated code gives it.</summary>
		public float Size { get { return size ?? 0F; } set { size = value; } }
		public FontStyle Style { get { return style ?? FontStyle.Regular; } set { style = value; } }

		internal FontSettings OverriddenBy(FontSettings settings)
		{
			return new FontSettings { faceName = settings.faceName ?? faceName, size = settings.size ?? size, style = settings.style ?? style };
		}
	}

	/// <summary>The pens, brushes and fonts of a shape class.</summary>
	public class StyleSet
	{
		private readonly Dictionary<StyleSetResourceId, PenSettings> pens = new Dictionary<StyleSetResourceId, PenSettings>();
		private readonly Dictionary<StyleSetResourceId, BrushSettings> brushes = new Dictionary<StyleSetResourceId, BrushSettings>();
		private readonly Dictionary<StyleSetResourceId, FontSettings> fonts = new Dictionary<StyleSetResourceId, FontSettings>();

		public void OverridePen(StyleSetResourceId penId, PenSettings settings)
		{
			PenSettings current;
			pens[penId] = pens.TryGetValue(penId, out current) ? current.OverriddenBy(settings) : new PenSettings().OverriddenBy(settings);
		}

		public void OverrideBrush(StyleSetResourceId brushId, BrushSettings settings)
		{
			BrushSettings current;
			brushes[brushId] = brushes.TryGetValue(brushId, out current) ? current.OverriddenBy(settings) : new BrushSettings().OverriddenBy(settings);
		}

		/// <summary>Adds a font made of the base font's settings overridden by the given ones.</summary>
		public void AddFont(StyleSetResourceId fontId, StyleSetResourceId baseFontId, FontSettings settings)
		{
			FontSettings baseFont;
			if (baseFontId == null || !fonts.TryGetValue(baseFontId, out baseFont)) baseFont = new FontSettings();
			fonts[fontId] = baseFont.OverriddenBy(settings);
		}

		/// <summary>
		/// Gives the stored settings, or null for an id that was never set, where the DSL SDK's
		/// StyleSet.GetPen gives a System.Drawing.Pen; GetBrush and GetFont below likewise give
		/// settings instead of a Brush and a Font.
		/// </summary>
		public PenSettings GetPen(StyleSetResourceId penId)
		{
			PenSettings settings;
			return pens.TryGetValue(penId, out settings) ? settings : null;
		}

		public BrushSettings GetBrush(StyleSetResourceId brushId)
		{
			BrushSettings settings;
			return brushes.TryGetValue(brushId, out settings) ? settings : null;
		}

		public FontSettings GetFont(StyleSetResourceId fontId)
		{
			FontSettings settings;
			return fonts.TryGetValue(fontId, out settings) ? settings : null;
		}
	}

	public static class ImageHelper
	{
		/// <summary>The image held by a resource object (null when it is none).</summary>
		public static Image GetImage(object imageObject)
		{
			return imageObject as Image;
		}
	}

	public struct PointD
	{
		public static readonly PointD Empty = new PointD(0, 0);

		public PointD(double x, double y)
			: this()
		{
			X = x;
			Y = y;
		}

		public double X { get; set; }
		public double Y { get; set; }

		public override string ToString() { return X + ", " + Y; }
	}

	public struct SizeD
	{
		public static readonly SizeD Empty = new SizeD(0, 0);

		public SizeD(double width, double height)
			: this()
		{
			Width = width;
			Height = height;
		}

		public double Width { get; set; }
		public double Height { get; set; }

		public override string ToString() { return Width + ", " + Height; }
	}

	public struct RectangleD
	{
		public RectangleD(PointD location, SizeD size)
			: this()
		{
			Location = location;
			Size = size;
		}

		public RectangleD(double x, double y, double width, double height)
			: this(new PointD(x, y), new SizeD(width, height))
		{
		}

		public PointD Location { get; set; }
		public SizeD Size { get; set; }
		public double X { get { return Location.X; } }
		public double Y { get { return Location.Y; } }
		public double Width { get { return Size.Width; } }
		public double Height { get { return Size.Height; } }
		public double Right { get { return X + Width; } }
		public double Bottom { get { return Y + Height; } }
		public PointD Center { get { return new PointD(X + Width / 2, Y + Height / 2); } }

		public bool Contains(PointD point)
		{
			return point.X >= X && point.X <= Right && point.Y >= Y && point.Y <= Bottom;
		}
	}
}

namespace Microsoft.VisualStudio.Modeling.Diagrams.GraphObject
{
	/// <summary>
	/// Only two routing styles are defined here; the SDK's VGRoutingStyle has more.
	/// </summary>
	public enum VGRoutingStyle
	{
		VGRouteStraight,
		VGRouteRectilinear,
	}
}
