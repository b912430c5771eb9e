//Do not modify this file as your changes will be lost if the code is regenerated.
namespace JALMERA.FeatureModelDSL
{
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using System.Xml;

#region ConnectConnectorSerializerBase

/// <summary>
/// This base class reads and writes connectConnector shapes on top of the binary link shape
/// serializer. It also resolves tags of derived connector classes to the serializer for that class.
/// </summary>
public abstract class ConnectConnectorSerializerBase : BinaryLinkShapeSerializer
{
	#region Member Variables
	/// <summary>
	/// This maps a derived connector's XML tag name to its domain class. It is built on the first
	/// lookup, when a tag is not this class's own, and cleared by Reset.
	/// </summary>
	private System.Collections.Generic.Dictionary<string, DomainClassInfo> derivedClasses;
	/// <summary>
	/// This maps a derived connector's moniker tag name to its domain class. It is built lazily in
	/// the same way as the tag table and cleared by Reset.
	/// </summary>
	private System.Collections.Generic.Dictionary<string, DomainClassInfo> derivedClassMonikers;
	#endregion

	#region Constructors/Destructors
	/// <summary>
	/// Object Constructor.
	/// </summary>
	protected ConnectConnectorSerializerBase()
	{
	}
	#endregion

	#region Methods

	public override void Reset()
	{
		base.Reset();
		// The two tables are dropped so the next read rebuilds them from the directory then in
		// use. A stale table could point at serializers or classes from an earlier session.
		derivedClasses = null;
		derivedClassMonikers = null;
	}
	#endregion
	
	#region Properties

	/// <summary>
	/// The XML tag name by which this DomainClassXmlSerializer's DomainClassInfo is directly identified.
	/// </summary>
	public override string XmlTagName
	{
		[System.Diagnostics.DebuggerStepThrough]
		get { return @"connectConnector"; }
	}
	
	/// <summary>
	/// The XML tag name of the "Moniker" XML element that monikerizes instances of this DomainClassInfo.
	/// </summary>
	public override string MonikerTagName
	{
		[System.Diagnostics.DebuggerStepThrough]
		get { return string.Empty; }
	}

	/// <summary>
	/// The name of the XML attribute through which explicit monikerizations of instances of this
	/// DomainClassInfo are identified.
	/// </summary>
	public override string MonikerAttributeName
	{
		[System.Diagnostics.DebuggerStepThrough]
		get { return string.Empty; }
	}
	#endregion

	#region Read related methods

	public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
	{
		System.Diagnostics.Debug.Assert(serializationContext != null);
		if (serializationContext == null)
			throw new System.ArgumentNullException("serializationContext");
		System.Diagnostics.Debug.Assert(element != null);
		if (element == null)
			throw new System.ArgumentNullException("element");
		System.Diagnostics.Debug.Assert(reader != null);
		if (reader == null)
			throw new System.ArgumentNullException("reader");
		ReadPropertiesFromAttributes(serializationContext, element, reader);

		// Read nested child element(s).
		if (!serializationContext.Result.Failed)
		{
			// Move to the first child element.
			if (!reader.IsEmptyElement)
			{
				// This positions the reader on the first child. Extension data is read before the
				// regular child elements, so it must come first in the XML.
				SerializationUtilities.SkipToFirstChild(reader);
				FeatureModelDSLSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);

				// Each pass lets ReadElements consume the child elements it knows. The loop stops
				// on failure, at end of input, or when the reader is no longer on an element, such
				// as the parent's end tag.
				while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
				{
					ReadElements(serializationContext, element, reader);

					// If the element is still not recognized then report it and skip it.
					if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						// Whatever ReadElements left on an element is unknown here. It is reported
						// and skipped so the loop moves forward and cannot spin on the same node.
						FeatureModelDSLSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						SerializationUtilities.Skip(reader);
					}
				}
			}
		}

