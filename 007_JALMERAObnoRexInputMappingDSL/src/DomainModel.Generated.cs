using System;

namespace JALMERA.ObnoRex.InputMappingDSL
{
	#region InputMappingSerializer class
	/// <summary>
	/// Xml serializer to read and write model elements of type InputMapping.
	/// </summary>
	public class InputMappingSerializer : global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer
	{
		#region private fields
		private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;
		private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;
		#endregion // private fields

		#region Constructor
		/// <summary>
		/// InputMappingSerializer Constructor
		/// </summary>
		public InputMappingSerializer()
			: base()
		{
		}
		#endregion // Constructor
		#region XML Tag name
		/// <summary>
		/// Property to return the Xml element tag name.
		/// </summary>
		public override string XmlTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return "inputMapping";
			}
		}
		#endregion // XML Tag name
		#region Moniker Tag name
		/// <summary>
		/// Property to return the Xml moniker element tag name.
		/// </summary>
		public override string MonikerTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}
		#endregion // Moniker Tag name
		#region Moniker attribute name
		/// <summary>
		/// Property to return the Xml attribute name of a reference element that may contain Moniker/SimpleMoniker.
		/// </summary>
		public override string MonikerAttributeName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}
		#endregion // Moniker attribute name
		#region Derived element tags lookup table construction functions
		private void ConstructDerivedClassesLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
		System.Diagnostics.Debug.Assert(this.derivedClasses == null);
		// Tag names are matched with the current culture's comparer, the same comparison
		// TryCreateInstance uses for its own tag.
		this.derivedClasses = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>((global::System.Collections.Generic.IEqualityComparer<string>)global::System.StringComparer.CurrentCulture);

		global::Microsoft.VisualStudio.Modeling.DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(InputMapping.DomainClassId);
		System.Diagnostics.Debug.Assert(domainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
		
		System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> allDerivedClasses = domainClass.AllDescendants;
		if (allDerivedClasses != null)
		{
			foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass in allDerivedClasses)
			{
				Type implClass = derivedClass.ImplementationClass;
				// Abstract descendants are skipped because they cannot be instantiated from XML.
				if (!implClass.IsAbstract)
				{
					// Get the serializer for this class
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if (derivedClassSerializer != null)
					{
						string derivedXmlTagName = derivedClassSerializer.XmlTagName;
						// Descendants whose serializer gives no tag name cannot be matched by an
						// element name, so they are left out of the table.
						if (!string.IsNullOrEmpty(derivedXmlTagName))
						{
							// Two descendants sharing one tag would make lookup ambiguous; Add
							// would throw on the duplicate anyway.
							System.Diagnostics.Debug.Assert(!derivedClasses.ContainsKey(derivedXmlTagName));
							derivedClasses.Add(derivedXmlTagName, derivedClass);
						}
					}
				}
			}
		}
	}
		#endregion // Derived element tags lookup table construction functions

		#region Read Function
		/// <summary>
		/// Public Read() method that deserializes one InputMapping instance from XML.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">In-memory InputMapping instance that will get the deserialized data.</param>
		/// <param name="reader">XmlReader to read serialized data from.</param>
		public override void Read(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");
			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");

			// Properties stored as XML attributes.
			ReadPropertiesFromAttributes(serializationContext, element, reader);

			// Nested XML elements.
			if (serializationContext.Result.Failed == false)
			{
				// A self-closing element has no children and no end tag, so moving to a first
				// child would run past this element into its siblings.
				if (!reader.IsEmptyElement)
				{
					global::Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
					// The loop stops when the context fails, at end of input, or when the reader
					// is no longer on an element, which is the parent's end tag once all children
					// are consumed.
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
					{
						ReadElements(serializationContext, element, reader);
						// ReadElements reads nothing here, so any child element still current
						// after it is unrecognized; without reporting and skipping it the loop
						// would never advance.
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
						{
							// An element that was not recognized; report it and move past it.
							InputMappingDSLSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
						}
					}
				}
			}

			// Move the reader past the end of this element.
			global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
		}
		#endregion // Read Function

		#region Auxilary functions to read the property as an xml attribute.
		/// <summary>
		/// Reads the properties from attributes.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">In-memory instance of type InputMapping into which to read the serialized state.</param>
		/// <param name="reader">Input XmlReader from which state is read.</param>
		protected virtual void ReadPropertiesFromAttributes(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
			InputMapping instanceOfInputMapping = element as InputMapping;
			System.Diagnostics.Debug.Assert(instanceOfInputMapping != null, "Expecting an instance of InputMapping");
			
			// SourceButton
			if (serializationContext.Result.Failed == false)
			{
				string attrValueSourceButton = reader.GetAttribute("sourceButton");
				// A missing attribute leaves the property at whatever value the new instance
				// already holds; nothing is reported for it.
				if (attrValueSourceButton != null) // No default value 
				{
					global::JALMERA.ObnoRex.InputMappingDSL.Xbox360ControllerButton valueOfSourceButton;
					// The raw text is unescaped before parsing, and the enum parse decides
					// acceptance; on failure a warning names the attribute and the raw, still
					// escaped text, and the property keeps its prior value.
					if (global::Microsoft.VisualStudio.Modeling.SerializationUtilities.TryGetValue<global::JALMERA.ObnoRex.InputMappingDSL.Xbox360ControllerButton>(global::Microsoft.VisualStudio.Modeling.SerializationUtilities.UnescapeXmlString(attrValueSourceButton), out valueOfSourceButton))
					{
						instanceOfInputMapping.SourceButton = valueOfSourceButton;
					}
					else
					{
						// This reports the bad value without marking the read as failed by itself
						// here, so later attributes are still tried.
						InputMappingDSLSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "sourceButton", typeof(global::JALMERA.ObnoRex.InputMappingDSL.Xbox360ControllerButton), attrValueSourceButton);
					}
				}
			}
			
			// TargetKey
			if (serializationContext.Result.Failed == false)
			{
				string attrValueTargetKey = reader.GetAttribute("targetKey");
				if (attrValueTargetKey != null) // No default value 
				{
					global::Microsoft.Xna.Framework.Input.Keys valueOfTargetKey;
					// The same rule applies to the key: unparsable text is reported and ignored
					// rather than stopping the read.
					if (global::Microsoft.VisualStudio.Modeling.SerializationUtilities.TryGetValue<global::Microsoft.Xna.Framework.Input.Keys>(global::Microsoft.VisualStudio.Modeling.SerializationUtilities.UnescapeXmlString(attrValueTargetKey), out valueOfTargetKey))
					{
						instanceOfInputMapping.TargetKey = valueOfTargetKey;
					}
					else
					{
						InputMappingDSLSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "targetKey", typeof(global::Microsoft.Xna.Framework.Input.Keys), attrValueTargetKey);
					}
				}
			}
		}
		#endregion // Auxilary functions to read the property as an xml attribute.

		#region Auxilary function to read the property as an xml element.
		/// <summary>
		/// Reads the elements (if any) of the element being deserialized.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">In-memory instance of type InputMapping into which to read the serialized state.</param>
		/// <param name="reader">Input XmlReader from which state is read.</param>
		protected virtual void ReadElements(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
		}
		#endregion // Auxilary function to read the property as an xml element.

		#region TryCreateInstance Function
		/// <summary>
		/// Faster method to generate an instance of the element.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Input XmlReader from which state is read.</param>
		/// <param name="partition">Destination partition.</param>
		/// <returns>ModelElement that is then deserialized using the xml input stream.</returns>
		public override global::Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");
			System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null)
				throw new ArgumentNullException("partition");

			global::Microsoft.VisualStudio.Modeling.ModelElement element = null;
			if (!(serializationContext.Result.Failed || reader.EOF || (reader.NodeType != global::System.Xml.XmlNodeType.Element)))
			{
				string xmlElementName = reader.LocalName;
				// An element matching this class's own tag is created directly; any other name
				// falls through to the table of concrete descendant classes.
				if (string.Compare(xmlElementName, XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					element = CreateInstance(serializationContext, reader, partition);
				}
				else 
				{
					// The derived-tag table is built lazily on the first unknown tag and then
					// reused by this serializer instance for later calls.
					if (derivedClasses == null)
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					System.Diagnostics.Debug.Assert(derivedClasses != null);
					
					global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass = null;
					// A tag not found in the table yields null, which lets the caller treat the
					// element as not belonging to this type.
					if (derivedClasses.TryGetValue(xmlElementName, out derivedClass))
					{
						if (derivedClass != null)
						{
							// Get the serializer for the derived element, progressively walk the dsl class hierarchy
							InputMappingSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as InputMappingSerializer;
							System.Diagnostics.Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
							// Creation is delegated to the descendant's serializer so that the
							// concrete subclass is instantiated rather than InputMapping.
							element = derivedSerializer.CreateInstance(serializationContext, reader, partition);
						}
					}
				}
			}
			return element;
		}

		/// <summary>
		/// Helper function to create an instance.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Input XmlReader from which state is read.</param>
		/// <param name="partition">Destination partition.</param>
		/// <returns>ModelElement that is then deserialized using the xml input stream.</returns>
		protected override global::Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// The new element is created in the given partition; its properties are filled in
			// afterwards by Read.
			return new InputMapping(partition);
		}
		#endregion // TryCreateInstance Function

		#region TryCreateMonikerInstance function 

		/// <summary>
		/// Faster method to generate an instance of the element represented by a moniker.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Input XmlReader from which state is read.</param>
		/// <param name="sourceRolePlayer">Source role player for the moniker being read (may be null).</param>
		/// <param name="relDomainClassId">Id for the relaitionship with the moniker being expanded.</param>
		/// <param name="partition">Destination partition.</param>
		/// <returns>Moniker for the element.</returns>
		public override global::Microsoft.VisualStudio.Modeling.Moniker TryCreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");
			System.Diagnostics.Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null)
				throw new ArgumentNullException("sourceRolePlayer");
			System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null)
				throw new ArgumentNullException("partition");

			global::Microsoft.VisualStudio.Modeling.Moniker monikerInstance = null;
			if (!(serializationContext.Result.Failed || reader.EOF || reader.NodeType != global::System.Xml.XmlNodeType.Element))
			{
				string xmlElementName = reader.LocalName;
				// MonikerTagName is empty for this class, so a real element name only matches a
				// descendant that declares its own moniker tag.
				if (string.Compare(xmlElementName, MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					monikerInstance = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					if (derivedClassMonikers == null)
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					System.Diagnostics.Debug.Assert(derivedClassMonikers != null);

					global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass = null;
					if (derivedClassMonikers.TryGetValue(xmlElementName, out derivedClass))
					{
						if (derivedClass != null)
						{
							// We will create an instance of an object that is not the
							// class of "element".  Walk the dsl class hierarchy to find
							// the real class and retrieve its serializer.
							InputMappingSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as InputMappingSerializer;
							System.Diagnostics.Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
							monikerInstance = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
						}
					}
				}
			}
			return monikerInstance;
		}

		/// <summary>
		/// Helper function to create an instance of the moniker.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Input XmlReader from which state is read.</param>
		/// <param name="sourceRolePlayer">Source role player for the moniker being read (may be null).</param>
		/// <param name="relDomainClassId">Id for the relaitionship with the moniker being expanded.</param>
		/// <param name="partition">Destination partition.</param>
		/// <returns>Moniker for the element.</returns>
		protected override global::Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// This class has no moniker form, so direct moniker creation is unsupported and
			// throws.
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// This builds the moniker-tag table the same way as the element-tag table but without
		/// skipping abstract classes.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			System.Diagnostics.Debug.Assert(this.derivedClassMonikers == null);
			this.derivedClassMonikers = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>((global::System.Collections.Generic.IEqualityComparer<string>)global::System.StringComparer.CurrentCulture);

			global::Microsoft.VisualStudio.Modeling.DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(InputMapping.DomainClassId);
			System.Diagnostics.Debug.Assert(domainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			
			System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> allDerivedClasses = domainClass.AllDescendants;
			if (allDerivedClasses != null)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass in allDerivedClasses)
				{
					// Get the serializer for this class
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if (derivedClassSerializer != null)
					{
						string derivedMonikerTagName = derivedClassSerializer.MonikerTagName;
						// Descendants with no moniker tag, including any that keep the empty value
						// used here, are left out of the table.
						if (!string.IsNullOrEmpty(derivedMonikerTagName))
						{
							System.Diagnostics.Debug.Assert(!derivedClassMonikers.ContainsKey(derivedMonikerTagName));
							derivedClassMonikers.Add(derivedMonikerTagName, derivedClass);
						}
					}
				}
			}
		}
		#endregion // TryCreateMonikerInstance function 

		#region WriteMoniker Function
		/// <summary>
		/// Override to write a moniker
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element to write serialized instance into.</param>
		/// <param name="writer">Output XmlWriter to write serialized state to.</param>
		/// <param name="sourceRolePlayer">Source role player for the moniker being written (may be null).</param>
		/// <param name="relSerializer">The serializer for the relationship with the moniker being written.</param>
		public override void WriteMoniker(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
		{
			// InputMapping elements cannot be referenced by moniker, so writing one only reports
			// an error through the context.
			InputMappingDSLSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "InputMapping");
		}
		#endregion // WriteMoniker Function

		#region Write Function
		/// <summary>
		/// Override to handle customization of the root element.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element to write serialized instance into.</param>
		/// <param name="writer">Output XmlWriter to write serialized state to.</param>
		/// <param name="rootElementSettings">Provides serialization directives for how to 
		/// write root element. The value may be null and the default serializer behavior is.</param>
		public override void Write(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");
			System.Diagnostics.Debug.Assert(writer != null);
			if (writer == null)
				throw new ArgumentNullException("writer");

			// A namespace is written only when settings exist and give a non-empty target
			// namespace; otherwise the element has no namespace.
			if (!(rootElementSettings == null || string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace)))
				writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(XmlTagName);

			if (!(rootElementSettings == null || rootElementSettings.Version == null))
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));

			WritePropertiesAsAttributes(serializationContext, element, writer);
			// Child elements are skipped after a failed attribute write, but the end tag is still
			// written so the start tag stays closed.
			if (serializationContext.Result.Failed == false)
			{
				WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}
		#endregion // Write Function

		#region WriteAsXmlAttribute function
		/// <summary>
		/// Writes all properties backed by attributes to XML.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">In-memory instance of type InputMapping from which to read the property.</param>
		/// <param name="writer">Output XmlWriter to write serialized state.</param>
		protected virtual void WritePropertiesAsAttributes(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer)
		{
			InputMapping instanceOfInputMapping = element as InputMapping;
			System.Diagnostics.Debug.Assert(instanceOfInputMapping != null, "Expecting an instance of InputMapping");
			
			if (serializationContext.Result.Failed == false)
			{
				JALMERA.ObnoRex.InputMappingDSL.Xbox360ControllerButton valueSourceButton = instanceOfInputMapping.SourceButton;
				string stringSourceButton = global::Microsoft.VisualStudio.Modeling.SerializationUtilities.GetString<JALMERA.ObnoRex.InputMappingDSL.Xbox360ControllerButton>(serializationContext, valueSourceButton);
				// The attribute is written only if converting the value to text did not fail the
				// context, so no attribute is written with a bad string.
				if (serializationContext.Result.Failed == false)
				{
					writer.WriteAttributeString("sourceButton", stringSourceButton);
				}
			}
			if (serializationContext.Result.Failed == false)
			{
				Microsoft.Xna.Framework.Input.Keys valueTargetKey = instanceOfInputMapping.TargetKey;
				string stringTargetKey = global::Microsoft.VisualStudio.Modeling.SerializationUtilities.GetString<Microsoft.Xna.Framework.Input.Keys>(serializationContext, valueTargetKey);
				if (serializationContext.Result.Failed == false)
				{
					writer.WriteAttributeString("targetKey", stringTargetKey);
				}
			}
		}
		#endregion // WriteAsXmlAttribute function

		#region WriteElements function
		/// <summary>
		/// Writes elements (if any) of the element being serialized.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">In-memory instance of type InputMapping from which to read the properties.</param>
		/// <param name="writer">Output XmlWriter to write serialized state.</param>
		protected virtual void WriteElements(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer)
		{
		}
		#endregion // WriteElements function

		#region CalculateQualifiedName function
		/// <summary>
		/// Helper function to retrieve the qualified name of an element.
		/// </summary>
		/// <param name="directory">XML serializer directory.</param>
		/// <param name="element">Element being serialized.</param>
		/// <returns>Qualified name.</returns>
		public override string CalculateQualifiedName(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null)
				throw new ArgumentNullException("directory");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");

			InputMapping instanceOfInputMapping = element as InputMapping;
			System.Diagnostics.Debug.Assert(instanceOfInputMapping != null, "Expecting an instance of InputMapping!");
			
			// The qualified name is taken from the owning collection; an element with no owner
			// gets an empty name.
			global::Microsoft.VisualStudio.Modeling.ModelElement parentElement = instanceOfInputMapping.InputMappingCollection;
			if (parentElement != null)
			{
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer parentSerializer = directory.GetSerializer(parentElement.GetDomainClass().Id);
				System.Diagnostics.Debug.Assert(parentSerializer != null, "Cannot find serializer for " + parentElement.GetDomainClass().Name + "!");
				return parentSerializer.CalculateQualifiedName(directory, parentElement);
			}
			else
			{
				return string.Empty;
			}
		}
		#endregion // CalculateQualifiedName function

		#region GetMonikerQualifier function
		/// <summary>
		/// Helper function to retrieve the moniker qualifier.
		/// </summary>
		/// <param name="directory">XML serializer directory.</param>
		/// <param name="element">Element being serialized.</param>
		/// <returns>Moniker qualifier.</returns>
		public override string GetMonikerQualifier(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null)
				throw new ArgumentNullException("directory");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");

			InputMapping instanceOfInputMapping = element as InputMapping;
			System.Diagnostics.Debug.Assert(instanceOfInputMapping != null, "Expecting an instance of InputMapping!");
			
			// The moniker qualifier is likewise inherited from the owning collection, and is empty
			// when there is no owner.
			global::Microsoft.VisualStudio.Modeling.ModelElement parentElement = instanceOfInputMapping.InputMappingCollection;
			if (parentElement != null)
			{
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer parentSerializer = directory.GetSerializer(parentElement.GetDomainClass().Id);
				System.Diagnostics.Debug.Assert(parentSerializer != null, "Cannot find serializer for " + parentElement.GetDomainClass().Name + "!");
				return parentSerializer.GetMonikerQualifier(directory, parentElement);
			}
			else
			{
				return string.Empty;
			}
		}
		#endregion // GetMonikerQualifier function

	}
	#endregion // InputMappingSerializer class

}
