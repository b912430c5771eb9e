using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.VisualStudio.Modeling;

namespace JALMERA.FeatureModelDSL
{
	/// <summary>
	/// Serialization behavior of the FeatureModelDSL domain model: which serializer reads and
	/// writes each domain class of the model and of its diagram.
	/// </summary>
	public abstract class FeatureModelDSLSerializationBehaviorBase : DomainXmlSerializationBehavior
	{
		/// <summary>
		/// Built once per process and shared by every instance.
		/// </summary>
		private static List<DomainXmlSerializerDirectoryEntry> serializerTypes;

		protected FeatureModelDSLSerializationBehaviorBase()
		{
		}

		public override ReadOnlyCollection<DomainXmlSerializerDirectoryEntry> AllSerializers
		{
			get
			{
				if (serializerTypes == null)
				{
					serializerTypes = new List<DomainXmlSerializerDirectoryEntry>
					{
						new DomainXmlSerializerDirectoryEntry(FeatureModel.DomainClassId, typeof(FeatureModelSerializer)),
						new DomainXmlSerializerDirectoryEntry(FeatureModelElement.DomainClassId, typeof(FeatureModelElementSerializer)),
						new DomainXmlSerializerDirectoryEntry(Feature.DomainClassId, typeof(FeatureSerializer)),
						new DomainXmlSerializerDirectoryEntry(Alternative.DomainClassId, typeof(AlternativeSerializer)),
						new DomainXmlSerializerDirectoryEntry(FeatureModelHasFeatureModelElements.DomainClassId, typeof(FeatureModelHasFeatureModelElementsSerializer)),
						new DomainXmlSerializerDirectoryEntry(FeatureModelElementReferencesSubFeatureModelElements.DomainClassId, typeof(FeatureModelElementReferencesSubFeatureModelElementsSerializer)),
						new DomainXmlSerializerDirectoryEntry(Constrains.DomainClassId, typeof(ConstrainsSerializer)),
						new DomainXmlSerializerDirectoryEntry(FeatureModelDSLDiagram.DomainClassId, typeof(FeatureModelDSLDiagramSerializer)),
						new DomainXmlSerializerDirectoryEntry(FeatureShape.DomainClassId, typeof(FeatureShapeSerializer)),
						new DomainXmlSerializerDirectoryEntry(AlternativeShape.DomainClassId, typeof(AlternativeShapeSerializer)),
						new DomainXmlSerializerDirectoryEntry(ConnectConnector.DomainClassId, typeof(ConnectConnectorSerializer)),
						new DomainXmlSerializerDirectoryEntry(ConstraintConnector.DomainClassId, typeof(ConstraintConnectorSerializer)),
					};
				}
				return serializerTypes.AsReadOnly();
			}
		}

		/// <summary>
		/// The model file's XML namespace, written on its root and used to find its schema.
		/// </summary>
		public override ReadOnlyCollection<DomainXmlSerializerNamespaceEntry> Namespaces
		{
			get
			{
				return new List<DomainXmlSerializerNamespaceEntry>
				{
					new DomainXmlSerializerNamespaceEntry("http://schemas.microsoft.com/dsltools/FeatureModelDSL", typeof(FeatureModelDSLDomainModel)),
				}.AsReadOnly();
			}
		}
	}
}
