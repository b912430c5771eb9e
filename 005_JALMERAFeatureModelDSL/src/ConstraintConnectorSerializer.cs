#pragma warning disable 1591

namespace JALMERA.FeatureModelDSL
{
	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Xml;

	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Diagrams;


	///////////////////////////////////////////////////////////////////////////
	// ConstraintConnectorSerializer
	/// <summary>
	/// Serializer ConstraintConnectorSerializer for DomainClass ConstraintConnector.
	/// </summary>
	public class ConstraintConnectorSerializer : BinaryLinkShapeSerializer
	{
		/// <summary>
		/// Lookup table from XML tag name to derived domain classes.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;

		/// <summary>
		/// Lookup table from moniker tag name to derived domain classes.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		/// <summary>
		/// Instantiates a serializer ConstraintConnectorSerializer.
		/// </summary>
		public ConstraintConnectorSerializer()
			: base()
		{
		}

		/// <summary>
		/// Destructs the serializer.
		/// </summary>
		public override void Reset()
		{
			// Both lookup tables are built lazily from the serializer directory. Clearing them
			// here forces a rebuild against whatever directory and domain data the next operation
			// supplies.
			base.Reset();
			// By resetting to null, rebuild them on demand the next time.
			derivedClasses = null;
			derivedClassMonikers = null;
		}

		#region Properties

		///////////////////////////////////////////////////////////////////////
		// XmlTagName

		/// <summary>
		/// XML tag name for serializing an instance of ConstraintConnector.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return "constraintConnector"; }
		}
		///////////////////////////////////////////////////////////////////////
		// MonikerTagName

