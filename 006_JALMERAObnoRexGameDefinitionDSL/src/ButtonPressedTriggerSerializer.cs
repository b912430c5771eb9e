namespace JALMERA.ObnoRex.GameDefinitionDSL {
	using System;
	using System.Xml;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	using System.Diagnostics;
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Design;

	#region Serializer
	/// <summary>
	/// Serializer ButtonPressedTriggerSerializer for DomainClass ButtonPressedTrigger.
	/// The serializer provides an implementation to serialize instances of ButtonPressedTrigger, to deserialize instances of ButtonPressedTrigger and
	/// to serialize a link to an instance of ButtonPressedTrigger.
	/// </summary>
	/// <remarks>
	/// To customize this class, you should modify the CustomSerializedAttribute setting on the GameDefinitionDSLDomainModel. If you choose to control serialization and deserialization of attributes
	/// for this domain class, code in the ButtonPressedTriggerSerializerBase class will no longer callback on Read/WritePropertiesAsAttributes.
	/// However, you can still customize the ReadPropertyFromAttributes and WritePropertyAsAttribute virtual methods to perform customized actions before/after
	/// base class serialization/deserialization occurs.
	/// </remarks>
	public class ButtonPressedTriggerSerializer : TransitionTriggerSerializer {
		/// <summary>
		/// Maps element tag names to descendant classes; null until the first tag that does not
		/// match this class.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// Maps moniker tag names to descendant classes; null until first needed when reading a
		/// moniker.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		#region Constructor
		///<summary>
		/// Initializes an instance of ButtonPressedTriggerSerializer for serializing a ButtonPressedTrigger instance.
		///</summary>
		public ButtonPressedTriggerSerializer() : base() {
		}
		#endregion // Constructor
		
		#region Deserialization
		/// <summary>
		/// Gets the name of the XML element in the Serialized Form.
		/// This serializer can create any derived class of DomainClass ButtonPressedTrigger beside of ButtonPressedTrigger itself.
		/// The serializer will automatically dispatch serialization to a new instance of the best serializer matching the XML element name.
		/// </summary>
		/// <remarks>
		/// Gets the name of the XML element for ButtonPressedTrigger in the Serialized Form.
		/// Derived classes must override this property to return the name of the XML element, as defined in the Serialized Form.
		/// For DomainClass Classes, this matches the name of the class.
		/// For DomainClass Relationships, this will match the name of the relationship role for the first child/containment
		/// role of the relationship, if the relationship has an embedding direction of Target (a common case).
		/// For other cases, the relationship class author should provide custom serializers for the relationship class,
		/// the source and target role player classes, or both. One or more must implement this property, both Read and
		/// TryCreateInstance methods, both Write methods, and TryCreateMonikerInstance, TryCreateRolePlayerMonikerInstance,
		/// and WriteMoniker, as appropriate to the cardinality of the source and target roles and the rel's coverage of the domain data directory.
		/// For more information on custom serializers and handicraft coding, see the DomainModel advanced software factory
		/// topic "Code the Serialization".
		/// </remarks>
		public override string XmlTagName {
			[DebuggerStepThrough]
			get {
				
				return "buttonPressedTrigger";
			}
		}
		
		/// <summary>
		/// Gets the XML element name of the Element for a moniker reference to an instance of ButtonPressedTrigger class
		/// in the Serialized Form.
		/// The serializer returns empty if it does not support serialization for links to instances.
		/// </summary>
		/// <remarks>
		/// Gets the XML element name of the Element for a moniker reference/link to an instance of ButtonPressedTrigger in the Serialized Form.
		/// Derived classes should override this property to return the moniker element name for the class as defined in the Serialized Form.
		/// For DomainClass Classes, this should match the name of the class serializer.
		/// For DomainClass Relationships, this will not typically be implemented for the relationship class; instead, this will be implemented in
		/// the role player classes that are the nested child and/or parent of the link in the Serialized Form.
		/// </remarks>
		public override string MonikerTagName {
			[DebuggerStepThrough]
			get {
				
				// An empty moniker tag means this class cannot be referenced by moniker;
				// WriteMoniker reports an error and CreateMonikerInstance throws.
				return string.Empty;
			}
		}
		
		/// <summary>
		/// Gets the moniker attribute name indicating a link to an instance of ButtonPressedTrigger in the Serialized Form.
		/// The serializer returns empty if it does not support serialization for links to instances.
		/// </summary>
		/// <remarks>
		/// Gets the attribute names used to reference a moniker to ButtonPressedTrigger in the Serialized Form.
		/// Derived classes should return a comma-delimited string of alternative names, typically only a single name.
		/// For DomainClass Classes, this attribute string can be used as part of the XPath identifier for element requests.
		/// The Moniker attribute is "id".
		/// For DomainClass Relationships, this will not typically be implemented.
		/// </remarks>
		public override string MonikerAttributeName {
			[DebuggerStepThrough]
			get {
				
				return string.Empty;
			}
		}


		/// <summary>
		/// Deserializes an instance of ButtonPressedTrigger.
		/// </summary>
		/// <remarks>
		/// Create an instance of ButtonPressedTrigger from serialized XML, or call base serializer's Read method.
		/// </remarks>
		public override void Read(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader) {
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");

			// Read Property values 
			this.ReadPropertiesFromAttributes(serializationContext, element, reader);
			// Child elements are only read when the attributes loaded without failure.
			if (!serializationContext.Result.Failed) {
				// Enter content of the ButtonPressedTrigger element, if it is not empty.
				if (!reader.IsEmptyElement) {
					// Position reader to first child of ButtonPressedTrigger
					SerializationUtilities.SkipToFirstChild(reader);
					// Deserialize each nested element of ButtonPressedTrigger (except for any custom serialized in base class)
					while (!serializationContext.Result.Failed && reader.EOF == false && reader.NodeType == XmlNodeType.Element) {
						this.ReadElements(serializationContext, element, reader);
						// Skip unrecognized XmlElement
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)	{
							GameDefinitionDSLSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					} 
				}
			}
			// This runs on every path, including failure and empty elements, so the reader always
			// ends past this element's end tag and the caller's loop can continue with the next
			// sibling.
			SerializationUtilities.Skip(reader);
		}
		
		/// <summary>
		/// Deserializes attributes.
		/// </summary>
		/// <remarks>
		/// Deserialize attributes, if the DomainProperty Attribute determintion is Custom for this class.
		/// Or, read properties from base, then deserialize only the attributes for properties at this directory herachy.
		/// </remarks>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, System.Xml.XmlReader reader) {
			// Read first the attributes for base classes.
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			ButtonPressedTrigger instance = element as ButtonPressedTrigger;
			Debug.Assert(instance != null, "Expecting an instance of ButtonPressedTrigger");
			string value;
			// Base attributes are read first; if they have already failed the load, no further
			// attributes are read.
			if (!serializationContext.Result.Failed) {
				value = reader.GetAttribute("button");
				// A missing attribute is not an error: the property keeps whatever value the new
				// instance already has.
				if (value != null) {
					Xbox360ControllerButton tempEnum;
					// A button name that is not a member of Xbox360ControllerButton is reported
					// and skipped; reading continues with the next attribute.
					if (SerializationUtilities.TryGetValue<Xbox360ControllerButton>(SerializationUtilities.UnescapeXmlString(value), out tempEnum)) {
						instance.Button = tempEnum;
					} else { // Failed to parse property value
						GameDefinitionDSLSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "button", typeof(Xbox360ControllerButton), value);
					}
				}
			}

			if (!serializationContext.Result.Failed) {
				value = reader.GetAttribute("player");
				if (value != null) {
					Player tempEnum;
					// The attribute text is unescaped before parsing, mirroring the escaping done
					// on write; a value that does not parse is reported as ignored and the
					// property keeps its current value rather than failing the load.
					if (SerializationUtilities.TryGetValue<Player>(SerializationUtilities.UnescapeXmlString(value), out tempEnum)) {
						instance.Player = tempEnum;
					} else { // Failed to parse property value
						GameDefinitionDSLSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "player", typeof(Player), value);
					}
				}
			}
		}
		
		/// <summary>
		/// Tries to create an instance of ButtonPressedTrigger, or a derived class of ButtonPressedTrigger from the serialized XML element.
		/// </summary>
		/// <remarks>
		/// If not possible, it returns null to let the next serializer in the chain to try create an instance.
		/// </remarks>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition) {
			ModelElement element = null;
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");

			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element) {
				// determine what serializer should read this element, based on the element name.
				string xmlTagName = reader.LocalName;
				// An exact name match creates a ButtonPressedTrigger itself; any other name is
				// looked up among derived classes, and an unknown name returns null so the next
				// serializer in the chain can try.
				if (string.Compare(xmlTagName, this.XmlTagName, StringComparison.CurrentCulture) == 0)	{
					// Read and populate into an instance of the base class of this serializer.
					element = CreateInstance(serializationContext, reader, partition);
				} else {	// Append a new instance of a derived class of this serializer.
					// The derived-class table is built lazily, once per serializer instance, on
					// the first element whose name is not this class's tag.
					if (derivedClasses == null) ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClasses!=null);
					DomainClassInfo derivedType = null;
					if (derivedClasses.TryGetValue(xmlTagName, out derivedType) && derivedType != null) {
						// The derived type's serializer must itself derive from this serializer,
						// because CreateInstance is protected and can only be reached through this
						// type.
						ButtonPressedTriggerSerializer serializer = serializationContext.Directory.GetSerializer(derivedType.Id) as ButtonPressedTriggerSerializer;
						Debug.Assert(serializer != null, "Cannot find serializer for " + derivedType.Name + "!");
						// Read and populate into an instance of the derived class of this serializer.
						element = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return element;
		}
		
		/// <summary>
		/// Creates an instance of the registered DomainClass, ButtonPressedTrigger.
		/// </summary>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, Partition partition) {
			return new ButtonPressedTrigger(partition);
		}
		
		/// <summary>
		/// Populates the table containing instances of serializers and the respective DomainClassInfo that
		/// it can serialize.
		/// </summary>
		/// <remarks>
		/// This internal method requires to be invoked only if there are derived classes in ButtonPressedTrigger.
		/// </remarks>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory) {
			Debug.Assert(derivedClasses == null);
			// Tag lookups use the current culture comparer, the same rule as the direct comparison
			// against XmlTagName in TryCreateInstance.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(ButtonPressedTrigger.DomainClassId);
			Debug.Assert(domainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> derivedClassInfos = domainClassInfo.AllDescendants;
			if (derivedClassInfos != null) {
				foreach (DomainClassInfo derivedClassInfo in derivedClassInfos) {
					// Only add derived class that has a serializer to the collection.
					Type type = derivedClassInfo.ImplementationClass;
					// Abstract descendants are skipped since no element of that exact type can be
					// created.
					if (type.IsAbstract) continue;
					DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
					if (derivedSerializer != null) {
						string tagName = derivedSerializer.XmlTagName;
						// Descendants whose serializer has no tag name cannot be matched by
						// element name and are left out.
						if (!string.IsNullOrEmpty(tagName)) {
							// Two descendants sharing a tag name would make Add throw; the assert
							// reports this earlier in debug builds.
							Debug.Assert(!derivedClasses.ContainsKey(tagName));
							derivedClasses.Add(tagName, derivedClassInfo);
						}
					}
				}
			}
		}
		#endregion // Deserialization
		
		#region Link Deserialization
		/// <summary>
		/// Tries to create a moniker instance of ButtonPressedTrigger, or a derived class of ButtonPressedTrigger from the serialized XML element.
		/// </summary>
		/// <remarks>
		/// Returns null if the correct serializer is not found or not appropriate to read the XML element content.
		/// </remarks>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition) {	
			Moniker moniker = null;
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null) throw new ArgumentNullException("sourceRolePlayer");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");

			// Determine what deserializer should read this element, based on the element name.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element) {
				string xmlTagName = reader.LocalName;
				// Creates a moniker to an instance of ButtonPressedTrigger
				if (string.Compare(xmlTagName, this.MonikerTagName, StringComparison.CurrentCulture) == 0) {	
					moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				} else {	// Creates a moniker to an instance of a derived class of ButtonPressedTrigger
					// Built lazily on first use, like the element table, but abstract descendants
					// are not excluded here.
					if (derivedClassMonikers == null) ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClassMonikers!=null);
					DomainClassInfo derivedType = null;
					if (derivedClassMonikers.TryGetValue(xmlTagName,out derivedType) && derivedType != null) {
						ButtonPressedTriggerSerializer serializer = serializationContext.Directory.GetSerializer(derivedType.Id) as ButtonPressedTriggerSerializer;
						Debug.Assert(serializer != null, "Cannot find serializer for " + derivedType.Name + "!");
						moniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return moniker;
		}
		
		/// <summary>
		/// Constructs a moniker instance for an instance of ButtonPressedTrigger in the Serialized Form.
		/// </summary>
		/// <remarks>
		/// Deserializes a moniker to an instance of the registered DomainClass, ButtonPressedTrigger.
		/// This method is only used if MonikerTagName is specified and a new moniker creation is desired
		/// </remarks>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, System.Xml.XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition) {
			// Reaching this means a moniker was requested for this class, which declares no
			// moniker tag.
			throw new NotSupportedException();
		}
		
		/// <summary>
		/// Populates the table containing instances of serializers and the respective DomainClassInfo that
		/// it can serialize.
		/// </summary>
		/// <remarks>
		/// This internal method requires to be invoked only if there are derived classes in ButtonPressedTrigger.
		/// </remarks>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory) {
			Debug.Assert(derivedClassMonikers == null);
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(ButtonPressedTrigger.DomainClassId);
			Debug.Assert(domainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> derivedClassInfos = domainClassInfo.AllDescendants;
			if (derivedClassInfos != null) {
				foreach (DomainClassInfo derivedClassInfo in derivedClassInfos) {
					// Only add derived class that has a serializer to the collection.
					DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
					if (derivedSerializer != null) {
						string tagName = derivedSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(tagName)) {
							Debug.Assert(!derivedClassMonikers.ContainsKey(tagName));
							derivedClassMonikers.Add(tagName, derivedClassInfo);
						}
					}
				}
			}
		}
		#endregion // Link Deserialization	
		#region Serialization
		/// <summary>
		/// Serializes only a moniker of the instance of ButtonPressedTrigger.
		/// </summary>
		/// <remarks>
		/// Derived classes must override this method to write a moniker to an instance of ButtonPressedTrigger in the Serialized Form.
		/// </remarks>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer) {
			// Instead of writing anything, the failure is recorded in the serialization context,
			// so the caller sees it through Result.
			GameDefinitionDSLSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "ButtonPressedTrigger");
		}				
		
		/// <summary>
		/// Serializes an instance of ButtonPressedTrigger.
		/// </summary>
		/// <remarks>
		/// Save an instance of ButtonPressedTrigger to serialized XML.
		/// If this instance plays a child role in some embedding relationships, the instance may be saved as a nested child
		/// instance when appropriate.
		/// </remarks>
		public override void Write(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer, RootElementSettings rootElementSettings) {
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(writer != null);
			if (writer == null) throw new ArgumentNullException("writer");
			// Write XML start element
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace );
			else
				writer.WriteStartElement(XmlTagName);

			// Write dslVersion to the root element
			if (rootElementSettings != null && rootElementSettings.Version != null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
				
			// Write properties stored as attributes
			this.WritePropertiesAsAttributes(serializationContext, element, writer);
			// Nested elements are skipped once attribute writing has failed, but the end element
			// is still written so the XML stays well formed.
			if (!serializationContext.Result.Failed) {
				// Write nested elements
				this.WriteElements(serializationContext, element, writer);
			}
			// Write end element
			writer.WriteEndElement();
		}
		
		/// <summary>
		/// Serializes attributes of and instance of ButtonPressedTrigger.
		/// </summary>
		/// <remarks>
		/// Override to control serialization of each attributes, if the DomainProperty Attribute determintion is Custom for this class.
		/// Or, write properties to base, then serialize only the attributes for properties at this directory herachy.
		/// </remarks>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, System.Xml.XmlWriter writer) {
			// Write base class attributes
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			ButtonPressedTrigger instance = element as ButtonPressedTrigger;
			Debug.Assert(instance != null, "Expecting an instance of ButtonPressedTrigger");
			if (!serializationContext.Result.Failed) {
				Xbox360ControllerButton enumValue = instance.Button;
				string valueString = SerializationUtilities.GetString<Xbox360ControllerButton>(serializationContext, enumValue);
				// Unlike player, the button attribute is always written, even when it holds the
				// enum's default, so a saved file never depends on the default button on reload.
				if (!serializationContext.Result.Failed) { // Proceed to write even if the value is default
					writer.WriteAttributeString("button", valueString);
				}
			}
			if (!serializationContext.Result.Failed) {
				Player enumValue = instance.Player;
				string valueString = SerializationUtilities.GetString<Player>(serializationContext, enumValue);
				// The player attribute is left out when it is "Player1", so a missing attribute on
				// read must mean the first player; ReadPropertiesFromAttributes leaves the
				// property untouched when the attribute is absent. Setting
				// WriteOptionalPropertiesWithDefaultValue forces it to be written anyway. The
				// comparison is ordinal on the string that GetString produced, so it must match
				// that exact spelling and casing.
				if (!serializationContext.Result.Failed && (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(valueString, "Player1") != 0)) {
					writer.WriteAttributeString("player", valueString);
				}
			}
		}
		
		/// <summary>
		/// Calculates the qualified name of the specified element for generating a moniker.
		/// </summary>
		/// <remarks>
		/// Derived classes should override this method as appropriate, to provide the value of the qualifier portion
		/// of a moniker to an instance of this class.
		/// IMPORTANT: If you provide a custom qualifier, you must also provide custom resolution code.
		/// For more information on moniker resolution, see the DomainModel advanced software factory topic
		/// "DSL Serialization and Deserialization" and "Code the Serialization".
		/// </remarks>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element) {
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			ButtonPressedTrigger instance = element as ButtonPressedTrigger;
			Debug.Assert(instance != null, "Expecting an instance of ButtonPressedTrigger!");
			// The qualified name is borrowed from the owning transition through that element's own
			// serializer; a trigger without a transition gets an empty name.
			ModelElement related = instance.Transition;
			if (related != null) {
				DomainClassXmlSerializer serializer = (DomainClassXmlSerializer) directory.GetSerializer(related.GetDomainClass().Id);
				Debug.Assert(serializer != null, "Cannot find serializer for " + related.GetDomainClass().Name + "!");
				return serializer.CalculateQualifiedName(directory, related);
			}
			return string.Empty;
		}

		/// <summary>
		/// Gets the moniker qualifier name of the specified element according to the style (short/long) specified in the serializationContext.
		/// Returns empty if the name cannot be resolved.
		/// </summary>
		/// <remarks>Derived classes should override this method as appropriate to provide the value of the qualifier portion of a moniker to an instance of this class.
		/// For long qualifier style, the fully qualified name (name space and class name) should be provided.</remarks>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element) {
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			ButtonPressedTrigger instance = element as ButtonPressedTrigger;
			Debug.Assert(instance != null, "Expecting an instance of ButtonPressedTrigger!");
			// Like CalculateQualifiedName, the qualifier comes from the owning transition, and is
			// empty when there is none.
			ModelElement related = instance.Transition;
			if (related != null)  {
				DomainClassXmlSerializer serializer = (DomainClassXmlSerializer) directory.GetSerializer(related.GetDomainClass().Id);
				Debug.Assert(serializer != null, "Cannot find serializer for " + related.GetDomainClass().Name + "!");
				return serializer.GetMonikerQualifier(directory, related);
			}
			return string.Empty;
		}

		#endregion // Serialization	

	}
	#endregion // Serializer
	
} // End Namespace
