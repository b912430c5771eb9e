// Stand-in for the Visual Studio DSL SDK (Microsoft.VisualStudio.Modeling): the XML serializer base classes
// the generated serializers override, the serializer directory and the serialization behaviours that fill it.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Xml;

namespace Microsoft.VisualStudio.Modeling
{
	public class RootElementSettings
	{
		public RootElementSettings() { }
		public string SchemaTargetNamespace { get; set; }
		public Version Version { get; set; }
	}

	public interface ISchemaResolver
	{
		IList<string> ResolveSchema(string targetNamespace);
	}

	/// <summary>Finds the domain models a file names in its namespaces (none are loaded on demand here).</summary>
	public interface ISerializerLocator
	{
		Type LocateDomainModel(string targetNamespace);
	}

	public abstract class DomainClassXmlSerializer
	{
		protected DomainClassXmlSerializer() { }

		public virtual string XmlTagName { get { return string.Empty; } }
		public virtual string MonikerTagName { get { return string.Empty; } }
		public virtual string MonikerAttributeName { get { return string.Empty; } }
		public virtual bool SerializesId { get { return false; } }
		public virtual bool UsesFullForm { get { return false; } }

		/// <summary>Forgets the lookup tables built while reading.</summary>
		public virtual void Reset() { }

		/// <summary>Reads the attributes, then the child elements, and leaves the reader after the element.</summary>
		public virtual void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				SerializationUtilities.SkipToFirstChild(reader);
				while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
				{
					ReadElements(serializationContext, element, reader);
					if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
						SerializationUtilities.Skip(reader);
				}
			}
			SerializationUtilities.Skip(reader);
		}

		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader) { }
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader) { }

		public virtual ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element
				&& string.Equals(reader.LocalName, XmlTagName, StringComparison.Ordinal))
				return CreateInstance(serializationContext, reader, partition);
			return null;
		}

		protected virtual ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) { return null; }

		public virtual Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element
				&& !string.IsNullOrEmpty(MonikerTagName) && string.Equals(reader.LocalName, MonikerTagName, StringComparison.Ordinal))
				return CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
			return null;
		}

		protected virtual Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition) { return null; }

		public virtual void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			string reference = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
			writer.WriteStartElement(MonikerTagName);
			writer.WriteAttributeString(MonikerAttributeName, reference);
			writer.WriteEndElement();
		}

		public void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			Write(serializationContext, element, writer, null);
		}

		public virtual void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(XmlTagName);
			if (rootElementSettings != null && rootElementSettings.Version != null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			if (SerializesId) writer.WriteAttributeString("Id", element.Id.ToString("D", CultureInfo.InvariantCulture));
			WritePropertiesAsAttributes(serializationContext, element, writer);
			if (!serializationContext.Result.Failed) WriteElements(serializationContext, element, writer);
			writer.WriteEndElement();
		}

		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer) { }
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer) { }

		public virtual string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element) { return string.Empty; }
		public virtual string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element) { return string.Empty; }

		public virtual void ReadRootElement(SerializationContext serializationContext, ModelElement element, XmlReader reader, ISchemaResolver schemaResolver)
		{
			Read(serializationContext, element, reader);
		}

		public virtual void WriteRootElement(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			Write(serializationContext, element, writer, new RootElementSettings());
		}
	}

	public abstract class DomainRelationshipXmlSerializer : DomainClassXmlSerializer
	{
		protected DomainRelationshipXmlSerializer() { }

		public virtual ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition) { return null; }

		/// <summary>A moniker for the reference, qualified with the source element's qualifier when it is relative.</summary>
		public virtual Moniker MonikerizeReference(SerializationContext serializationContext, ModelElement sourceElement, Guid domainClassId, string monikerString, Store store)
		{
			string key = monikerString;
			if (!SimpleMonikerResolver.IsFullyQualified(monikerString))
			{
				DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
				string qualifier = serializer == null ? string.Empty : serializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);
				key = string.Format(CultureInfo.CurrentCulture, "{0}/{1}", qualifier, monikerString);
			}
			return new Moniker(new MonikerKey(key, Guid.Empty, domainClassId, store), store);
		}

		/// <summary>The target's qualified name, as its serializer computes it.</summary>
		public virtual string SerializeReference(SerializationContext serializationContext, ModelElement sourceElement, ModelElement targetElement)
		{
			DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(targetElement.GetDomainClass().Id);
			return serializer == null ? targetElement.Id.ToString("D", CultureInfo.InvariantCulture) : serializer.CalculateQualifiedName(serializationContext.Directory, targetElement);
		}
	}

	public class DomainXmlSerializerDirectoryEntry
	{
		public DomainXmlSerializerDirectoryEntry(Guid domainClassId, Type serializerType)
		{
			DomainClassId = domainClassId;
			SerializerType = serializerType;
		}
		public Guid DomainClassId { get; private set; }
		public Type SerializerType { get; private set; }
	}

	public class DomainXmlSerializerNamespaceEntry
	{
		public DomainXmlSerializerNamespaceEntry(string targetNamespace, Type domainModelType)
		{
			TargetNamespace = targetNamespace;
			DomainModelType = domainModelType;
		}
		public string TargetNamespace { get; private set; }
		public Type DomainModelType { get; private set; }
	}

	/// <summary>A domain model's list of serializers (and namespaces), added to a directory as one unit.</summary>
	public abstract class DomainXmlSerializationBehavior
	{
		protected DomainXmlSerializationBehavior() { }

		public abstract ReadOnlyCollection<DomainXmlSerializerDirectoryEntry> AllSerializers { get; }

		public virtual ReadOnlyCollection<DomainXmlSerializerNamespaceEntry> Namespaces
		{
			get { return new List<DomainXmlSerializerNamespaceEntry>().AsReadOnly(); }
		}
	}

	/// <summary>Maps domain class ids to serializer instances.</summary>
	public class DomainXmlSerializerDirectory
	{
		private readonly Dictionary<Guid, DomainClassXmlSerializer> serializers = new Dictionary<Guid, DomainClassXmlSerializer>();
		private readonly List<DomainXmlSerializerNamespaceEntry> namespaces = new List<DomainXmlSerializerNamespaceEntry>();
		private readonly List<DomainXmlSerializationBehavior> behaviors = new List<DomainXmlSerializationBehavior>();

		public DomainXmlSerializerDirectory() { }

		public ReadOnlyCollection<DomainXmlSerializerNamespaceEntry> Namespaces { get { return namespaces.AsReadOnly(); } }

		public void AddBehavior(DomainXmlSerializationBehavior behavior)
		{
			if (behavior == null) throw new ArgumentNullException("behavior");
			if (behaviors.Contains(behavior)) return;
			behaviors.Add(behavior);
			foreach (DomainXmlSerializerDirectoryEntry entry in behavior.AllSerializers) AddSerializer(entry.DomainClassId, entry.SerializerType);
			foreach (DomainXmlSerializerNamespaceEntry entry in behavior.Namespaces)
				if (!namespaces.Any(n => n.TargetNamespace == entry.TargetNamespace)) namespaces.Add(entry);
		}

		public void AddSerializer(Guid domainClassId, Type serializerType)
		{
			serializers[domainClassId] = (DomainClassXmlSerializer)Activator.CreateInstance(serializerType, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new object[0], null);
		}

		public DomainClassXmlSerializer GetSerializer(Guid domainClassId)
		{
			DomainClassXmlSerializer serializer;
			return serializers.TryGetValue(domainClassId, out serializer) ? serializer : null;
		}
	}
}
