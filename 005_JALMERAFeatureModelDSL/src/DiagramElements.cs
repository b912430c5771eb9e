/*
 * Defines two diagram shapes for a feature-model designer. FeatureShape is a box that shows a
 * feature's name and three image markers. A double-click on it opens the feature model file that a
 * reference feature points to. AlternativeShape draws a fixed resource image and puts a text label
 * to its right. Each class keeps its style set, shape fields and decorators in static fields, so
 * all instances of one class share them: the first instance that reads a property builds the list,
 * and every later read returns that same list.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.IO;
using System.Resources;
using System.Windows.Forms;
using System.Xml.Serialization;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Design;
namespace JALMERA.FeatureModelDSL
{
	#region FeatureShape class

	/// <summary>
	/// Diagram <see cref="T:Microsoft.VisualStudio.Modeling.ModelElement"/>:<con:header>
	/// <con:node>This shape represents a feature</con:node>
	/// </con:header>
	/// </summary>
	[DomainModelOwner(typeof(FeatureModelDSLDomainModel))]
	[DescriptionResource("JALMERA.FeatureModelDSL.FeatureShape.Description", typeof(FeatureModelDSLDomainModel), 
		"JALMERA.FeatureModelDSL.GeneratedCode.DomainModelResx")]
	[DisplayNameResource("JALMERA.FeatureModelDSL.FeatureShape.DisplayName", typeof(FeatureModelDSLDomainModel), 
		"JALMERA.FeatureModelDSL.GeneratedCode.DomainModelResx")]
	[CLSCompliant(true)]
	[DomainObjectId("8f6e2d92-fb38-499f-94e8-52de295c433a")]
	public class FeatureShape : NodeShape
	{
		#region Constructor, domain properties

		/// <summary>
		/// FeatureShape domain class Id.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0x08F6E2D92, 0x0FB38, 0x0499F, 0x094, 0x0E8, 0x052, 0x0DE, 0x029, 0x05C, 0x043, 0x03A);

		/// <summary>
		/// FeatureShape Constructor
		/// </summary>
		public FeatureShape(Store store, params PropertyAssignment[] propertyAssignments) : 
				this((store != null ? store.DefaultPartitionForClass(FeatureShape.DomainClassId) : null), propertyAssignments)
		{
		}

		/// <summary>
		/// FeatureShape Constructor
		/// </summary>
		public FeatureShape(Partition partition, params PropertyAssignment[] propertyAssignments) : 
				base(partition, propertyAssignments)
		{
		}

		#endregion


		#region Style set related properties

		/// <summary>
		/// Shared by every FeatureShape; null until the ClassStyleSet getter first runs.
		/// </summary>
		private static StyleSet classStyleSet;

		/// <summary>
		/// Overrides ShapeElement.ClassStyleSet.
		/// </summary>
		protected override Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			get
			{
				// Lazy build: the first read calls CreateClassStyleSet, which applies the pen and
				// brush overrides in InitializeResources, and the result is reused for every
				// instance after that.
				if (FeatureShape.classStyleSet == null)
				{
					FeatureShape.classStyleSet = this.CreateClassStyleSet();
				}
				return FeatureShape.classStyleSet;
			}
		}

		#endregion


		#region Shape field and decorator related properties

		/// <summary>
		/// Static caches for the whole class, not per shape. The first instance that reads
		/// ShapeFields or Decorators fixes their contents for all shapes of this class.
		/// </summary>
		private static IList<ShapeField> shapeFields;
		private static IList<Decorator> decorators;

		/// <summary>
		/// Overrides ShapeElement.ShapeFields.
		/// </summary>
		public override IList<ShapeField> ShapeFields
		{
			get
			{
				if (FeatureShape.shapeFields == null)
				{
					// The framework's CreateShapeFields fills the new list through the
					// InitializeShapeFields override below.
					FeatureShape.shapeFields = base.CreateShapeFields();
				}
				return FeatureShape.shapeFields;
			}
		}

		/// <summary>
		/// Overrides ShapeElement.Decorators.
		/// </summary>
		public override IList<Decorator> Decorators
		{
			get
			{
				if (FeatureShape.decorators == null)
				{
					// The framework builds the decorators from the shape fields through
					// InitializeDecorators. This branch runs once per class, so
					// DecoratorsInitialized is raised at most once, with the first instance as
					// sender. Handlers added after that never run.
					FeatureShape.decorators = base.CreateDecorators();
					if (FeatureShape.DecoratorsInitialized != null)
					{
						FeatureShape.DecoratorsInitialized(this, EventArgs.Empty);
					}
				}
				return FeatureShape.decorators;
			}
		}

		/// <summary>
		/// Event handler that is called after the object has initialized its Decorators.
		/// </summary>
		public static event EventHandler DecoratorsInitialized;

		/// <summary>
		/// Finds a Decorator that belongs to the FeatureShape by name.
		/// </summary>
		public static Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindFeatureShapeDecorator(string decoratorName)
		{
			// Returns null until some FeatureShape has read Decorators, because the static list
			// does not exist before then.
			return (FeatureShape.decorators == null) ? null : FeatureShape.FindDecorator(FeatureShape.decorators, decoratorName);
		}

		/// <summary>
		/// Called when the shape is loaded.
		/// </summary>
		public override void OnInitialize()
		{
			base.OnInitialize();


			// Reading Decorators here also creates the static list if it does not exist yet, so it
			// exists once any shape of this class has been initialized.
			foreach (Decorator decorator in this.Decorators)
			{
				// Only decorators that need their own host shape are configured; the others are
				// drawn directly by this shape.
				if (decorator.RequiresHost)
				{
					decorator.ConfigureHostShape(this);
				}
			}
		}

		#endregion


		#region Misc properties

		/// <summary>
		/// FeatureShape.DefaultSize.
		/// </summary>
		public override SizeD DefaultSize
		{
			get
			{
				// Width 1.5 and height 0.4, in diagram world units.
				return new SizeD((double)1.5,(double)0.4);
			}
		}

		#endregion


		#region Style set and resource initialization

		/// <summary>
		/// Resource and style set initialization.
		/// </summary>
		protected override void InitializeResources(StyleSet classStyleSet)
		{
			// Runs on the style set built in ClassStyleSet, so these overrides apply to every
			// FeatureShape, not just one.
			base.InitializeResources(classStyleSet);
			PenSettings penSettings1 = new PenSettings();
			// Alpha 255 makes the outline fully opaque; the width of 0.01 is in world units.
			penSettings1.Color = Color.FromArgb(255,113,111,110);
			penSettings1.Width = 0.01F;
			classStyleSet.OverridePen(DiagramPens.ShapeOutline, penSettings1);
			BrushSettings brushSettings1 = new BrushSettings();
			// The background brush is also fully opaque. Because HasBackgroundGradient returns
			// true, this color feeds a gradient rather than a flat fill.
			brushSettings1.Color = Color.FromArgb(255,255,255,128);
			classStyleSet.OverrideBrush(DiagramBrushes.ShapeBackground, brushSettings1);
		}

		/// <summary>
		/// Provides the FeatureShape shape's use of a background gradient to the framework.
		/// </summary>
		public override bool HasBackgroundGradient
		{
			get
			{
				return true;
			}
		}

		#endregion


		#region Shape display initialization

		/// <summary>
		/// ShapeElement display initialization.
		/// </summary>
		protected override void InitializeShapeFields(IList<ShapeField> shapeFields)
		{
			base.InitializeShapeFields(shapeFields);
			// The string "NameDecorator" is the key that InitializeDecorators uses with
			// FindShapeField, so the two names must match exactly.
			TextField nameDecoratorTextField1 = new TextField("NameDecorator");
			// If the resource key is missing, the default text comes back null.
			nameDecoratorTextField1.DefaultText = FeatureModelDSLDomainModel.SingletonResourceManager.GetString("FeatureShapeNameDecoratorDefaultText");
			nameDecoratorTextField1.DefaultFocusable = true;
			nameDecoratorTextField1.DefaultAutoSize = true;
			nameDecoratorTextField1.AnchoringBehavior.MinimumHeightInLines = (double)1;
			nameDecoratorTextField1.AnchoringBehavior.MinimumWidthInCharacters = (double)1;
			// Marked invisible to accessibility clients.
			nameDecoratorTextField1.DefaultAccessibleState = System.Windows.Forms.AccessibleStates.Invisible;
			shapeFields.Add(nameDecoratorTextField1);
			// The three image fields load their images from the domain model's resources through
			// ImageHelper. Any of them whose name is not later wrapped by a decorator would not be
			// shown.
			ImageField mandatoryDecoratorImageField1 = new ImageField("MandatoryDecorator");
			mandatoryDecoratorImageField1.DefaultImage = ImageHelper.GetImage(FeatureModelDSLDomainModel.SingletonResourceManager.GetObject("FeatureShapeMandatoryDecoratorDefaultImage"));
			shapeFields.Add(mandatoryDecoratorImageField1);
			ImageField optionalDecoratorImageField1 = new ImageField("OptionalDecorator");
			optionalDecoratorImageField1.DefaultImage = ImageHelper.GetImage(FeatureModelDSLDomainModel.SingletonResourceManager.GetObject("FeatureShapeOptionalDecoratorDefaultImage"));
			shapeFields.Add(optionalDecoratorImageField1);
			ImageField referenceDecoratorImageField1 = new ImageField("ReferenceDecorator");
			referenceDecoratorImageField1.DefaultImage = ImageHelper.GetImage(FeatureModelDSLDomainModel.SingletonResourceManager.GetObject("FeatureShapeReferenceDecoratorDefaultImage"));
			shapeFields.Add(referenceDecoratorImageField1);
		}

		/// <summary>
		/// Custom Decorator initialization.
		/// </summary>
		protected override void InitializeDecorators(IList<ShapeField> shapeFields, IList<Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);
			// FindShapeField looks up the field by the name given in InitializeShapeFields. A
			// misspelled name passes null into the decorator.
			ShapeField nameDecoratorShapeField1 = ShapeElement.FindShapeField(shapeFields, "NameDecorator");
			Decorator nameDecoratorShapeDecorator1 = new ShapeDecorator(nameDecoratorShapeField1, ShapeDecoratorPosition.Center, PointD.Empty);
			decorators.Add(nameDecoratorShapeDecorator1);
			ShapeField mandatoryDecoratorShapeField1 = ShapeElement.FindShapeField(shapeFields, "MandatoryDecorator");
			// The mandatory and optional markers share the same anchor and the same offset, so
			// they occupy the same spot. The offset (0, -0.1) moves them 0.1 units up from the
			// inner top edge.
			Decorator mandatoryDecoratorShapeDecorator1 = new ShapeDecorator(mandatoryDecoratorShapeField1, ShapeDecoratorPosition.InnerTopCenter, new PointD((double)0, (double)-0.1));
			decorators.Add(mandatoryDecoratorShapeDecorator1);
			ShapeField optionalDecoratorShapeField1 = ShapeElement.FindShapeField(shapeFields, "OptionalDecorator");
			Decorator optionalDecoratorShapeDecorator1 = new ShapeDecorator(optionalDecoratorShapeField1, ShapeDecoratorPosition.InnerTopCenter, new PointD((double)0, (double)-0.1));
			decorators.Add(optionalDecoratorShapeDecorator1);
			ShapeField referenceDecoratorShapeField1 = ShapeElement.FindShapeField(shapeFields, "ReferenceDecorator");
			// The reference marker sits in the inner bottom-left corner with no offset.
			Decorator referenceDecoratorShapeDecorator1 = new ShapeDecorator(referenceDecoratorShapeField1, ShapeDecoratorPosition.InnerBottomLeft, PointD.Empty);
			decorators.Add(referenceDecoratorShapeDecorator1);
		}

		/// <summary>
		/// NotifyNestedShapes/fixup support
		/// </summary>
		public override void OnBoundsFixup(BoundsFixupState fixupState, int iteration, bool createdDuringViewFixup)
		{
			base.OnBoundsFixup(fixupState, iteration, createdDuringViewFixup);
			// Host shapes are moved only on the first fixup pass, because later iterations come
			// after the layout has already been adjusted.
			if (iteration == 0)
			{
			foreach (Decorator decorator in this.Decorators)
			{
			if (decorator.RequiresHost)
			{
			decorator.RepositionHostShape(decorator.GetHostShape(this));
			}
			}
			}
		}

		#endregion


		#region Mapping (Double click event handling)

		/// <summary>
		/// Double-clicking a reference feature opens the file that defines it. If that file cannot
		/// be resolved, an error box is shown. Any other feature, or a shape with no Feature behind
		/// it, does nothing.
		/// </summary>
		public override void OnDoubleClick(DiagramPointEventArgs e)
		{
			// The result is null when the shape's model element is not a Feature, and the method
			// then returns without acting.
			Feature feature = this.ModelElement as Feature;
			if (feature != null)
			{
				bool isRef = feature.IsReference;
				string fmFile = feature.DefinitionFeatureModelFile;
				// Both conditions are required: a non-reference feature is ignored even if a file
				// name is set, and a reference with an empty file name is ignored as well.
				if (isRef && !String.IsNullOrEmpty(fmFile))
				{
					// The stored value is a name that DTEHelper resolves to a project item path.
					// An empty result is treated as "not found".
					string path = DTEHelper.GetProjectItemPath(fmFile);
					if (!String.IsNullOrEmpty(path))
					{
						DTEHelper.OpenFile(path);
					}
					else
					{
						// Modal dialog that quotes the unresolved file name, so the user can
						// correct the feature's Definition Feature Model File property.
						MessageBox.Show("Definition feature model '" + fmFile + "' was not found. Is the Definition Feature Model File property of this feature out of date?", "Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
					}
				}
			}
		}
		#endregion
	}
	#endregion

	#region AlternativeShape class

	/// <summary>
	/// Diagram <see cref="T:Microsoft.VisualStudio.Modeling.ModelElement"/>:<con:header>
	/// <con:node>This shape represents an alternative</con:node>
	/// </con:header>
	/// </summary>
	[DomainModelOwner(typeof(FeatureModelDSLDomainModel))]
	[DescriptionResource("JALMERA.FeatureModelDSL.AlternativeShape.Description", typeof(FeatureModelDSLDomainModel), 
		"JALMERA.FeatureModelDSL.GeneratedCode.DomainModelResx")]
	[DisplayNameResource("JALMERA.FeatureModelDSL.AlternativeShape.DisplayName", typeof(FeatureModelDSLDomainModel), 
		"JALMERA.FeatureModelDSL.GeneratedCode.DomainModelResx")]
	[CLSCompliant(true)]
	[DomainObjectId("b8e909e2-f92b-4005-a3b4-fa945882ce51")]
	public class AlternativeShape : ImageShape
	{
		#region Constructor, domain properties

		/// <summary>
		/// AlternativeShape domain class Id.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0x0B8E909E2, 0x0F92B, 0x04005, 0x0A3, 0x0B4, 0x0FA, 0x094, 0x058, 0x082, 0x0CE, 0x051);

		/// <summary>
		/// AlternativeShape Constructor
		/// </summary>
		public AlternativeShape(Store store, params PropertyAssignment[] propertyAssignments) : 
				this((store != null ? store.DefaultPartitionForClass(AlternativeShape.DomainClassId) : null), propertyAssignments)
		{
		}

		/// <summary>
		/// AlternativeShape Constructor
		/// </summary>
		public AlternativeShape(Partition partition, params PropertyAssignment[] propertyAssignments) : 
				base(partition, propertyAssignments)
		{
		}

		#endregion


		#region Style set related properties

		/// <summary>
		/// Cached per class, exactly as in FeatureShape. AlternativeShape adds no style overrides
		/// of its own.
		/// </summary>
		private static StyleSet classStyleSet;

		/// <summary>
		/// Overrides ShapeElement.ClassStyleSet.
		/// </summary>
		protected override Microsoft.VisualStudio.Modeling.Diagrams.StyleSet ClassStyleSet
		{
			get
			{
				if (AlternativeShape.classStyleSet == null)
				{
					AlternativeShape.classStyleSet = this.CreateClassStyleSet();
				}
				return AlternativeShape.classStyleSet;
			}
		}

		#endregion


		#region Shape field and decorator related properties

		/// <summary>
		/// Static caches shared by all AlternativeShape instances, built on first read.
		/// </summary>
		private static IList<ShapeField> shapeFields;
		private static IList<Decorator> decorators;

		/// <summary>
		/// Overrides ShapeElement.ShapeFields.
		/// </summary>
		public override IList<ShapeField> ShapeFields
		{
			get
			{
				if (AlternativeShape.shapeFields == null)
				{
					AlternativeShape.shapeFields = base.CreateShapeFields();
				}
				return AlternativeShape.shapeFields;
			}
		}

		/// <summary>
		/// Overrides ShapeElement.Decorators.
		/// </summary>
		public override IList<Decorator> Decorators
		{
			get
			{
				if (AlternativeShape.decorators == null)
				{
					// As in FeatureShape, the event fires only on this first build, with the first
					// instance as sender.
					AlternativeShape.decorators = base.CreateDecorators();
					if (AlternativeShape.DecoratorsInitialized != null)
					{
						AlternativeShape.DecoratorsInitialized(this, EventArgs.Empty);
					}
				}
				return AlternativeShape.decorators;
			}
		}

		/// <summary>
		/// Event handler that is called after the object has initialized its Decorators.
		/// </summary>
		public static event EventHandler DecoratorsInitialized;

		/// <summary>
		/// Finds a Decorator that belongs to the AlternativeShape by name.
		/// </summary>
		public static Microsoft.VisualStudio.Modeling.Diagrams.Decorator FindAlternativeShapeDecorator(string decoratorName)
		{
			// Returns null until some AlternativeShape has read its Decorators property.
			return (AlternativeShape.decorators == null) ? null : ShapeElement.FindDecorator(AlternativeShape.decorators, decoratorName);
		}

		/// <summary>
		/// Called when the shape is loaded.
		/// </summary>
		public override void OnInitialize()
		{
			base.OnInitialize();


			// The first call here builds the shared decorator list if no instance has built it
			// yet.
			foreach (Decorator decorator in this.Decorators)
			{
				if (decorator.RequiresHost)
				{
					decorator.ConfigureHostShape(this);
				}
			}
		}

		#endregion


		#region Shape display initialization

		/// <summary>
		/// ShapeElement display initialization.
		/// </summary>
		protected override void InitializeShapeFields(IList<ShapeField> shapeFields)
		{
			// Adds no fields of its own. The MinMax text field is created in InitializeDecorators
			// instead, so it never appears in ShapeFields.
			base.InitializeShapeFields(shapeFields);
		}

		/// <summary>
		/// Custom Decorator initialization.
		/// </summary>
		protected override void InitializeDecorators(IList<ShapeField> shapeFields, IList<Decorator> decorators)
		{
			base.InitializeDecorators(shapeFields, decorators);
			// This field is owned only by its decorator. It is not in the shapeFields list, so
			// FindShapeField cannot locate it.
			TextField minMaxDecoratorTextField1 = new TextField("MinMaxDecorator");
			minMaxDecoratorTextField1.DefaultText = FeatureModelDSLDomainModel.SingletonResourceManager.GetString("AlternativeShapeMinMaxDecoratorDefaultText");
			minMaxDecoratorTextField1.DefaultFocusable = true;
			minMaxDecoratorTextField1.DefaultAutoSize = true;
			minMaxDecoratorTextField1.AnchoringBehavior.MinimumHeightInLines = (double)1;
			minMaxDecoratorTextField1.AnchoringBehavior.MinimumWidthInCharacters = (double)1;
			minMaxDecoratorTextField1.DefaultAccessibleState = System.Windows.Forms.AccessibleStates.Invisible;
			// OuterMiddleRight puts the label outside the shape, next to its right edge, with no
			// extra offset.
			Decorator minMaxDecoratorShapeDecorator1 = new ShapeDecorator(minMaxDecoratorTextField1, ShapeDecoratorPosition.OuterMiddleRight, PointD.Empty);
			decorators.Add(minMaxDecoratorShapeDecorator1);
		}

		/// <summary>
		/// NotifyNestedShapes/fixup support
		/// </summary>
		public override void OnBoundsFixup(BoundsFixupState fixupState, int iteration, bool createdDuringViewFixup)
		{
			base.OnBoundsFixup(fixupState, iteration, createdDuringViewFixup);
			// Repositioning happens only on fixup iteration 0, the same as in FeatureShape.
			if (iteration == 0)
			{
			foreach (Decorator decorator in this.Decorators)
			{
			if (decorator.RequiresHost)
			{
			decorator.RepositionHostShape(decorator.GetHostShape(this));
			}
			}
			}
		}

		/// <summary>
		/// Provides the AlternativeShape.Image Image to ImageShape.
		/// </summary>
		protected override Image Image
		{
			get
			{
				// There is no cache: each read of Image asks the resource manager and ImageHelper
				// again for the "AlternativeShapeImage" resource.
				return ImageHelper.GetImage(FeatureModelDSLDomainModel.SingletonResourceManager.GetObject("AlternativeShapeImage"));
			}
		}

		#endregion

	}
	#endregion

}
