#pragma warning disable 1591
namespace JALMERA.FeatureModelDSL
{
	#region FeatureModelElement domain class

	/// <summary>
	/// Abstract base of the elements a FeatureModel embeds (features and alternatives).
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectId("4b4b36aa-e449-409d-a4d6-978796890a53")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource(@"JALMERA.FeatureModelDSL.FeatureModelElement.Description", typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel), @"JALMERA.FeatureModelDSL.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource(@"JALMERA.FeatureModelDSL.FeatureModelElement.DisplayName", typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel), @"JALMERA.FeatureModelDSL.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.DomainModelOwner(typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel))]
	[global::System.CLSCompliant(true)]
	public abstract class FeatureModelElement : Microsoft.VisualStudio.Modeling.ModelElement
	{
		/// <summary>
		/// Domain Class Id for FeatureModelElement.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid("4b4b36aa-e449-409d-a4d6-978796890a53");

		/// <summary>
		/// Constructor. Only the concrete subclasses are created.
		/// </summary>
		protected FeatureModelElement(Microsoft.VisualStudio.Modeling.Partition partition, Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		/// <summary>
		/// The FeatureModel that embeds this element (opposite role of FeatureModelHasFeatureModelElements), or null.
		/// </summary>
		public virtual global::JALMERA.FeatureModelDSL.FeatureModel FeatureModel
		{
			// DebuggerStepThrough makes the debugger step over this accessor, so stepping into a
			// caller does not stop here.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Reads the one element at the other end of the embedding link in which this
				// element plays the FeatureModelElement role. The "as" cast turns a missing link
				// into null, so a freshly created, unembedded element returns null instead of
				// throwing.
				return Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(this, global::JALMERA.FeatureModelDSL.FeatureModelHasFeatureModelElements.FeatureModelElementDomainRoleId) as global::JALMERA.FeatureModelDSL.FeatureModel;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Links this element to the given model through the same FeatureModelElement role
				// that the getter reads, so the getter returns that model afterwards.
				Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(this, global::JALMERA.FeatureModelDSL.FeatureModelHasFeatureModelElements.FeatureModelElementDomainRoleId, value);
			}
		}
	}
	#endregion

	#region Feature domain class

	/// <summary>
	/// A feature: mandatory or optional, possibly a reference to the feature model file that defines it.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectId("b0ad6b0d-32ac-44e1-aeab-f022afcf5284")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource(@"JALMERA.FeatureModelDSL.Feature.Description", typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel), @"JALMERA.FeatureModelDSL.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource(@"JALMERA.FeatureModelDSL.Feature.DisplayName", typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel), @"JALMERA.FeatureModelDSL.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.DomainModelOwner(typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel))]
	[global::System.CLSCompliant(true)]
	public class Feature : global::JALMERA.FeatureModelDSL.FeatureModelElement
	{
		/// <summary>
		/// Domain Class Id for Feature.
		/// </summary>
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid("b0ad6b0d-32ac-44e1-aeab-f022afcf5284");
		/// <summary>
		/// Each property Id equals the DomainObjectId on its property below and is handed to that
		/// property's handler. The store and the handler therefore name the property by the same
		/// Guid; changing one without the other would split them.
		/// </summary>
		public static readonly global::System.Guid NameDomainPropertyId = new global::System.Guid("371d072e-82b8-4009-84aa-ec35fcf3be2c");
		public static readonly global::System.Guid OccurenceDomainPropertyId = new global::System.Guid("5fa200c8-24b9-4c4c-91a7-9ccc9687d42f");
		public static readonly global::System.Guid DescriptionDomainPropertyId = new global::System.Guid("e3fb0b33-5631-4a71-838b-92670a4bf5a8");
		public static readonly global::System.Guid IsReferenceDomainPropertyId = new global::System.Guid("23d8836b-f1c0-4fae-bf93-d59d00149145");
		public static readonly global::System.Guid DefinitionFeatureModelFileDomainPropertyId = new global::System.Guid("49fbea53-0938-406e-a12e-4bf90c5a5789");

		/// <summary>
		/// Constructor. Takes the partition where the element is to be created and any property assignments.
		/// </summary>
		public Feature(Microsoft.VisualStudio.Modeling.Partition partition, params Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		#region Domain properties

		/// <summary>
		/// Backing fields, written only through the handler lambdas. Their initial values match the
		/// DefaultValue attributes: empty strings, Occurence Mandatory and IsReference false, so a
		/// new feature starts with those values.
		/// </summary>
		private string namePropertyStorage = string.Empty;
		private global::JALMERA.FeatureModelDSL.Occurence occurencePropertyStorage = global::JALMERA.FeatureModelDSL.Occurence.Mandatory;
		private string descriptionPropertyStorage = string.Empty;
		private bool isReferencePropertyStorage = false;
		private string definitionFeatureModelFilePropertyStorage = string.Empty;

		/// <summary>
		/// The feature's name; it is the feature's moniker inside its model, so it must be unique there.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainObjectId("371d072e-82b8-4009-84aa-ec35fcf3be2c")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource(@"JALMERA.FeatureModelDSL.Feature/Name.DisplayName", typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel), @"JALMERA.FeatureModelDSL.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.DefaultValue("")]
		public string Name { get { return this.namePropertyStorage; } set { NamePropertyHandler.Instance.SetValue(this, value); } }

		/// <summary>
		/// As with Name, the setter hands the value to its handler, so assigning the value the
		/// feature already has raises no notification.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainObjectId("5fa200c8-24b9-4c4c-91a7-9ccc9687d42f")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource(@"JALMERA.FeatureModelDSL.Feature/Occurence.DisplayName", typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel), @"JALMERA.FeatureModelDSL.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.DefaultValue(global::JALMERA.FeatureModelDSL.Occurence.Mandatory)]
		public global::JALMERA.FeatureModelDSL.Occurence Occurence { get { return this.occurencePropertyStorage; } set { OccurencePropertyHandler.Instance.SetValue(this, value); } }

		[Microsoft.VisualStudio.Modeling.DomainObjectId("e3fb0b33-5631-4a71-838b-92670a4bf5a8")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource(@"JALMERA.FeatureModelDSL.Feature/Description.DisplayName", typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel), @"JALMERA.FeatureModelDSL.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.DefaultValue("")]
		public string Description { get { return this.descriptionPropertyStorage; } set { DescriptionPropertyHandler.Instance.SetValue(this, value); } }

		[Microsoft.VisualStudio.Modeling.DomainObjectId("23d8836b-f1c0-4fae-bf93-d59d00149145")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource(@"JALMERA.FeatureModelDSL.Feature/IsReference.DisplayName", typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel), @"JALMERA.FeatureModelDSL.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.DefaultValue(false)]
		public bool IsReference { get { return this.isReferencePropertyStorage; } set { IsReferencePropertyHandler.Instance.SetValue(this, value); } }

		/// <summary>
		/// The .fm file that defines a reference feature; FeatureShape's double-click opens it.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainObjectId("49fbea53-0938-406e-a12e-4bf90c5a5789")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource(@"JALMERA.FeatureModelDSL.Feature/DefinitionFeatureModelFile.DisplayName", typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel), @"JALMERA.FeatureModelDSL.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.Editor(typeof(global::JALMERA.FeatureModelDSL.CustomTypeEditors.FeatureModelFileTypeEditor), typeof(global::System.Drawing.Design.UITypeEditor))]
		[global::System.ComponentModel.DefaultValue("")]
		public string DefinitionFeatureModelFile { get { return this.definitionFeatureModelFilePropertyStorage; } set { DefinitionFeatureModelFilePropertyHandler.Instance.SetValue(this, value); } }

		/// <summary>
		/// Each handler pairs one property Id with lambdas that read and write that property's
		/// private field. A nested class may touch its outer class's private fields. The private
		/// constructor plus static Instance gives one shared handler per property, used by every
		/// Feature.
		/// </summary>
		internal sealed class NamePropertyHandler : global::JALMERA.FeatureModelDSL.FieldPropertyHandler<Feature, string>
		{
			public static readonly NamePropertyHandler Instance = new NamePropertyHandler();
			/// <summary>
			/// Passes the Id, a read lambda and a write lambda to FieldPropertyHandler, which does
			/// the comparing and notifying. The other handlers below differ only in field and Id.
			/// </summary>
			private NamePropertyHandler() : base(NameDomainPropertyId, e => e.namePropertyStorage, (e, v) => e.namePropertyStorage = v) { }
		}

		internal sealed class OccurencePropertyHandler : global::JALMERA.FeatureModelDSL.FieldPropertyHandler<Feature, global::JALMERA.FeatureModelDSL.Occurence>
		{
			public static readonly OccurencePropertyHandler Instance = new OccurencePropertyHandler();
			private OccurencePropertyHandler() : base(OccurenceDomainPropertyId, e => e.occurencePropertyStorage, (e, v) => e.occurencePropertyStorage = v) { }
		}

		internal sealed class DescriptionPropertyHandler : global::JALMERA.FeatureModelDSL.FieldPropertyHandler<Feature, string>
		{
			public static readonly DescriptionPropertyHandler Instance = new DescriptionPropertyHandler();
			private DescriptionPropertyHandler() : base(DescriptionDomainPropertyId, e => e.descriptionPropertyStorage, (e, v) => e.descriptionPropertyStorage = v) { }
		}

		internal sealed class IsReferencePropertyHandler : global::JALMERA.FeatureModelDSL.FieldPropertyHandler<Feature, bool>
		{
			public static readonly IsReferencePropertyHandler Instance = new IsReferencePropertyHandler();
			private IsReferencePropertyHandler() : base(IsReferenceDomainPropertyId, e => e.isReferencePropertyStorage, (e, v) => e.isReferencePropertyStorage = v) { }
		}

		internal sealed class DefinitionFeatureModelFilePropertyHandler : global::JALMERA.FeatureModelDSL.FieldPropertyHandler<Feature, string>
		{
			public static readonly DefinitionFeatureModelFilePropertyHandler Instance = new DefinitionFeatureModelFilePropertyHandler();
			private DefinitionFeatureModelFilePropertyHandler() : base(DefinitionFeatureModelFileDomainPropertyId, e => e.definitionFeatureModelFilePropertyStorage, (e, v) => e.definitionFeatureModelFilePropertyStorage = v) { }
		}

		#endregion
	}
	#endregion

	#region Alternative domain class

	/// <summary>
	/// An alternative: of its sub-elements at least Min and at most Max are chosen.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectId("351ebcdd-0f69-4f53-a4f3-4e71464e1471")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource(@"JALMERA.FeatureModelDSL.Alternative.Description", typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel), @"JALMERA.FeatureModelDSL.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource(@"JALMERA.FeatureModelDSL.Alternative.DisplayName", typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel), @"JALMERA.FeatureModelDSL.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.DomainModelOwner(typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel))]
	[global::System.CLSCompliant(true)]
	public class Alternative : global::JALMERA.FeatureModelDSL.FeatureModelElement
	{
		/// <summary>
		/// Domain Class Id for Alternative.
		/// </summary>
		public static readonly new global::System.Guid DomainClassId = new global::System.Guid("351ebcdd-0f69-4f53-a4f3-4e71464e1471");
		/// <summary>
		/// MinMaxIntervalText's Id has no backing field; its handler computes the value.
		/// </summary>
		public static readonly global::System.Guid MinDomainPropertyId = new global::System.Guid("95658cbe-35fc-4d43-a16e-92c6e66db4e5");
		public static readonly global::System.Guid MaxDomainPropertyId = new global::System.Guid("940e9a8b-bba8-4ee2-a5b6-98b85741728b");
		public static readonly global::System.Guid MinMaxIntervalTextDomainPropertyId = new global::System.Guid("ee557b22-d342-4b81-9378-fb5a60c463af");

		/// <summary>
		/// Constructor. Takes the partition where the element is to be created and any property assignments.
		/// </summary>
		public Alternative(Microsoft.VisualStudio.Modeling.Partition partition, params Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		#region Domain properties

		/// <summary>
		/// Min and Max both start at 1, so a new alternative shows "[1..1]". These setters store
		/// whatever integer they are given, with no range applied. For example, Min 3 and Max 2
		/// would be kept and shown as "[3..2]".
		/// </summary>
		private int minPropertyStorage = 1;
		private int maxPropertyStorage = 1;

		[Microsoft.VisualStudio.Modeling.DomainObjectId("95658cbe-35fc-4d43-a16e-92c6e66db4e5")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource(@"JALMERA.FeatureModelDSL.Alternative/Min.DisplayName", typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel), @"JALMERA.FeatureModelDSL.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.DefaultValue(1)]
		public int Min { get { return this.minPropertyStorage; } set { MinPropertyHandler.Instance.SetValue(this, value); } }

		[Microsoft.VisualStudio.Modeling.DomainObjectId("940e9a8b-bba8-4ee2-a5b6-98b85741728b")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource(@"JALMERA.FeatureModelDSL.Alternative/Max.DisplayName", typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel), @"JALMERA.FeatureModelDSL.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.DefaultValue(1)]
		public int Max { get { return this.maxPropertyStorage; } set { MaxPropertyHandler.Instance.SetValue(this, value); } }

		/// <summary>
		/// Calculated, never serialized: the interval shown by the alternative's MinMax decorator, e.g. "[1..2]".
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainObjectId("ee557b22-d342-4b81-9378-fb5a60c463af")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource(@"JALMERA.FeatureModelDSL.Alternative/MinMaxIntervalText.DisplayName", typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel), @"JALMERA.FeatureModelDSL.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.ReadOnly(true)]
		public string MinMaxIntervalText
		{
			// The getter asks the handler on every read, so the text follows Min and Max with no
			// stored copy. The property has no setter.
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return MinMaxIntervalTextPropertyHandler.Instance.GetValue(this); }
		}

		/// <summary>
		/// Same field-backed pattern as Feature's handlers, here for int values: an unchanged
		/// number raises no notification.
		/// </summary>
		internal sealed class MinPropertyHandler : global::JALMERA.FeatureModelDSL.FieldPropertyHandler<Alternative, int>
		{
			public static readonly MinPropertyHandler Instance = new MinPropertyHandler();
			private MinPropertyHandler() : base(MinDomainPropertyId, e => e.minPropertyStorage, (e, v) => e.minPropertyStorage = v) { }
		}

		internal sealed class MaxPropertyHandler : global::JALMERA.FeatureModelDSL.FieldPropertyHandler<Alternative, int>
		{
			public static readonly MaxPropertyHandler Instance = new MaxPropertyHandler();
			private MaxPropertyHandler() : base(MaxDomainPropertyId, e => e.maxPropertyStorage, (e, v) => e.maxPropertyStorage = v) { }
		}

		/// <summary>
		/// Handler of the calculated MinMaxIntervalText: the value is made from Min and Max, and setting it changes nothing.
		/// </summary>
		internal sealed class MinMaxIntervalTextPropertyHandler : Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<Alternative, string>
		{
			/// <summary>
			/// One shared, stateless instance for every Alternative.
			/// </summary>
			public static readonly MinMaxIntervalTextPropertyHandler Instance = new MinMaxIntervalTextPropertyHandler();
			private MinMaxIntervalTextPropertyHandler() : base() { }

			public override sealed global::System.Guid DomainPropertyId
			{
				// Same Id as the DomainObjectId on MinMaxIntervalText, which ties the store's
				// calculated property to this handler.
				get { return MinMaxIntervalTextDomainPropertyId; }
			}

			public override sealed string GetValue(Alternative element)
			{
				// A null element throws before Min and Max are read.
				if (element == null) throw new global::System.ArgumentNullException("element");
				// InvariantCulture keeps the result independent of the current culture. For Min 0
				// and Max 3 the format yields "[0..3]".
				return string.Format(global::System.Globalization.CultureInfo.InvariantCulture, "[{0}..{1}]", element.Min, element.Max);
			}

			public override sealed void SetValue(Alternative element, string newValue)
			{
				// Only the null check runs. A value set through the store is discarded, and Min
				// and Max keep their values.
				if (element == null) throw new global::System.ArgumentNullException("element");
			}
		}

		#endregion
	}
	#endregion

	#region FeatureModel domain class

	/// <summary>
	/// The root of a feature model file; embeds its features and alternatives.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectId("2f25bb3d-7286-42b7-9f66-974f5492cc4a")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource(@"JALMERA.FeatureModelDSL.FeatureModel.Description", typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel), @"JALMERA.FeatureModelDSL.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource(@"JALMERA.FeatureModelDSL.FeatureModel.DisplayName", typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel), @"JALMERA.FeatureModelDSL.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.DomainModelOwner(typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel))]
	[global::System.CLSCompliant(true)]
	public class FeatureModel : Microsoft.VisualStudio.Modeling.ModelElement
	{
		/// <summary>
		/// Domain Class Id for FeatureModel.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid("2f25bb3d-7286-42b7-9f66-974f5492cc4a");
		/// <summary>
		/// As in Feature, each Id matches the DomainObjectId on its property below and is given to
		/// its handler.
		/// </summary>
		public static readonly global::System.Guid NameDomainPropertyId = new global::System.Guid("54ee42e0-436b-4e87-8f08-8d9e2b268c14");
		public static readonly global::System.Guid DescriptionDomainPropertyId = new global::System.Guid("29efdcb3-ee8c-45fe-8caf-034f8e4527f8");
		public static readonly global::System.Guid ParentFeatureModelFileDomainPropertyId = new global::System.Guid("2ab286e3-2a92-49ee-939c-df81f377144d");

		/// <summary>
		/// Constructor. Takes the partition where the element is to be created and any property assignments.
		/// </summary>
		public FeatureModel(Microsoft.VisualStudio.Modeling.Partition partition, params Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		#region Domain properties

		/// <summary>
		/// All three start empty, matching their DefaultValue("") attributes.
		/// </summary>
		private string namePropertyStorage = string.Empty;
		private string descriptionPropertyStorage = string.Empty;
		private string parentFeatureModelFilePropertyStorage = string.Empty;

		/// <summary>
		/// The model's name; its moniker is "/Name".
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainObjectId("54ee42e0-436b-4e87-8f08-8d9e2b268c14")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource(@"JALMERA.FeatureModelDSL.FeatureModel/Name.DisplayName", typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel), @"JALMERA.FeatureModelDSL.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.DefaultValue("")]
		public string Name { get { return this.namePropertyStorage; } set { NamePropertyHandler.Instance.SetValue(this, value); } }

		[Microsoft.VisualStudio.Modeling.DomainObjectId("29efdcb3-ee8c-45fe-8caf-034f8e4527f8")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource(@"JALMERA.FeatureModelDSL.FeatureModel/Description.DisplayName", typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel), @"JALMERA.FeatureModelDSL.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.DefaultValue("")]
		public string Description { get { return this.descriptionPropertyStorage; } set { DescriptionPropertyHandler.Instance.SetValue(this, value); } }

		/// <summary>
		/// The .fm file of the model this one refines; set through the diagram's type editor.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainObjectId("2ab286e3-2a92-49ee-939c-df81f377144d")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource(@"JALMERA.FeatureModelDSL.FeatureModel/ParentFeatureModelFile.DisplayName", typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel), @"JALMERA.FeatureModelDSL.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.Editor(typeof(global::JALMERA.FeatureModelDSL.CustomTypeEditors.FeatureModelFileTypeEditor), typeof(global::System.Drawing.Design.UITypeEditor))]
		[global::System.ComponentModel.DefaultValue("")]
		public string ParentFeatureModelFile { get { return this.parentFeatureModelFilePropertyStorage; } set { ParentFeatureModelFilePropertyHandler.Instance.SetValue(this, value); } }

		/// <summary>
		/// Same singleton, field-backed handlers as Feature's, bound to FeatureModel's own fields
		/// and Ids.
		/// </summary>
		internal sealed class NamePropertyHandler : global::JALMERA.FeatureModelDSL.FieldPropertyHandler<FeatureModel, string>
		{
			public static readonly NamePropertyHandler Instance = new NamePropertyHandler();
			private NamePropertyHandler() : base(NameDomainPropertyId, e => e.namePropertyStorage, (e, v) => e.namePropertyStorage = v) { }
		}

		internal sealed class DescriptionPropertyHandler : global::JALMERA.FeatureModelDSL.FieldPropertyHandler<FeatureModel, string>
		{
			public static readonly DescriptionPropertyHandler Instance = new DescriptionPropertyHandler();
			private DescriptionPropertyHandler() : base(DescriptionDomainPropertyId, e => e.descriptionPropertyStorage, (e, v) => e.descriptionPropertyStorage = v) { }
		}

		internal sealed class ParentFeatureModelFilePropertyHandler : global::JALMERA.FeatureModelDSL.FieldPropertyHandler<FeatureModel, string>
		{
			public static readonly ParentFeatureModelFilePropertyHandler Instance = new ParentFeatureModelFilePropertyHandler();
			private ParentFeatureModelFilePropertyHandler() : base(ParentFeatureModelFileDomainPropertyId, e => e.parentFeatureModelFilePropertyStorage, (e, v) => e.parentFeatureModelFilePropertyStorage = v) { }
		}

		#endregion

		#region Domain role wrappers

		/// <summary>
		/// The elements this model embeds (FeatureModelHasFeatureModelElements); adding to it embeds an element.
		/// </summary>
		public virtual Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::JALMERA.FeatureModelDSL.FeatureModelElement> FeatureModelElements
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Builds the collection over FeatureModelDomainRoleId, the opposite role to the
				// one FeatureModelElement.FeatureModel reads. Both properties therefore navigate
				// the same links, one from each end.
				return Microsoft.VisualStudio.Modeling.ModelElement.GetRoleCollection<Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::JALMERA.FeatureModelDSL.FeatureModelElement>, global::JALMERA.FeatureModelDSL.FeatureModelElement>(this, global::JALMERA.FeatureModelDSL.FeatureModelHasFeatureModelElements.FeatureModelDomainRoleId);
			}
		}

		#endregion

		#region Merge overrides

		/// <summary>
		/// A Feature or Alternative prototype (a FeatureModelElement) dropped from the toolbox may be merged into the model.
		/// </summary>
		protected override bool CanMerge(Microsoft.VisualStudio.Modeling.ProtoElementBase rootElement, Microsoft.VisualStudio.Modeling.ElementGroupPrototype elementGroupPrototype)
		{
			// A null prototype throws before any check; a null rootElement skips the class test
			// and goes to the base class.
			if (elementGroupPrototype == null) throw new global::System.ArgumentNullException("elementGroupPrototype");
			// Finds the dropped root's domain class in the partition's directory and tests whether
			// it derives from FeatureModelElement. Feature and Alternative both pass, so either
			// can be dropped onto the model.
			if (rootElement != null && this.Partition.DomainDataDirectory.GetDomainClass(rootElement.DomainClassId).IsDerivedFrom(global::JALMERA.FeatureModelDSL.FeatureModelElement.DomainClassId))
			{
				return true;
			}
			// Any other class is left to the base class's merge rules.
			return base.CanMerge(rootElement, elementGroupPrototype);
		}

		/// <summary>
		/// Embeds a merged element through FeatureModelHasFeatureModelElements.
		/// </summary>
		protected override void MergeRelate(Microsoft.VisualStudio.Modeling.ModelElement sourceElement, Microsoft.VisualStudio.Modeling.ElementGroup elementGroup)
		{
			if (sourceElement == null) throw new global::System.ArgumentNullException("sourceElement");
			// The "as" cast splits the cases: Feature and Alternative are embedded here, and
			// anything else goes to the base class.
			global::JALMERA.FeatureModelDSL.FeatureModelElement element = sourceElement as global::JALMERA.FeatureModelDSL.FeatureModelElement;
			if (element != null)
			{
				// Adding to the role collection creates the embedding link, which makes the
				// element part of this model.
				this.FeatureModelElements.Add(element);
				// Returning here keeps the base class from relating the same element a second
				// time.
				return;
			}
			base.MergeRelate(sourceElement, elementGroup);
		}

		/// <summary>
		/// Breaks the links added in MergeRelate.
		/// </summary>
		protected override void MergeDisconnect(Microsoft.VisualStudio.Modeling.ModelElement sourceElement)
		{
			// As in MergeRelate, a null element throws; only FeatureModelElements are handled
			// here, and others go to the base class.
			if (sourceElement == null) throw new global::System.ArgumentNullException("sourceElement");
			global::JALMERA.FeatureModelDSL.FeatureModelElement element = sourceElement as global::JALMERA.FeatureModelDSL.FeatureModelElement;
			if (element != null)
			{
				// GetLinks finds every embedding link between this model and this element, so each
				// such link is removed.
				foreach (global::JALMERA.FeatureModelDSL.FeatureModelHasFeatureModelElements link in global::JALMERA.FeatureModelDSL.FeatureModelHasFeatureModelElements.GetLinks(this, element))
				{
					// Naming both role Ids on Delete stops the deletion spreading to the players
					// of those roles. Only the link goes; the model and the element stay in the
					// store.
					link.Delete(global::JALMERA.FeatureModelDSL.FeatureModelHasFeatureModelElements.FeatureModelDomainRoleId, global::JALMERA.FeatureModelDSL.FeatureModelHasFeatureModelElements.FeatureModelElementDomainRoleId);
				}
				// Returning skips the base class, whose disconnect would not know this link type.
				return;
			}
			base.MergeDisconnect(sourceElement);
		}

		#endregion
	}
	#endregion

	#region FieldPropertyHandler

	/// <summary>
	/// Value handler of a domain property kept in a field of its element: the store's changing and
	/// changed notifications (rules, undo) surround each real change of the value.
	/// </summary>
	internal abstract class FieldPropertyHandler<TElement, TValue> : Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<TElement, TValue>
		where TElement : Microsoft.VisualStudio.Modeling.ModelElement
	{
		/// <summary>
		/// Fixed at construction: the Id reported to the store and the two delegates that reach the
		/// element's field.
		/// </summary>
		private readonly global::System.Guid domainPropertyId;
		private readonly global::System.Func<TElement, TValue> read;
		private readonly global::System.Action<TElement, TValue> write;

		protected FieldPropertyHandler(global::System.Guid domainPropertyId, global::System.Func<TElement, TValue> read, global::System.Action<TElement, TValue> write)
			: base()
		{
			this.domainPropertyId = domainPropertyId;
			this.read = read;
			this.write = write;
		}

		/// <summary>
		/// Sealed, like GetValue and SetValue, so a subclass only chooses the Id and delegates and
		/// cannot change how values are compared or notified.
		/// </summary>
		public override sealed global::System.Guid DomainPropertyId
		{
			get { return this.domainPropertyId; }
		}

		public override sealed TValue GetValue(TElement element)
		{
			if (element == null) throw new global::System.ArgumentNullException("element");
			// A read goes straight to the field through the delegate and raises no notification.
			return this.read(element);
		}

		public override sealed void SetValue(TElement element, TValue newValue)
		{
			if (element == null) throw new global::System.ArgumentNullException("element");
			// The current value is read first so it can be compared, and passed to both
			// notifications as the old value.
			TValue oldValue = this.read(element);
			// EqualityComparer.Default compares strings by content, ordinally, and enums and ints
			// by value. Setting Name from "A" to "A" therefore changes nothing and raises nothing.
			if (!global::System.Collections.Generic.EqualityComparer<TValue>.Default.Equals(oldValue, newValue))
			{
				// ValueChanging runs while the field still holds the old value. Writing first
				// would let changing handlers see the new value too early.
				this.ValueChanging(element, oldValue, newValue);
				this.write(element, newValue);
				// ValueChanged runs only after the write, so anything it triggers reads the new
				// value from the field.
				this.ValueChanged(element, oldValue, newValue);
			}
		}
	}

	#endregion
}
#pragma warning restore 1591
