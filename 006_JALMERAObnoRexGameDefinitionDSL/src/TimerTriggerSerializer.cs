namespace JALMERA.ObnoRex.GameDefinitionDSL
{
	/// <summary>
	/// The serializer for <see cref="JALMERA.ObnoRex.GameDefinitionDSL.TimerTrigger"/>.
	/// </summary>
	public class TimerTriggerSerializer : TransitionTriggerSerializer
	{
		/// <summary>
		/// Maps element tag names of non-abstract descendants of TimerTrigger to their class info.
		/// It stays null until the first unmatched tag is read.
		/// </summary>
		private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;
		/// <summary>
		/// Maps moniker tag names of descendants to their class info. It stays null until the first
		/// unmatched moniker tag is read.
		/// </summary>
		private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;

		#region Constructor
		/// <summary>
		/// TimerTriggerSerializer Constructor
		/// </summary>
		public TimerTriggerSerializer()
			: base()
		{
		}
		#endregion // Constructor
		#region Serializer overrides

	#region XmlTagName property
		/// <summary>
		/// Returns the XML tag name of the <see cref="JALMERA.ObnoRex.GameDefinitionDSL.TimerTrigger"/> element.
		/// </summary>
		public override string XmlTagName
		{
			[global::System.Diagnostics.DebuggerStepThroughAttribute()]
			get
			{
				return "timerTrigger";
			}
		}
	#endregion // XmlTagName property

	#region MonikerTagName property
		/// <summary>
		/// Returns the Moniker tag name of the <see cref="JALMERA.ObnoRex.GameDefinitionDSL.TimerTrigger"/> element.
		/// </summary>
		public override string MonikerTagName
		{
			[global::System.Diagnostics.DebuggerStepThroughAttribute()]
			get
			{
				// An empty moniker tag means TimerTrigger itself is never read back from a
				// reference; see TryCreateMonikerInstance and WriteMoniker.
				return string.Empty;
			}
		}
    #endregion // MonikerTagName property

	#region MonikerAttributeName property
		/// <summary>
		/// Returns the Moniker Attribute Name of the <see cref="JALMERA.ObnoRex.GameDefinitionDSL.TimerTrigger"/> element.
		/// </summary>
		public override string MonikerAttributeName
		{
			[global::System.Diagnostics.DebuggerStepThroughAttribute()]
			get
			{
				return string.Empty;
			}
		}
	#endregion // MonikerAttributeName property

	#region Serializer overrides

	#region Read methods
		/// <summary>
		/// Instantiate (or locate) the instance to deserialize into.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The existing element to deserialize into, if one exists.</param>
		/// <param name="reader">The XmlReader to read data from.</param>
		public override void Read(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new global::System.ArgumentNullException("element");
			global::System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new global::System.ArgumentNullException("reader");

			ReadPropertiesFromAttributes(serializationContext, element, reader);
			// Children are read only when the attributes were read without error. A failed result
			// stops all further reading, but the final Skip below still runs.
			if (!serializationContext.Result.Failed)
			{
				// An empty element such as <timerTrigger delay="2"/> has no children to read.
				// Calling SkipToFirstChild on it would move the reader past the element itself.
				if (!reader.IsEmptyElement)
				{
					global::Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
					// The loop ends on the first non-element node, on end of input, or once any
					// error has been recorded. A child that ReadElements leaves unconsumed is
					// reported as unexpected and skipped, so one stray element cannot stall the
					// loop.
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
					{
						ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
						{
							GameDefinitionDSLSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
			            }
					}
				}
        	}
			// Skipping here, after the child loop and on every path, including failure, leaves the
			// reader past this element's end tag, so the caller's loop resumes at the next
			// sibling. Without it the caller would see this element again or stop inside its
			// children.
			global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Reads all properties serialized as XML attributes.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The root element being deserialized.</param>
		/// <param name="reader">The reader to read the attributes from.</param>
		protected override void ReadPropertiesFromAttributes(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
			// Base attributes are read first, so any error they record stops the delay attribute
			// from being read.
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);

			JALMERA.ObnoRex.GameDefinitionDSL.TimerTrigger instance = element as JALMERA.ObnoRex.GameDefinitionDSL.TimerTrigger;
			// Only a debug assert guards the cast. In a release build a non-TimerTrigger element
			// would leave instance null, and the Delay assignment would throw.
			global::System.Diagnostics.Debug.Assert(instance != null, "Expecting an instance of TimerTrigger");

			string attributeValue;
			double propertyValue;
			if (!serializationContext.Result.Failed)
			{
				attributeValue = reader.GetAttribute("delay");
				// When the delay attribute is absent, Delay is left unchanged and nothing is
				// reported.
				if (attributeValue != null)
				{
					// The raw attribute is unescaped before it is parsed as a double. When parsing
					// fails, Delay keeps whatever value it already had, the failure is reported as
					// an ignored value rather than a hard error, and reading goes on.
					if (global::Microsoft.VisualStudio.Modeling.SerializationUtilities.TryGetValue<double>(global::Microsoft.VisualStudio.Modeling.SerializationUtilities.UnescapeXmlString(attributeValue), out propertyValue))
					{
						instance.Delay = propertyValue;
					}
					else
					{
						GameDefinitionDSLSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "delay", typeof(double), attributeValue);
					}
				}
			}
		}

		/// <summary>
		/// Create an instance of <see cref="JALMERA.ObnoRex.GameDefinitionDSL.TimerTrigger"/>.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">The XmlReader to read the data from.</param>
		/// <param name="partition">The <see cref="global::Microsoft.VisualStudio.Modeling.Partition"/> containing the root element for this document.</param>
		/// <returns>An instance of the <see cref="JALMERA.ObnoRex.GameDefinitionDSL.TimerTrigger"/> element.</returns>
		public override global::Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new global::System.ArgumentNullException("reader");
			global::System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null) throw new global::System.ArgumentNullException("partition");

			global::Microsoft.VisualStudio.Modeling.ModelElement element = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				string localName = reader.LocalName;

				// The tag is matched with a culture-sensitive, case-sensitive comparison against
				// "timerTrigger". Any other name falls through to the lookup of derived classes.
				if (string.Compare(localName, this.XmlTagName, global::System.StringComparison.CurrentCulture) == 0)
				{
					element = CreateInstance(serializationContext, reader, partition);
				}
				else // check derived classes
				{
					// The derived-class table is built lazily on first use and then cached for the
					// life of this serializer instance.
					if (derivedClasses == null)
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					global::System.Diagnostics.Debug.Assert(derivedClasses != null);

					global::Microsoft.VisualStudio.Modeling.DomainClassInfo targetTypeInfo = null;
					// An element whose name matches neither this tag nor any derived tag yields
					// null. The reader is not advanced here, so the caller decides what to do with
					// it.
					if (derivedClasses.TryGetValue(localName, out targetTypeInfo) && targetTypeInfo != null)
					{
						// Creation is handed to the derived class's serializer, so that class's
						// own CreateInstance override builds the element.
						TimerTriggerSerializer serializer = serializationContext.Directory.GetSerializer(targetTypeInfo.Id) as TimerTriggerSerializer;
						global::System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + targetTypeInfo.Name + "!");
						element = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return element;
		}

		/// <summary>
		/// A very simple factory/overrideable method which
		/// is used to return an instance of JALMERA.ObnoRex.GameDefinitionDSL.TimerTrigger.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">The XmlReader to read the data from.</param>
		/// <param name="partition">The Partition containing the root element for this document.</param>
		/// <returns>The newly constructed instance.</returns>
		protected override global::Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			return new JALMERA.ObnoRex.GameDefinitionDSL.TimerTrigger(partition);
		}

		/// <summary>
		/// Constructs the derived class lookup table from xml tag to computed ClassInfo.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="domainDataDirectory">The directory containing all of the information about the domain.</param>
		private void ConstructDerivedClassesLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			global::System.Diagnostics.Debug.Assert(this.derivedClasses == null);
			// The table uses the culture-sensitive comparer, so lookups agree with the
			// string.Compare used in TryCreateInstance.
			derivedClasses = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo parentClass = domainDataDirectory.GetDomainClass(TimerTrigger.DomainClassId);
			global::System.Diagnostics.Debug.Assert(parentClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassInfos = parentClass.AllDescendants;
			if (derivedClassInfos != null)
			{
				// add classes to list
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo classInfo in derivedClassInfos)
				{
					// only use implementation classes
					System.Type classType = classInfo.ImplementationClass;
					// Abstract descendants are left out because no element of an abstract class
					// can be created.
					if (!classType.IsAbstract)
					{
						// for derived classes, the name of the root element in xml is the Localname of the serializer
						global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(classInfo.Id);
						if (serializer != null)
						{
							string tagName = serializer.XmlTagName;
							// Descendants with no serializer or with an empty tag are left out. A
							// duplicate tag trips the assert in debug builds; in release builds
							// Add throws.
							if (!string.IsNullOrEmpty(tagName))
							{
								System.Diagnostics.Debug.Assert(false == derivedClasses.ContainsKey(tagName));
								derivedClasses.Add(tagName, classInfo);
							}
						}
					}
				}
			}
		}

		#endregion // Read methods
	#region Moniker methods
		/// <summary>
		/// Instantiates the moniker from the provided reader.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">The Xml Reader to read the moniker data from.</param>
		/// <param name="sourceRolePlayer">The source role player for the newly instantiated
		/// moniker.</param>
		/// <param name="relDomainClassId">The domain class Id which will represent the relationship
		/// in case the relationship must be instantiated.</param>
		/// <param name="partition">The partition which contains the source role player.</param>
		/// <returns>The newly instantiated moniker.</returns>
		public override global::Microsoft.VisualStudio.Modeling.Moniker TryCreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new global::System.ArgumentNullException("reader");
			global::System.Diagnostics.Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null) throw new global::System.ArgumentNullException("sourceRolePlayer");
			global::System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null) throw new global::System.ArgumentNullException("partition");

			global::Microsoft.VisualStudio.Modeling.Moniker moniker = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				string localName = reader.LocalName;

				// MonikerTagName is an empty string, and an element name is never empty, so this
				// branch is not taken for TimerTrigger itself. Only derived classes that declare a
				// moniker tag can produce a moniker here.
				if (string.Compare(localName, this.MonikerTagName, global::System.StringComparison.CurrentCulture) == 0)
				{
					// If this branch were reached, CreateMonikerInstance would throw
					// NotSupportedException, because TimerTrigger has no instance-to-moniker
					// relationship.
					moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else // check derived classes
				{
					// The moniker table is built lazily and kept separately from the element
					// table, because it is keyed by moniker tags rather than element tags.
					if (derivedClassMonikers == null)
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					global::System.Diagnostics.Debug.Assert(derivedClassMonikers != null);

					// look up serializer in derived classes
					global::Microsoft.VisualStudio.Modeling.DomainClassInfo targetTypeInfo = null;
					if (derivedClassMonikers.TryGetValue(localName, out targetTypeInfo) && targetTypeInfo != null)
					{
						TimerTriggerSerializer serializer = serializationContext.Directory.GetSerializer(targetTypeInfo.Id) as TimerTriggerSerializer;
						global::System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + targetTypeInfo.Name + "!");
						moniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return moniker;
		}

		/// <summary>
		/// A very simple factory/overrideable method which is used to return an instance of Microsoft.VisualStudio.Modeling.Moniker.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">The Xml Reader to read the moniker data from.</param>
		/// <param name="sourceRolePlayer">The source role player for the newly instantiated
		/// moniker.</param>
		/// <param name="relDomainClassId">The domain class Id which will represent the relationship
		/// in case the relationship must be instantiated.</param>
		/// <param name="partition">The partition which contains the source role player.</param>
		/// <returns>The newly instantiated moniker.</returns>
		protected override global::Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer,
			global::System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// no instance to moniker relationship
			throw new global::System.NotSupportedException();
		}

		/// <summary>
		/// Constructs the derived class moniker lookup table from xml tag to computed ClassInfo.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="domainDataDirectory">The directory containing all of the information about the domain.</param>
		private void ConstructDerivedClassMonikersLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			global::System.Diagnostics.Debug.Assert(derivedClassMonikers == null);
			derivedClassMonikers = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo parentClass = domainDataDirectory.GetDomainClass(TimerTrigger.DomainClassId);
			global::System.Diagnostics.Debug.Assert(parentClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassInfos = parentClass.AllDescendants;
			if (derivedClassInfos != null)
			{
				// add classes to list
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo classInfo in derivedClassInfos)
				{
					// every derived class has its own moniker
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(classInfo.Id);
					// Unlike the element table, abstract classes are not filtered out here; only a
					// missing serializer or an empty moniker tag excludes a class.
					if (serializer != null)
					{
						string tagName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(tagName))
						{
							System.Diagnostics.Debug.Assert(false == derivedClassMonikers.ContainsKey(tagName));
							derivedClassMonikers.Add(tagName, classInfo);
						}
					}
				}
			}
		}

		#endregion // Moniker methods
		#region Write methods
		/// <summary>
		/// Reports that an instance of JALMERA.ObnoRex.GameDefinitionDSL.TimerTrigger cannot be written as a moniker.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The model element for the moniker.</param>
		/// <param name="writer">The writer to write the Xml into.</param>
		/// <param name="sourceRolePlayer">The source role player for the moniker.</param>
		/// <param name="relSerializer">The serializer for the relationship between the moniker element and its source role player, or null.</param>
		public override void WriteMoniker(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
		{
			 // The class TimerTrigger should not be monikerized.
		    GameDefinitionDSLSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "TimerTrigger");
		}

		/// <summary>
		/// Outputs Xml using the provided writer.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The root element.</param>
		/// <param name="writer">The XmlWriter to write Xml to.</param>
		/// <param name="rootElementSettings">The RootElementSettings to use when writing the root element.</param>
		public override void Write(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new global::System.ArgumentNullException("element");
			global::System.Diagnostics.Debug.Assert(writer != null);
			if (writer == null) throw new global::System.ArgumentNullException("writer");

			// start tag
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(this.XmlTagName);

			// write DslVersion attribute
			if (rootElementSettings != null && rootElementSettings.Version != null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));

			// write properties
			WritePropertiesAsAttributes(serializationContext, element, writer);
            // Children are skipped once writing attributes has failed. The end tag is still
            // written, so the XML output stays well formed.
            if (!serializationContext.Result.Failed)
            {
				// write embedded children
				WriteElements(serializationContext, element, writer);
			}

			// End tag
			writer.WriteEndElement();
		}

		/// <summary>
		/// Writes all properties serialized as XML attributes.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The element to write into XML.</param>
		/// <param name="writer">The XmlWriter to write content to.</param>
		protected override void WritePropertiesAsAttributes(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);

			JALMERA.ObnoRex.GameDefinitionDSL.TimerTrigger instance = element as JALMERA.ObnoRex.GameDefinitionDSL.TimerTrigger;
			global::System.Diagnostics.Debug.Assert(instance != null, "Expecting an instance of TimerTrigger");

			double propertyValue;
			string attributeValue;
			// A failure recorded by the base attributes suppresses the delay attribute.
			if (!serializationContext.Result.Failed)
			{
				propertyValue = instance.Delay;
				// The conversion can record a failure in the context. The attribute is written
				// only when no failure has been recorded, so a value that cannot be converted is
				// left out instead of being written in a garbled form.
				attributeValue = global::Microsoft.VisualStudio.Modeling.SerializationUtilities.GetString<double>(serializationContext, propertyValue);
	            if (!serializationContext.Result.Failed)
	            {
					writer.WriteAttributeString("delay", attributeValue);
				}
			}
		}
		#endregion // Write methods

		#region CalculateQualifiedName methods
		/// <summary>
		/// Calculates the qualifier for monikers generated by this element.
		/// </summary>
		/// <param name="directory">The <see cref="global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory"/> for the current domain model.</param>
		/// <param name="element">The <see cref="JALMERA.ObnoRex.GameDefinitionDSL.TimerTrigger"/> element for which to calculate the qualified name.</param>
		/// <returns>The fully-qualified name of <paramref name="element"/> relative the domain models parent.</returns>
		public override string CalculateQualifiedName(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			global::System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null) throw new global::System.ArgumentNullException("directory");
			global::System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new global::System.ArgumentNullException("element");

			JALMERA.ObnoRex.GameDefinitionDSL.TimerTrigger instance = element as JALMERA.ObnoRex.GameDefinitionDSL.TimerTrigger;
			global::System.Diagnostics.Debug.Assert(instance != null, "Expecting an instance of TimerTrigger!");

			global::Microsoft.VisualStudio.Modeling.ModelElement oppositeRolePlayer;
			global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer;

			// The qualifier comes from the owning Transition. A trigger with no Transition gets an
			// empty qualified name.
			oppositeRolePlayer = instance.Transition;
			if (oppositeRolePlayer != null)
			{
				serializer = directory.GetSerializer(oppositeRolePlayer.GetDomainClass().Id);
				global::System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + oppositeRolePlayer.GetDomainClass().Name + "!");
				return serializer.CalculateQualifiedName(directory, oppositeRolePlayer);
			}
			return string.Empty;
		}

		/// <summary>
		/// Calculates the moniker qualifier value.
		/// </summary>
		/// <param name="directory">The <see cref="global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory"/> for the current domain model.</param>
		/// <param name="element">The element to serialize as a moniker.</param>
		/// <returns>The value of the root element's qualifying attribute.</returns>
		public override string GetMonikerQualifier(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			global::System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null) throw new global::System.ArgumentNullException("directory");
			global::System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new global::System.ArgumentNullException("element");

			JALMERA.ObnoRex.GameDefinitionDSL.TimerTrigger instance = element as JALMERA.ObnoRex.GameDefinitionDSL.TimerTrigger;
			global::System.Diagnostics.Debug.Assert(instance != null, "Expecting an instance of TimerTrigger!");

			global::Microsoft.VisualStudio.Modeling.ModelElement oppositeRolePlayer;
			global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer;

			// As with the qualified name, a trigger with no Transition gets an empty qualifier.
			oppositeRolePlayer = instance.Transition;
			if (oppositeRolePlayer != null)
			{
				serializer = directory.GetSerializer(oppositeRolePlayer.GetDomainClass().Id);
				global::System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + oppositeRolePlayer.GetDomainClass().Name + "!");
				return serializer.GetMonikerQualifier(directory, oppositeRolePlayer);
			}
			return string.Empty;
		}
		#endregion // CalculateQualifiedName methods

	#endregion // Serializer overrides
	#endregion // Serializer overrides
	}
}
