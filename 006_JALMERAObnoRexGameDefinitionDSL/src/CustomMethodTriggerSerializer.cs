namespace JALMERA.ObnoRex.GameDefinitionDSL
{
	using System;
	using Microsoft.VisualStudio.Modeling;
	using System.Collections.Generic;
	using System.Xml;
	using Transaction = Microsoft.VisualStudio.Modeling.Transaction;
	#region CustomMethodTriggerSerializer class

	/// <summary>
	/// DomainModel serialization helper for CustomMethodTrigger business domain class.
	/// </summary>
	public class CustomMethodTriggerSerializer : TransitionTriggerSerializer
	{
		/// <summary>
		/// Lookup table from XML tag names to derived domain classes.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;

		/// <summary>
		/// Lookup table from moniker tag names to derived domain classes.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		#region Constructor(s)

		/// <summary>
		/// Default CustomMethodTrigger serialization constructor.
		/// </summary>
		public CustomMethodTriggerSerializer()
			: base()
		{
		}
		#endregion // Constructor(s)

		#region Abstract method overrides

		/// <summary>
		/// Return the domain tag to use when serializing the current DomainClassXmlSerializer.
		/// 
		/// </summary>
		public override string XmlTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return "customMethodTrigger";
			}
		}

		/// <summary>
		/// Return the domain tag to use when serializing a reference to instances of the current DomainClassXmlSerializer.
		/// 
		/// </summary>
		public override string MonikerTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// An empty moniker tag means this class cannot be written or read by reference;
				// ConstructDerivedClassMonikersLookupTable skips serializers whose tag is null or
				// empty, so this class never enters its own moniker lookup table.
				return string.Empty;
			}
		}

		/// <summary>
		/// Return the name of the *reference* attribute to use when serializing a reference to instances of the current DomainClassXmlSerializer.
		/// If the serializer can also serialize ModelElement's then the same name is used for serializing
		/// the *id* attribute to use when serializing the ModelElement's.
		/// 
		/// </summary>
		public override string MonikerAttributeName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Read all child elements for the specified element.
		/// 
		/// </summary>
		/// <param name="serializationContext">SerializationContext to use.</param>
		/// <param name="element">The element being serialized.</param>
		/// <param name="reader">XmlReader to use that is positioned on the first child element.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Guard on the method because most methods are only guarded in debug.
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new global::System.ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null)
				throw new global::System.ArgumentNullException("element");
			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null)
				throw new global::System.ArgumentNullException("reader");

			// Read all properties from attributes.
			this.ReadPropertiesFromAttributes(serializationContext, element, reader);

			// Once an earlier step has marked the result as failed, the child elements are not
			// read. The final Skip still runs so that the reader moves past this element.
			if (!serializationContext.Result.Failed)
			{
				if (!reader.IsEmptyElement)
				{
					// SkipToFirstChild is only called when the element has children, because an
					// empty element such as <customMethodTrigger/> has no end tag to read past.
					SerializationUtilities.SkipToFirstChild(reader);
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						// Read nested XML elements.
						this.ReadElements(serializationContext, element, reader);

						// Is there an unknown child?
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
						{
							// An unknown child is reported and skipped rather than treated as
							// fatal, so the rest of the file still loads.
							GameDefinitionDSLSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
			}

			// Move to the next useful XML element.
			SerializationUtilities.Skip(reader);

		}

		/// <summary>
		/// Read all properties for the specified element.
		/// 
		/// </summary>
		/// <param name="serializationContext">SerializationContext to use.</param>
		/// <param name="element">The element being serialized.</param>
		/// <param name="reader">XmlReader to use positioned on the element.</param>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// The base class reads the inherited attributes first; the local check that follows
			// stops methodName from being applied if the base class read failed.
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);

			global::JALMERA.ObnoRex.GameDefinitionDSL.CustomMethodTrigger instance = element as global::JALMERA.ObnoRex.GameDefinitionDSL.CustomMethodTrigger;
			System.Diagnostics.Debug.Assert(instance != null, "Expecting an instance of CustomMethodTrigger");

			if (!serializationContext.Result.Failed)
			{
				string attVal;
				// methodName
				attVal = reader.GetAttribute("methodName");
				// A missing methodName attribute leaves the property as it is, so an absent
				// attribute and an attribute left off at write time both load as the default
				// value.
				if (attVal != null)
				{
					string tmpValue;
					// The attribute value is unescaped before conversion. If conversion fails, the
					// value is reported as ignored and the property is left as it was, so loading
					// carries on.
					if (global::Microsoft.VisualStudio.Modeling.SerializationUtilities.TryGetValue<string>(global::Microsoft.VisualStudio.Modeling.SerializationUtilities.UnescapeXmlString(attVal), out tmpValue))
					{
						instance.MethodName = tmpValue;
					}
					else
					{
						GameDefinitionDSLSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "methodName", typeof(string), attVal);
					}
				}
			}
		}

		/// <summary>
		/// Try to create an instance for the specified XML tag.
		/// 
		/// </summary>
		/// <param name="serializationContext">SerializationContext to use.</param>
		/// <param name="reader">XmlReader to use positioned on the element.</param>
		/// <param name="partition">Target partition.</param>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Guard on the method because most methods are only guarded in debug.
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new System.ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null)
				throw new global::System.ArgumentNullException("reader");
			System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null)
				throw new global::System.ArgumentNullException("partition");

			ModelElement newInstance = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string tag = reader.LocalName;
				// The tag is compared by local name only, so any namespace prefix on the element
				// is ignored.
				if (String.Compare(tag, this.XmlTagName, System.StringComparison.CurrentCulture) == 0)
				{
					newInstance = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The table is built lazily on the first tag that does not match XmlTagName.
					// It needs the partition's DomainDataDirectory, which is only available here,
					// and after that it is reused for the life of this serializer.
					if (this.derivedClasses == null)
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					System.Diagnostics.Debug.Assert(derivedClasses != null);

					global::Microsoft.VisualStudio.Modeling.DomainClassInfo domainClass = null;
					if (this.derivedClasses.TryGetValue(tag, out domainClass) && domainClass != null)
					{
						// The subclass serializer is cast to this type, so a subclass whose
						// registered serializer does not derive from CustomMethodTriggerSerializer
						// gives null here, and the call on the next line would then throw.
						CustomMethodTriggerSerializer serializer = serializationContext.Directory.GetSerializer(domainClass.Id) as CustomMethodTriggerSerializer;
						System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + domainClass.Name + "!");
						newInstance = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}

			// A null result means the tag is neither this class nor a known concrete subclass, or
			// the context had already failed; the caller decides what to do with the element.
			return newInstance;
		}

		/// <summary>
		/// Create a new instance of this element.
		/// 
		/// </summary>
		/// <param name="serializationContext">SerializationContext to use.</param>
		/// <param name="reader">XmlReader to use positioned on the element.</param>
		/// <param name="partition">Target partition.</param>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			return new global::JALMERA.ObnoRex.GameDefinitionDSL.CustomMethodTrigger(partition);
		}
		/// <summary>
		/// Helper method to initialize the lookup table for qualified names of derived classes from the current CustomMethodTrigger.
		/// </summary>
		/// <param name="serializationContext">Current context.</param>
		/// <param name="domainDataDirectory">DomainDataDirectory.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			System.Diagnostics.Debug.Assert(derivedClasses == null);
			// Keys are compared with the current culture, which matches the String.Compare used in
			// TryCreateInstance, so the direct match and the subclass lookup agree on what counts
			// as an equal tag.
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(System.StringComparer.CurrentCulture);
			DomainClassInfo rootDomainClass = domainDataDirectory.GetDomainClass(CustomMethodTrigger.DomainClassId);
			System.Diagnostics.Debug.Assert(rootDomainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> allDescendants = rootDomainClass.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo subClass in allDescendants)
				{
					System.Type implementationClass = subClass.ImplementationClass;
					// Abstract classes are left out because the element creation step cannot
					// instantiate them.
					if (!implementationClass.IsAbstract)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(subClass.Id);
						if (serializer != null)
						{
							string tag = serializer.XmlTagName;
							if (!string.IsNullOrEmpty(tag))
							{
								// Two concrete subclasses that share an XML tag would make the
								// lookup ambiguous. Dictionary.Add throws on a duplicate key even
								// in release builds, where this assert is not checked.
								System.Diagnostics.Debug.Assert(!this.derivedClasses.ContainsKey(tag));
								this.derivedClasses.Add(tag, subClass);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Try to create a Moniker instance for the specified XML tag.
		/// 
		/// </summary>
		/// <param name="serializationContext">SerializationContext to use.</param>
		/// <param name="reader">XmlReader to use.</param>
		/// <param name="sourceRolePlayer">Source role player.</param>
		/// <param name="relDomainClassId">Relationship domain class id.</param>
		/// <param name="partition">Target partition.</param>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Guard on the method because most methods are only guarded in debug.
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new global::System.ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null)
				throw new global::System.ArgumentNullException("reader");
			System.Diagnostics.Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null)
				throw new global::System.ArgumentNullException("sourceRolePlayer");
			System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null)
				throw new global::System.ArgumentNullException("partition");

			Moniker newInstance = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string tag = reader.LocalName;
				if (String.Compare(tag, this.MonikerTagName, System.StringComparison.CurrentCulture) == 0)
				{
					newInstance = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					if (this.derivedClassMonikers == null)
						this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					System.Diagnostics.Debug.Assert(derivedClassMonikers != null);

					global::Microsoft.VisualStudio.Modeling.DomainClassInfo domainClass = null;
					if (this.derivedClassMonikers.TryGetValue(tag, out domainClass) && domainClass != null)
					{
						CustomMethodTriggerSerializer serializer = serializationContext.Directory.GetSerializer(domainClass.Id) as CustomMethodTriggerSerializer;
						System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + domainClass.Name + "!");
						newInstance = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}

			return newInstance;
		}

		/// <summary>
		/// Create a new instance of this Moniker.
		/// 
		/// </summary>
		/// <param name="serializationContext">SerializationContext to use.</param>
		/// <param name="reader">XmlReader to use.</param>
		/// <param name="sourceRolePlayer">Source role player.</param>
		/// <param name="relDomainClassId">Relationship domain class id.</param>
		/// <param name="partition">Target partition.</param>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// References to this trigger are never created from a moniker; MonikerTagName is
			// empty, so a reference tag should not reach this method through the lookup in
			// TryCreateMonikerInstance.
			throw new System.NotSupportedException();
		}
		/// <summary>
		/// Helper method to initialize the lookup table for qualified names of derived classes from the current CustomMethodTrigger.
		/// </summary>
		/// <param name="serializationContext">Current context.</param>
		/// <param name="domainDataDirectory">DomainDataDirectory.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			System.Diagnostics.Debug.Assert(derivedClassMonikers == null);
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(System.StringComparer.CurrentCulture);
			DomainClassInfo rootDomainClass = domainDataDirectory.GetDomainClass(CustomMethodTrigger.DomainClassId);
			System.Diagnostics.Debug.Assert(rootDomainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> allDescendants = rootDomainClass.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo subClass in allDescendants)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(subClass.Id);
					if (serializer != null)
					{
						string tag = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(tag))
						{
							System.Diagnostics.Debug.Assert(!this.derivedClassMonikers.ContainsKey(tag));
							this.derivedClassMonikers.Add(tag, subClass);
						}
					}
				}
			}
		}

		/// <summary>
		/// Serialize the element as a Moniker.
		/// 
		/// </summary>
		/// <param name="serializationContext">SerializationContext to use.</param>
		/// <param name="element">ModelElement to serialize.</param>
		/// <param name="writer">XmlWriter to write to.</param>
		/// <param name="sourceRolePlayer">Source role player.</param>
		/// <param name="relSerializer">Relationship serializer.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// This reports the problem through the serialization context instead of throwing, so a
			// save records an error for the trigger and no reference element is written.
			GameDefinitionDSLSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "CustomMethodTrigger");
		}

		/// <summary>
		/// Serialize the element out to an Xml stream.
		/// 
		/// </summary>
		/// <param name="serializationContext">SerializationContext to use.</param>
		/// <param name="element">The element being serialized.</param>
		/// <param name="writer">Xml stream to write to</param>
		/// <param name="rootElementSettings">Optional settings used when the element being serialized is a root element (see ModelElement.IsSerializationRoot).</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// Guard on the method because most methods are only guarded in debug.
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new global::System.ArgumentNullException("serializationContext");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null)
				throw new global::System.ArgumentNullException("element");
			System.Diagnostics.Debug.Assert(writer != null);
			if (writer == null)
				throw new global::System.ArgumentNullException("writer");

			// Write out open tag.
			string targetNamespace = (rootElementSettings == null) ? null : rootElementSettings.SchemaTargetNamespace;
			// The schema namespace is applied only when there are root settings and they name a
			// non-empty target namespace; otherwise the element is written without one.
			if (!string.IsNullOrEmpty(targetNamespace))
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(this.XmlTagName);
			if (rootElementSettings != null && rootElementSettings.Version != null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));


			// Write out all properties as attributes.
			this.WritePropertiesAsAttributes(serializationContext, element, writer);
			// WriteEndElement below runs even after a failure, so the XML stays well formed.
			if (!serializationContext.Result.Failed)
			{
				this.WriteElements(serializationContext, element, writer);
			}
			// Write end tag.
			writer.WriteEndElement();
		}

		/// <summary>
		/// Write all properties to XML attributes.
		/// 
		/// </summary>
		/// <param name="serializationContext">SerializationContext to use.</param>
		/// <param name="element">The element being serialized.</param>
		/// <param name="writer">Xml stream to write to</param>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);

			global::JALMERA.ObnoRex.GameDefinitionDSL.CustomMethodTrigger instance = element as global::JALMERA.ObnoRex.GameDefinitionDSL.CustomMethodTrigger;
			System.Diagnostics.Debug.Assert(instance != null, "Expecting an instance of CustomMethodTrigger");

			if (!serializationContext.Result.Failed)
			{
				string convertedValue = instance.MethodName;
				if (!serializationContext.Result.Failed)
				{
					// A null or empty method name is not written at all; on reload the attribute
					// is missing, so MethodName keeps its default value.
					if (!string.IsNullOrEmpty(convertedValue))
						writer.WriteAttributeString("methodName", convertedValue);
				}
			}
		}

		/// <summary>
		/// Calculate the qualified name of the current CustomMethodTrigger instance.
		/// </summary>
		/// <param name="directory">DomainXmlSerializerDirectory.</param>
		/// <param name="element">The CustomMethodTrigger instance for which to calculate the fully qualified name.</param>
		/// <returns>Returns the qualified name.</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null)
				throw new global::System.ArgumentNullException("directory");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null)
				throw new global::System.ArgumentNullException("element");

			global::JALMERA.ObnoRex.GameDefinitionDSL.CustomMethodTrigger instance = element as global::JALMERA.ObnoRex.GameDefinitionDSL.CustomMethodTrigger;
			System.Diagnostics.Debug.Assert(instance != null, "Expecting an instance of CustomMethodTrigger!");

			// The qualified name is taken from the owning transition, so a trigger has no name of
			// its own; a trigger that is not attached to a transition gets an empty string.
			global::Microsoft.VisualStudio.Modeling.ModelElement related = instance.Transition as global::Microsoft.VisualStudio.Modeling.ModelElement;
			if (related != null)
			{
				// Use serializer for child domain class.
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer childClassSerializer = directory.GetSerializer(related.GetDomainClass().Id);
				System.Diagnostics.Debug.Assert(childClassSerializer != null, "Cannot find serializer for " + related.GetDomainClass().Name + "!");
				return childClassSerializer.CalculateQualifiedName(directory, related);
			}
			return string.Empty;
		}

		/// <summary>
		/// Get the qualifier to use when serializing an element moniker for the current CustomMethodTrigger instance.
		/// </summary>
		/// <param name="directory">DomainXmlSerializerDirectory.</param>
		/// <param name="element">The CustomMethodTrigger instance for which to calculate the qualifier.</param>
		/// <returns>Returns the qualifier.</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null)
				throw new global::System.ArgumentNullException("directory");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null)
				throw new global::System.ArgumentNullException("element");

			global::JALMERA.ObnoRex.GameDefinitionDSL.CustomMethodTrigger instance = element as global::JALMERA.ObnoRex.GameDefinitionDSL.CustomMethodTrigger;
			System.Diagnostics.Debug.Assert(instance != null, "Expecting an instance of CustomMethodTrigger!");

			// The qualifier also comes from the owning transition, and it is empty when no
			// transition is attached.
			global::Microsoft.VisualStudio.Modeling.ModelElement related = instance.Transition as global::Microsoft.VisualStudio.Modeling.ModelElement;
			if (related != null)
			{
				// Use serializer for child domain class.
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer childClassSerializer = directory.GetSerializer(related.GetDomainClass().Id);
				System.Diagnostics.Debug.Assert(childClassSerializer != null, "Cannot find serializer for " + related.GetDomainClass().Name + "!");
				return childClassSerializer.GetMonikerQualifier(directory, related);
			}
			return string.Empty;
		}
		#endregion // Abstract method overrides
	}
	#endregion // class CustomMethodTriggerSerializer
}