		// Move to the next element.
		SerializationUtilities.Skip(reader);
	}

	/// <summary>
	/// Child elements are handled entirely by the link shape base class. This override adds nothing
	/// of its own.
	/// </summary>
	protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
	{
		base.ReadElements(serializationContext, element, reader);
	}

	/// <summary>
	/// Attempts to read in the XML subtree at the given XmlReader as an instance of this DomainClassInfo and
	/// given Partition.  This method need not take polymorphism into account if SupportTryCreateInstance
	/// returns false.
	/// </summary>
	/// <param name="serializationContext">Serialization context within which to read in the element.</param>
	/// <param name="reader">The XmlReader from which to read the data for the element.</param>
	/// <param name="partition">The Partition where the resulting element should belong.</param>
	/// <returns>ModelElement that was created/deserialized on success; otherwise null on failure.</returns>
	public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
	{
		System.Diagnostics.Debug.Assert(serializationContext != null);
		if (serializationContext == null)
			throw new System.ArgumentNullException("serializationContext");
		System.Diagnostics.Debug.Assert(reader != null);
		if (reader == null)
			throw new System.ArgumentNullException("reader");
		System.Diagnostics.Debug.Assert(partition != null);
		if (partition == null)
			throw new System.ArgumentNullException("partition");
		
		ModelElement element = null;
		// A null result is returned when an earlier step has failed or when the reader is not on
		// an element start. In those cases nothing is created and the reader does not move.
		if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
		{
			string name = reader.LocalName;
			// Check if this tag directly identifies the type of the element that needs to be created.
			if (string.Compare(name, XmlTagName, System.StringComparison.CurrentCulture) == 0)
			{
				// This DomainClassInfo's type is directly identified.
				element = CreateInstance(serializationContext, reader, partition);
			}
			else
			{
				// This class' type information is not identified in XML.  Try all the derived DomainClassInfos.
                if (derivedClasses == null)
					ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
				System.Diagnostics.Debug.Assert(derivedClasses != null);
				DomainClassInfo domainClassInfo = null;
				// A tag that is neither this class's tag nor a derived class's tag leaves the
				// result null. The caller then decides whether to report the element or skip it,
				// and no error is raised here.
				if (derivedClasses.TryGetValue(name, out domainClassInfo))
				{
					if (domainClassInfo != null)
					{
						// The lookup yields the derived class, but the instance has to be built by
						// that class's own serializer, so its concrete shape type and its
						// CreateInstance override are used. Casting to this base type works
						// because every derived connector serializer is expected to inherit from
						// it.
						ConnectConnectorSerializerBase serializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id) as ConnectConnectorSerializerBase;
						System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + domainClassInfo.Name + "!");
						element = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
		}
		return element;
	}

	/// <summary>
	/// Called from <see cref="TryCreateInstance"/> that deserialize as an instances of this DomainClassInfo.
	/// This method need not take polymorphism into account.
	///	Polymorphism is automatically taken into account through TryCreateInstance.
	/// </summary>
	/// <param name="serializationContext">Serialization context within which to read in the element.</param>
	/// <param name="reader">The XmlReader from which to read the data for the element.</param>
	/// <param name="partition">The Partition where the resulting element should belong.</param>
	/// <returns>ModelElement that was created/deserialized on success; otherwise null on failure.</returns>
	protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
	{
		// The new connector is created empty in the given partition. Its properties and children
		// are filled in later by Read.
		return new ConnectConnector(partition);
	}
	
	private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
	{
		System.Diagnostics.Debug.Assert(derivedClasses == null);
		// Lookups use the same culture-sensitive comparison as the direct tag check in
		// TryCreateInstance, so both paths match names the same way.
		derivedClasses = new System.Collections.Generic.Dictionary<string, DomainClassInfo>(System.StringComparer.CurrentCulture);
		DomainClassInfo connectorClassInfo = domainDataDirectory.GetDomainClass(ConnectConnector.DomainClassId);
		System.Diagnostics.Debug.Assert(connectorClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
		// AllDescendants covers every level of derived classes, not only direct subclasses, so
		// connectors nested deeper in the hierarchy also resolve.
		System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> allDescendants = connectorClassInfo.AllDescendants;
		if (allDescendants != null)
		{
			System.Type modelType;
			DomainClassXmlSerializer serializer;
			string xmlTagName;
			foreach (DomainClassInfo descendant in allDescendants)
			{
				modelType = descendant.ImplementationClass;
				// Abstract classes cannot be instantiated, so they get no entry. A tag naming one
				// of them cannot be resolved to a shape.
				if (!(modelType.IsAbstract))
				{
					serializer = serializationContext.Directory.GetSerializer(descendant.Id);
					if (serializer != null)
					{
						xmlTagName = serializer.XmlTagName;
						// Classes whose serializer has an empty tag are left out, so an empty
						// element name never matches an entry.
						if (!string.IsNullOrEmpty(xmlTagName))
						{
							// Each tag must map to exactly one class. In a release build a
							// duplicate tag makes Dictionary.Add throw ArgumentException.
							System.Diagnostics.Debug.Assert(!derivedClasses.ContainsKey(xmlTagName));
							derivedClasses.Add(xmlTagName, descendant);
						}
					}
				}
			}
		}
	}
	#endregion

	#region Monikerization related methods

	/// <summary>
	/// Attempts to read in the XML subtree at the given XmlReader as an instance of this DomainClassInfo and
	/// given Partition.  This method need not take polymorphism into account if SupportTryCreateMonikerInstance
	/// returns false.
	/// </summary>
	/// <param name="serializationContext">Serialization context within which to read in the moniker.</param>
	/// <param name="reader">The XmlReader from which to read the data for the moniker.</param>
	/// <param name="sourceRolePlayer">The target of the link whose monikerized source element should be created.</param>
	/// <param name="relDomainClassId">The instance DomainRelationshipInfo to which this Moniker is associated.</param>
	/// <param name="partition">The Partition where the resulting element should belong.</param>
	/// <returns>ModelElement that was created/deserialized on success; otherwise null on failure.</returns>
	public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, System.Guid relDomainClassId, Partition partition)
	{
		System.Diagnostics.Debug.Assert(serializationContext != null);
		if (serializationContext == null)
			throw new System.ArgumentNullException("serializationContext");
		System.Diagnostics.Debug.Assert(reader != null);
		if (reader == null)
			throw new System.ArgumentNullException("reader");
		System.Diagnostics.Debug.Assert(sourceRolePlayer != null);
		if (sourceRolePlayer == null)
			throw new System.ArgumentNullException("sourceRolePlayer");
		System.Diagnostics.Debug.Assert(partition != null);
		if (partition == null)
			throw new System.ArgumentNullException("partition");

		Moniker moniker = null;
		if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
		{
			string name = reader.LocalName;
			// Check if this tag directly identifies the type of the element that needs to be created.
            if (string.Compare(name, MonikerTagName, System.StringComparison.CurrentCulture) == 0)
			{
				// This DomainClassInfo's type is directly identified.
				moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
			}
			else
			{
				// This class' type information is not identified in XML.  Try all the derived DomainClassInfos.
                if (derivedClassMonikers == null)
					ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
				System.Diagnostics.Debug.Assert(derivedClassMonikers != null);
				DomainClassInfo domainClassInfo = null;
				if (derivedClassMonikers.TryGetValue(name, out domainClassInfo))
				{
					if (domainClassInfo != null)
					{
						// The derived class's serializer builds the moniker, so its
						// CreateMonikerInstance override is the one that runs.
						ConnectConnectorSerializerBase serializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id) as ConnectConnectorSerializerBase;
						System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + domainClassInfo.Name + "!");
						moniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
		}
		return moniker;
	}

	/// <summary>
	/// Called from <see cref="TryCreateMonikerInstance"/> that deserialize as an instances of this DomainClassInfo.
	/// This method need not take polymorphism into account.
	///	Polymorphism is automatically taken into account through TryCreateMonikerInstance.
	/// </summary>
	/// <param name="serializationContext">Serialization context within which to read in the moniker.</param>
	/// <param name="reader">The XmlReader from which to read the data for the moniker.</param>
	/// <param name="sourceRolePlayer">The target of the link whose monikerized source element should be created.</param>
	/// <param name="relDomainClassId">The DomainRelationshipInfo to which this Moniker is associated.</param>
	/// <param name="partition">The Partition where the resulting element should belong.</param>
	/// <returns>ModelElement that was created/deserialized on success; otherwise null on failure.</returns>
	protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, System.Guid relDomainClassId, Partition partition)
	{
		throw new System.NotSupportedException();
	}
	
	private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
	{
		System.Diagnostics.Debug.Assert(derivedClassMonikers == null);
		derivedClassMonikers = new System.Collections.Generic.Dictionary<string, DomainClassInfo>(System.StringComparer.CurrentCulture);
		DomainClassInfo connectorClassInfo = domainDataDirectory.GetDomainClass(ConnectConnector.DomainClassId);
		System.Diagnostics.Debug.Assert(connectorClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
		System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> allDescendants = connectorClassInfo.AllDescendants;
		if (allDescendants != null)
		{
			DomainClassXmlSerializer serializer;
			string monikerTagName;
			foreach (DomainClassInfo descendant in allDescendants)
			{
				// Unlike the tag table, abstract descendants are not filtered out here. Only a
				// missing serializer or an empty moniker tag excludes a class.
				serializer = serializationContext.Directory.GetSerializer(descendant.Id);
				if (serializer != null)
				{
					monikerTagName = serializer.MonikerTagName;
					// This class's own MonikerTagName is empty, so entries come only from
					// descendants whose serializers define a moniker tag.
					if (!string.IsNullOrEmpty(monikerTagName))
					{
						// As with element tags, a duplicate moniker tag trips the assertion, and
						// in a release build Dictionary.Add throws.
						System.Diagnostics.Debug.Assert(!derivedClassMonikers.ContainsKey(monikerTagName));
						derivedClassMonikers.Add(monikerTagName, descendant);
					}
				}
			}
		}
	}
	#endregion

	#region Write related methods

    /// <summary>
	/// Writes out the given ConnectConnector object that represents an instance of an embedding relationship.
	/// </summary>
	/// <param name="serializationContext">Serialization context within which to write the moniker.</param>
	/// <param name="element">An instance of the DomainClassInfo to serialize.</param>
	/// <param name="writer">The XmlWriter to which to write the moniker.</param>
	/// <param name="sourceRolePlayer">The target of the relationship for which to write an explicit moniker.</param>
	/// <param name="relSerializer">The DomainRelationshipXmlSerializer for which to write an explicit moniker.</param>
	public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
	{
		// This only records a message in the serialization result and writes nothing to the
		// writer. Output stays well formed, and the problem surfaces through the context.
		FeatureModelDSLSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "ConnectConnector");
		// There is no way to monikerize a ConnectConnector instance.
	}
	/// <summary>
	/// Writes out the given ConnectConnector instance.
	/// </summary>
	/// <param name="serializationContext">Serialization context within which to write the element.</param>
	/// <param name="element">An instance of the ConnectConnector to serialize.</param>
	/// <param name="writer">The XmlWriter to which to write the element.</param>
	/// <param name="rootElementSettings">This DomainClassInfo is a root element and thereby this parameter should not be null.</param>
	public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
	{
		System.Diagnostics.Debug.Assert(serializationContext != null);
		if (serializationContext == null)
			throw new System.ArgumentNullException("serializationContext");
		System.Diagnostics.Debug.Assert(element != null);
		if (element == null)
			throw new System.ArgumentNullException("element");
		System.Diagnostics.Debug.Assert(writer != null);
		if (writer == null)
			throw new System.ArgumentNullException("writer");

		// Root element tag and schema (and domain model) information.
		if (rootElementSettings != null && 
			!string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
		{
			// The namespace is written only when root settings give a non-empty target namespace.
			// An element nested inside a document is written without one and inherits the parent's
			// scope.
			writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
			SerializationUtilities.WriteDomainModelNamespaces(
				serializationContext.Directory, 
				writer, 
				rootElementSettings.SchemaTargetNamespace);
		}
		else
		{
			writer.WriteStartElement(XmlTagName);
		}

		// Tool's version information.
		if (rootElementSettings != null && rootElementSettings.Version != null)
			writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));

		// Attributes must be written before any child element or extension content. XmlWriter does
		// not accept attributes once element content has started.
		WritePropertiesAsAttributes(serializationContext, element, writer);

		// Write the serialized version of the custom property extensions (expect optional properties here).
		if (rootElementSettings != null && !serializationContext.Result.Failed)
		{
			// Extensions are written only for a root element, that is, when rootElementSettings is
			// not null. They come before the nested child elements, which matches the order Read
			// expects.
			FeatureModelDSLSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
		}

		// Write nested child element(s), if any.
		if (!serializationContext.Result.Failed)
		{
			// Child elements are skipped once writing has failed, but the end tag below is still
			// written so the XML stays balanced.
			WriteElements(serializationContext, element, writer);
		}

		// End tag.
		writer.WriteEndElement();
	}
	/// <summary>
	/// Nested output is left entirely to the link shape base class.
	/// </summary>
	protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
	{
		base.WriteElements(serializationContext, element, writer);
	}
	
	/// <summary>
	/// Calculates the qualified name of the given ModelElement based on the embedding hierarchy if any with
	/// the serializer for the root of the embedding hierarchy.  This method is called only if the ModelElement
	/// instance is indeed an instance of the DomainClassInfo that this serializer serializes.
	/// </summary>
	/// <param name="directory">The DomainXmlSerializerDirectory in which to locate serializers for the embedding hierarchy.</param>
	/// <param name="element">The ModelElement instance for which to calculate the qualified name.</param>
	/// <returns>The qualified name of the instance as string.</returns>
	public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
	{
		System.Diagnostics.Debug.Assert(directory != null);
		if (directory == null)
			throw new System.ArgumentNullException("directory");
		System.Diagnostics.Debug.Assert(element != null);
		if (element == null)
			throw new System.ArgumentNullException("element");

		ConnectConnector instance = element as ConnectConnector;
		System.Diagnostics.Debug.Assert(instance != null, "Expecting an instance of ConnectConnector!");
		// The qualified name and the moniker qualifier come from the element that embeds this
		// connector, so links to it resolve relative to that element's name.
		ModelElement root = DomainClassInfo.FindEmbeddingElement(instance);
		if (root != null)
		{
			DomainClassXmlSerializer serializer = directory.GetSerializer(root.GetDomainClass().Id);
			System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + root.GetDomainClass().Name + "!");
			// This delegates to the embedding element's own serializer. That serializer may in
			// turn delegate further up the embedding chain.
			return serializer.CalculateQualifiedName(directory, root);
		}
		else
		{
			// Inline the relationship.  This relationship instance is purely a logical relationship (i.e.,
			// no embedded instances that can participate in this relationship instance). 
			return string.Empty;
		}
	}

	/// <summary>
	/// Locates the serializer for the root of the embedding hierarchy and calls
	/// DomainClassXmlSerializer.GetMonikerQualifier on it.  This method is called only if the ModelElement
	/// instance is indeed an instance of the DomainClassInfo that this serializer serializes.
	/// </summary>
	/// <param name="directory">The DomainXmlSerializerDirectory in which to locate serializers for the embedding hierarchy.</param>
	/// <param name="element">The ModelElement instance for which to get the qualifier.</param>
	/// <returns>The qualifier in which to search for the moniker as string.</returns>
	public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
	{
		System.Diagnostics.Debug.Assert(directory != null);
		if (directory == null)
			throw new System.ArgumentNullException("directory");
		System.Diagnostics.Debug.Assert(element != null);
		if (element == null)
			throw new System.ArgumentNullException("element");

		ConnectConnector instance = element as ConnectConnector;
		System.Diagnostics.Debug.Assert(instance != null, "Expecting an instance of ConnectConnector!");
		ModelElement root = DomainClassInfo.FindEmbeddingElement(instance);
		if (root != null)
		{
			DomainClassXmlSerializer serializer = directory.GetSerializer(root.GetDomainClass().Id);
			System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + root.GetDomainClass().Name + "!");
			// This uses the same delegation as CalculateQualifiedName, so the qualifier and the
			// qualified name come from the same embedding element.
			return serializer.GetMonikerQualifier(directory, root);
		}
		else
		{
			// Inline the relationship.  This relationship instance is purely a logical relationship (i.e.,
			// no embedded instances that can participate in this relationship instance). 
			return string.Empty;
		}
	}
	#endregion
}
#endregion
#region ConnectConnectorSerializer

/// <summary>
/// Concrete Serialization class for DomainClassInfo
/// 	<see cref="JALMERA.FeatureModelDSL.ConnectConnector"/>
/// </summary>
public class ConnectConnectorSerializer : ConnectConnectorSerializerBase
{
	#region Methods

	/// <summary>
	/// Object Constructor.
	/// </summary>
	public ConnectConnectorSerializer()
		: base()
	{
	}
	#endregion
}
#endregion

}