		/// <summary>
		/// Tag name of moniker for an instance of ConstraintConnector.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get { return string.Empty; }
		}
		///////////////////////////////////////////////////////////////////////
		// MonikerAttributeName

		/// <summary>
		/// Attribute name of moniker for an instance of ConstraintConnector.
		/// Note that this is only an optimization to speedup serialization
		/// especially in a big model.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return string.Empty; }
		}
		#endregion

		#region Xml Deserialization Methods

		///////////////////////////////////////////////////////////////////////
		// Read
		/// <summary>
		/// Reads XML into a given model element.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Model element to be filled in.</param>
		/// <param name="reader">An XML reader.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			// Attributes are read first. A failure here skips all child content but still advances
			// past the element.
			this.ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (!serializationContext.Result.Failed)
			{
				if (!reader.IsEmptyElement)
				{
					// Moves into the element's children. Extensions are read first because they
					// precede the regular child elements in the file.
					SerializationUtilities.SkipToFirstChild(reader);
					FeatureModelDSLSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);
					// Each pass lets ReadElements consume the children it knows. Anything still
					// sitting on an element afterwards is unknown: it is reported and skipped so
					// the loop cannot stall on the same node.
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
			}
			// Runs on every path, including failure and empty elements, so the reader always ends
			// past this element's end tag. The caller's loop depends on that position to continue
			// with the next sibling.
			SerializationUtilities.Skip(reader);
		}
		///////////////////////////////////////////////////////////////////////
		// TryCreateInstance
		/// <summary>
		/// Creates a new instance of ConstraintConnector based on the information of a node in an XML file.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">A <see cref="XmlReader"/> at the node corresponding to an element of ConstraintConnector in the
		/// the backing file, to be deserialized.</param>
		/// <param name="partition">Partition in which new instance will be created.</param>
		/// <returns>New instance of the model element (null if failed).</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");
			ModelElement element = null;
			// Returns null without touching the reader when the context has already failed or the
			// reader is not on an element.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{    
				string elementName = reader.LocalName;
				// Matching is ordinal-like only within the current culture. The derived tables use
				// StringComparer.CurrentCulture so the two lookups stay consistent with each
				// other.
				if (string.Compare(elementName, this.XmlTagName, System.StringComparison.CurrentCulture) == 0)
				{
					element = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Only tags that differ from this class's own tag consult the derived table.
					// An unknown tag leaves element null, which tells the caller this serializer
					// does not handle the node.
					if (this.derivedClasses == null)
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(this.derivedClasses != null);
					DomainClassInfo derivedClassInfo = null;
					if (this.derivedClasses.TryGetValue(elementName, out derivedClassInfo) &&
						derivedClassInfo != null)
					{
						// The directory must hold a ConstraintConnectorSerializer, or a subclass
						// of it, for every registered derived class. If the cast yields null, the
						// next call fails with a NullReferenceException in release builds.
						ConstraintConnectorSerializer derivedSerializer =
							serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as ConstraintConnectorSerializer;
						Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + derivedClassInfo.Name + "!");
					
						// Creation is delegated so the derived class's own CreateInstance builds
						// the correct concrete type. The reader is not advanced here.
						element = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return element;
		}

		///////////////////////////////////////////////////////////////////////
		// CreateInstance
		/// <summary>
		/// Creates an instance of ConstraintConnector.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XML reader.</param>
		/// <param name="partition">Partition to create a new instance.</param>
		/// <returns>
		/// A new instance of ConstraintConnector.
		/// </returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Created with no property assignments. Attribute values are applied afterwards by
			// Read, not at construction.
			return new ConstraintConnector(partition, new PropertyAssignment[0]);
		}
		#endregion

		#region Private Methods

		///////////////////////////////////////////////////////////////////////
		// ConstructDerivedClassesLookupTable
		/// <summary>
		/// Constructs the look up table from the XML tag name to the serializer for its derived classes.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(this.derivedClasses == null);
			// Tag names are unique keys. A duplicate tag among descendants throws from Add even
			// when asserts are off.
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(System.StringComparer.CurrentCulture);
			// If the domain data lacks ConstraintConnector, classInfo is null, and the next line
			// throws in release builds.
			DomainClassInfo classInfo = domainDataDirectory.GetDomainClass(ConstraintConnector.DomainClassId);
			Debug.Assert(classInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
			if (classInfo.AllDescendants != null)
			{
				foreach (DomainClassInfo derivedClassInfo in classInfo.AllDescendants)
				{
					Type classType = derivedClassInfo.ImplementationClass;
					// Abstract classes are excluded because no instance of them can be created
					// from XML. The moniker table below has no such filter.
					if (!classType.IsAbstract)
					{
						DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
						if (derivedSerializer != null)
						{
							string derivedTagName = derivedSerializer.XmlTagName;
							// A descendant whose serializer reports a null or empty tag cannot be
							// matched by name, so it is left out of the table.
							if (!string.IsNullOrEmpty(derivedTagName))
							{
								Debug.Assert(!this.derivedClasses.ContainsKey(derivedTagName));
								this.derivedClasses.Add(derivedTagName, derivedClassInfo);
							}
						}
					}
				}
			}
		}
		#endregion

		#region Xml Moniker Deserialization Methods
		///////////////////////////////////////////////////////////////////////
		// TryCreateMonikerInstance
		/// <summary>
		/// Creates a new instance of Moniker for ConstraintConnector based on
		/// the information of a node in an XML file.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">A <see cref="XmlReader"/> at the node corresponding to a moniker of
		/// ConstraintConnector in the backing file, to be deserialized.</param>
		/// <param name="sourceRolePlayer">ModelElement associated with the newly created moniker.</param>
		/// <param name="relDomainClassId">DomainRelationship Id for associating moniker.</param>
		/// <param name="partition">Partition in which new instance of moniker will be created.</param>
		/// <returns>New instance of the model element (null if failed).</returns>
		public override Moniker TryCreateMonikerInstance(
			SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer,
			Guid relDomainClassId, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null) throw new ArgumentNullException("sourceRolePlayer");		
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");	
			Moniker moniker = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{    
				string monikerName = reader.LocalName;
				// MonikerTagName is empty here, and an element's LocalName is never empty. So this
				// branch is taken only by a derived serializer that defines its own moniker tag.
				// For this class, lookup always falls through to the derived-class table.
				if (string.Compare(monikerName, this.MonikerTagName, System.StringComparison.CurrentCulture) == 0)
				{
					moniker = this.CreateMonikerInstance(
						serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					if (this.derivedClassMonikers == null)
						this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(this.derivedClassMonikers != null);
					DomainClassInfo derivedClassInfo = null;
					// An unmatched moniker tag returns null rather than failing, leaving the
					// caller to decide how to report it.
					if (this.derivedClassMonikers.TryGetValue(monikerName, out derivedClassInfo) &&
						derivedClassInfo != null)
					{
						ConstraintConnectorSerializer derivedSerializer =
							serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as ConstraintConnectorSerializer;
						Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + derivedClassInfo.Name + "!");
						
						moniker = derivedSerializer.CreateMonikerInstance(
							serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}    
			}
			return moniker;
		}
		
		///////////////////////////////////////////////////////////////////////
		// CreateMonikerInstance
		/// <summary>
		/// Creates a moniker.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XML reader.</param>
		/// <param name="sourceRolePlayer">Source role player for the moniker.</param>
		/// <param name="relDomainClassId">Id of the relationship.</param>
		/// <param name="partition">Partition to create a new instance.</param>
		/// <returns>A new instance of moniker for ConstraintConnector.</returns>
		protected override Moniker CreateMonikerInstance(
			SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer,
			Guid relDomainClassId, Partition partition)
		{
			// References to these shapes by name are refused. Reaching this line means a moniker
			// tag was matched to this class, which the format does not allow, so it throws rather
			// than returning null.
			throw new NotSupportedException();
		}
		
		/// <summary>
		/// Constructs the look up table from the XML tag name to the domain class info
		/// for its derived classes, used for moniker deserialization.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(this.derivedClassMonikers == null);
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(System.StringComparer.CurrentCulture);
			DomainClassInfo classInfo = domainDataDirectory.GetDomainClass(ConstraintConnector.DomainClassId);
			Debug.Assert(classInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
			if (classInfo.AllDescendants != null)
			{
				foreach (DomainClassInfo derivedClassInfo in classInfo.AllDescendants)
				{
					DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
					if (derivedSerializer != null)
					{
						string derivedMonikerTagName = derivedSerializer.MonikerTagName;
						// Since this class's moniker tag is empty, only descendants that declare a
						// moniker tag ever enter this table. If none do, every moniker lookup
						// returns null.
						if (!string.IsNullOrEmpty(derivedMonikerTagName))
						{
							Debug.Assert(!this.derivedClassMonikers.ContainsKey(derivedMonikerTagName));
							this.derivedClassMonikers.Add(derivedMonikerTagName, derivedClassInfo);
						}
					}
				}
			}
		}
		#endregion

		#region Xml Serialization Methods

		///////////////////////////////////////////////////////////////////////
		// WriteMoniker
		/// <summary>
		/// Writes a ConstraintConnector instance as an XML moniker node element.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The instance of ConstraintConnector to be serialized.</param>
		/// <param name="writer">XmlWriter to write out XML data.</param>
		/// <param name="sourceRolePlayer">The source role player of the moniker.</param>
		/// <param name="relSerializer">The serializer for the exclosing relationship.</param>
		public override void WriteMoniker(
			SerializationContext serializationContext,
			ModelElement element,
			XmlWriter writer,
			ModelElement sourceRolePlayer,
			DomainRelationshipXmlSerializer relSerializer)
		{
			// Writing a reference is refused by reporting a serialization message instead of
			// throwing. Nothing is written to the writer, so callers must check
			// serializationContext.Result to notice the refusal.
			FeatureModelDSLSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "ConstraintConnector");
		}
		
		///////////////////////////////////////////////////////////////////////
		// Write
		/// <summary>
		/// Writes a ConstraintConnector instance as an XML element node.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The instance of ConstraintConnector to be serialized.</param>
		/// <param name="writer">XmlWriter to write out XML data.</param>
		/// <param name="rootElementSettings">
		/// Settings for a root element node. If this is not null, this instance is serialized
		/// as the root element node of an XML file.
		/// </param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(writer != null);
			if (writer == null) throw new ArgumentNullException("writer");
			
			// A namespace is written only for a root element that has a target namespace. Nested
			// connectors inherit the namespace of their enclosing element.
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
				SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(this.XmlTagName);
			}
			// The version is written as four parts, for example 1.0.0.0. A Version created with
			// fewer components makes ToString(4) throw ArgumentException.
			if (rootElementSettings != null && rootElementSettings.Version != null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			this.WritePropertiesAsAttributes(serializationContext, element, writer);
			// Extensions are written only when this element is the file's root. Read, by contrast,
			// reads extensions for any non-empty element.
			if (rootElementSettings != null && !serializationContext.Result.Failed)
			{
				// Write extensions
				FeatureModelDSLSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			} 
			// Once an earlier step has failed, child elements are skipped, but the end tag is
			// still written so the XML stays well formed.
			if (!serializationContext.Result.Failed)
			{
				this.WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}

		///////////////////////////////////////////////////////////////////////
		// CalculateQualifiedName
		/// <summary>
		/// Calculates qualified name of an instance of ConstraintConnector.
		/// </summary>
		/// <param name="directory">Serializer directory to get other serializers.</param>
		/// <param name="element">Model element instance to calculate QN for.</param>
		/// <returns>Qualified name of the given model element.</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			// In release builds, a non-ConstraintConnector passes through as null, and
			// FindEmbeddingElement then receives null.
			ConstraintConnector instance = element as ConstraintConnector;
			Debug.Assert(instance != null, "Expecting an instance of ConstraintConnector!");
			
			// A connector has no name of its own. Its qualified name is taken from the nearest
			// embedding parent, recursing through that parent's serializer, and is empty when
			// there is no parent.
			ModelElement embeddingParent = DomainClassInfo.FindEmbeddingElement(instance);
			if (embeddingParent != null)
			{
				DomainClassXmlSerializer parentSerializer = directory.GetSerializer(embeddingParent.GetDomainClass().Id);
				Debug.Assert(parentSerializer != null, "Cannot find serializer for " + embeddingParent.GetDomainClass().Name + "!");
				return parentSerializer.CalculateQualifiedName(directory, embeddingParent);
			}
			return string.Empty;
		}

		///////////////////////////////////////////////////////////////////////
		// GetMonikerQualifier
		/// <summary>
		/// Gets the moniker qualifier (owning element name) of an instance of ConstraintConnector.
		/// </summary>
		/// <param name="directory">Serializer directory to get other serializers.</param>
		/// <param name="element">Model element instance to calculate the qualifier for.</param>
		/// <returns>Qualifier name of the given model element.</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			ConstraintConnector instance = element as ConstraintConnector;
			Debug.Assert(instance != null, "Expecting an instance of ConstraintConnector!");
			
			// Same delegation as CalculateQualifiedName. An unembedded connector has an empty
			// qualifier.
			ModelElement embeddingParent = DomainClassInfo.FindEmbeddingElement(instance);
			if (embeddingParent != null)
			{
				DomainClassXmlSerializer parentSerializer = directory.GetSerializer(embeddingParent.GetDomainClass().Id);
				Debug.Assert(parentSerializer != null, "Cannot find serializer for " + embeddingParent.GetDomainClass().Name + "!");
				return parentSerializer.GetMonikerQualifier(directory, embeddingParent);
			}
			return string.Empty;
		}
		#endregion
	}

}

#pragma warning restore 1591
