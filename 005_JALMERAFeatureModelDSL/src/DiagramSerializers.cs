using System;
using System.Globalization;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace JALMERA.FeatureModelDSL
{
	/// <summary>
	/// Serializer for the diagram file's root, FeatureModelDSLDiagram.
	/// </summary>
	public class FeatureModelDSLDiagramSerializer : FeatureModelDSLShapeSerializer
	{
		public FeatureModelDSLDiagramSerializer()
			: base("featureModelDSLDiagram", string.Empty, (partition, id) => new FeatureModelDSLDiagram(partition, id))
		{
		}
	}

	/// <summary>
	/// Serializer for FeatureShape; connectors name it by its Id.
	/// </summary>
	public class FeatureShapeSerializer : FeatureModelDSLShapeSerializer
	{
		public FeatureShapeSerializer()
			: base("featureShape", "featureShapeMoniker", (partition, id) => new FeatureShape(partition, id))
		{
		}
	}

	/// <summary>
	/// Serializer for AlternativeShape; connectors name it by its Id.
	/// </summary>
	public class AlternativeShapeSerializer : FeatureModelDSLShapeSerializer
	{
		public AlternativeShapeSerializer()
			: base("alternativeShape", "alternativeShapeMoniker", (partition, id) => new AlternativeShape(partition, id))
		{
		}
	}

	/// <summary>
	/// What the diagram and node shape serializers share: the tag, the Id attribute (a shape's
	/// moniker, by which connectors name their ends), the version on the root, and the loop over
	/// child elements. The shape's own data (bounds, subject, nested shapes) is read and written
	/// by the base serializer.
	/// </summary>
	public abstract class FeatureModelDSLShapeSerializer : NodeShapeSerializer
	{
		private readonly string xmlTagName;
		private readonly string monikerTagName;
		private readonly Func<Partition, PropertyAssignment, ModelElement> create;

		protected FeatureModelDSLShapeSerializer(string xmlTagName, string monikerTagName, Func<Partition, PropertyAssignment, ModelElement> create)
		{
			this.xmlTagName = xmlTagName;
			this.monikerTagName = monikerTagName;
			this.create = create;
		}

		public override string XmlTagName { get { return xmlTagName; } }
		public override string MonikerTagName { get { return monikerTagName; } }
		public override string MonikerAttributeName { get { return string.IsNullOrEmpty(monikerTagName) ? string.Empty : "Id"; } }

		/// <summary>
		/// Creates the shape with the Id the file gives; a missing Id gets a new one, a bad Id fails the load.
		/// </summary>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (serializationContext.Result.Failed || reader.EOF || reader.NodeType != XmlNodeType.Element
				|| string.Compare(reader.LocalName, this.XmlTagName, StringComparison.CurrentCulture) != 0)
			{
				return null;
			}
			string idAttribute = reader.GetAttribute("Id");
			Guid id;
			if (string.IsNullOrEmpty(idAttribute))
			{
				id = Guid.NewGuid();
				FeatureModelDSLSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, id);
			}
			else if (!Guid.TryParse(idAttribute, out id))
			{
				FeatureModelDSLSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idAttribute);
				return null;
			}
			return create(partition, new PropertyAssignment(ElementFactory.IdPropertyAssignment, id));
		}

		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			this.ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				SerializationUtilities.SkipToFirstChild(reader);
				while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
				{
					this.ReadElements(serializationContext, element, reader);
					if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						FeatureModelDSLSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						SerializationUtilities.Skip(reader);
					}
				}
			}
			SerializationUtilities.Skip(reader);
		}

		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			writer.WriteStartElement(this.XmlTagName);
			if (rootElementSettings != null && rootElementSettings.Version != null)
			{
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			}
			writer.WriteAttributeString("Id", element.Id.ToString("D", CultureInfo.InvariantCulture));
			this.WritePropertiesAsAttributes(serializationContext, element, writer);
			if (!serializationContext.Result.Failed)
			{
				this.WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}

		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			return element.Id.ToString("D", CultureInfo.InvariantCulture);
		}

		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			return string.Empty;
		}
	}
}
