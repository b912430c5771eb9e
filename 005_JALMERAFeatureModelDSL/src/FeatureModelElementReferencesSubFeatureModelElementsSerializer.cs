using System;
using System.Globalization;
using System.Xml;
using Microsoft.VisualStudio.Modeling;

namespace JALMERA.FeatureModelDSL
{
	/// <summary>
	/// Serializer for the parent-to-child link FeatureModelElementReferencesSubFeatureModelElements.
	/// The link is written under its parent's subFeatureModelElements as the child's moniker
	/// (short form); the full form &lt;featureModelElementReferencesSubFeatureModelElements&gt;
	/// holding the child's moniker is read as well.
	/// </summary>
	public class FeatureModelElementReferencesSubFeatureModelElementsSerializer : DomainRelationshipXmlSerializer
	{
		public FeatureModelElementReferencesSubFeatureModelElementsSerializer()
			: base()
		{
		}

		public override string XmlTagName
		{
			get { return "featureModelElementReferencesSubFeatureModelElements"; }
		}

		/// <summary>
		/// A link is never referred to by a moniker.
		/// </summary>
		public override string MonikerTagName
		{
			get { return string.Empty; }
		}

		public override string MonikerAttributeName
		{
			get { return string.Empty; }
		}

		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element
				&& string.Compare(reader.LocalName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
			{
				return this.CreateInstance(serializationContext, reader, partition);
			}
			return null;
		}

		/// <summary>
		/// Both ends start as placeholders: the reader of the parent sets the source, Read sets the target's moniker.
		/// </summary>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new FeatureModelElementReferencesSubFeatureModelElements(partition,
				RoleAssignment.CreatePlaceholderRoleAssignment(FeatureModelElementReferencesSubFeatureModelElements.SourceFeatureModelElementDomainRoleId),
				RoleAssignment.CreatePlaceholderRoleAssignment(FeatureModelElementReferencesSubFeatureModelElements.TargetFeatureModelElementDomainRoleId));
		}

		/// <summary>
		/// Reads the full form: the child's moniker is the first child element the FeatureModelElement serializer accepts.
		/// </summary>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			FeatureModelElementReferencesSubFeatureModelElements link = (FeatureModelElementReferencesSubFeatureModelElements)element;
			Moniker targetMoniker = null;
			if (!reader.IsEmptyElement)
			{
				SerializationUtilities.SkipToFirstChild(reader);
				DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(FeatureModelElement.DomainClassId);
				while (targetMoniker == null && !serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
				{
					targetMoniker = targetSerializer.TryCreateMonikerInstance(serializationContext, reader, link.SourceFeatureModelElement, FeatureModelElementReferencesSubFeatureModelElements.DomainClassId, element.Partition);
					if (targetMoniker != null)
					{
						DomainRoleInfo.SetRolePlayerMoniker(link, FeatureModelElementReferencesSubFeatureModelElements.TargetFeatureModelElementDomainRoleId, targetMoniker);
					}
					else
					{
						FeatureModelDSLSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					}
					SerializationUtilities.Skip(reader);
				}
			}
			if (targetMoniker == null)
			{
				FeatureModelDSLSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "FeatureModelElementReferencesSubFeatureModelElements");
			}
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Writes the full form: the link's tag holding the child's moniker.
		/// </summary>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			FeatureModelElementReferencesSubFeatureModelElements link = (FeatureModelElementReferencesSubFeatureModelElements)element;
			writer.WriteStartElement(this.XmlTagName);
			ModelElement target = link.TargetFeatureModelElement;
			serializationContext.Directory.GetSerializer(target.GetDomainClass().Id).WriteMoniker(serializationContext, target, writer, link.SourceFeatureModelElement, this);
			writer.WriteEndElement();
		}

		/// <summary>
		/// A moniker read under a parent is qualified by the parent's qualifier unless it is already fully qualified.
		/// </summary>
		public override Moniker MonikerizeReference(SerializationContext serializationContext, ModelElement sourceElement, Guid domainClassId, string monikerString, Store store)
		{
			if (!SimpleMonikerResolver.IsFullyQualified(monikerString))
			{
				string qualifier = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id).GetMonikerQualifier(serializationContext.Directory, sourceElement);
				monikerString = string.Format(CultureInfo.CurrentCulture, "{0}/{1}", qualifier, monikerString);
			}
			return new Moniker(new MonikerKey(monikerString, FeatureModelElementReferencesSubFeatureModelElements.DomainClassId, domainClassId, store), store);
		}

		/// <summary>
		/// The child's qualified name, shortened to the part after the qualifier the parent shares with it.
		/// </summary>
		public override string SerializeReference(SerializationContext serializationContext, ModelElement sourceElement, ModelElement targetElement)
		{
			DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(targetElement.GetDomainClass().Id);
			string qualifiedName = targetSerializer.CalculateQualifiedName(serializationContext.Directory, targetElement);
			string targetQualifier = targetSerializer.GetMonikerQualifier(serializationContext.Directory, targetElement);
			string sourceQualifier = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id).GetMonikerQualifier(serializationContext.Directory, sourceElement);
			if (!string.IsNullOrEmpty(targetQualifier) && string.Compare(targetQualifier, sourceQualifier, StringComparison.CurrentCulture) == 0)
			{
				string relatedName = qualifiedName.Substring(targetQualifier.Length + 1);
				if (!SimpleMonikerResolver.IsFullyQualified(relatedName))
				{
					return relatedName;
				}
			}
			return qualifiedName;
		}

		/// <summary>
		/// No Id attribute is written for this link.
		/// </summary>
		public override bool SerializesId
		{
			get { return false; }
		}
	}
}
