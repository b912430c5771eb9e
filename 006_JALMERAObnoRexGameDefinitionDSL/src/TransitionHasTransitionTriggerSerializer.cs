#pragma warning disable 1591
#region JALMERA.ObnoRex.GameDefinitionDSL.TransitionHasTransitionTriggerSerializer
namespace JALMERA.ObnoRex.GameDefinitionDSL
{
	/// <summary>
	/// Serializer class for relationship: JALMERA.ObnoRex.GameDefinitionDSL.TransitionHasTransitionTrigger
	/// </summary>
	public class TransitionHasTransitionTriggerSerializer : global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer
	{
		private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;
		private global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;

		#region Constructor

		/// <summary>
		/// Serializer class for relationship: JALMERA.ObnoRex.GameDefinitionDSL.TransitionHasTransitionTrigger
		/// </summary>
		public TransitionHasTransitionTriggerSerializer()
		{
		}
		#endregion
		#region Serialization

		/// <summary>
		/// Returns relationship tag name.
		/// </summary>
		public override string XmlTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// This is the tag matched in InternalTryCreateInstance to decide that an element
				// in the file is this relationship.
				return @"transitionHasTransitionTrigger";
			}
		}

		/// <summary>
		/// Returns moniker tag name for this element, if the element can be monikerized.
		/// </summary>
		public override string MonikerTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Empty because this relationship cannot be referenced by moniker; the moniker
				// lookup in TryCreateMonikerInstance relies on derived classes instead.
				return string.Empty;
			}
		}

		/// <summary>
		/// Returns moniker attribute name for this element, if the element can be monikerized.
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
		/// This method is used by the generated serialization to read the relationship from an XML file.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Model element to read serialized data into.</param>
		/// <param name="reader">XmlReader to read serialized data from.</param>
		public override void Read(
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new global::System.ArgumentNullException("element");
			global::System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new global::System.ArgumentNullException("reader");
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			// Once the context has failed, the body is not read, but the element is still skipped
			// below so the reader stays positioned consistently.
			if (!serializationContext.Result.Failed)
			{
				if (!reader.IsEmptyElement)
				{
					// Moves the reader onto the first child element, which must be the serialized
					// target role player; ReadTargetRolePlayer expects to start there.
					global::Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
					ReadTargetRolePlayer(serializationContext, element, reader);
					// Any elements left after the role player are handed to ReadElements; one it
					// leaves unconsumed is reported and skipped, so the loop always advances and
					// cannot spin on the same node.
					while ((!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == global::System.Xml.XmlNodeType.Element)))
					{
						ReadElements(serializationContext, element, reader);
						if (((!serializationContext.Result.Failed && !reader.EOF) && (reader.NodeType == global::System.Xml.XmlNodeType.Element)))
						{
							GameDefinitionDSLSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
					// An empty element has no child to name the target role player, so the link
					// cannot be completed and is reported as dangling rather than left half-built.
					GameDefinitionDSLSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "TransitionHasTransitionTrigger");
				}
			}
			// Runs on every path, including failure and the empty-element case, so the caller
			// always resumes after this relationship's end tag.
			global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Reads the target role (TransitionTrigger aggregates play) in this relationship and links the relationship to it.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Model element to read serialized data into.</param>
		/// <param name="reader">XmlReader to read serialized data from.</param>
		protected virtual void ReadTargetRolePlayer(
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new global::System.ArgumentNullException("element");
			global::System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new global::System.ArgumentNullException("reader");
			global::Microsoft.VisualStudio.Modeling.ModelElement targetRolePlayer = null;
			global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(JALMERA.ObnoRex.GameDefinitionDSL.TransitionTrigger.DomainClassId);
			global::System.Diagnostics.Debug.Assert(targetSerializer != null, "Cannot find serializer for TransitionTrigger!");
			// Tries each child element in turn until one is recognised as a TransitionTrigger or a
			// class derived from it; unrecognised children are reported and skipped.
			while ((!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == global::System.Xml.XmlNodeType.Element)))
			{
				targetRolePlayer = targetSerializer.TryCreateInstance(serializationContext, reader, element.Partition);
				if (targetRolePlayer != null)
				{
					// The link is created with placeholder role assignments, so the target role
					// must be set here before the target's own contents are read.
					global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(element as global::Microsoft.VisualStudio.Modeling.ElementLink, global::JALMERA.ObnoRex.GameDefinitionDSL.TransitionHasTransitionTrigger.TransitionTriggerDomainRoleId, targetRolePlayer);
					// The serializer is looked up from the created instance's class, not from
					// targetSerializer, because TryCreateInstance may have produced a derived
					// class with its own serializer.
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(targetRolePlayer.GetDomainClass().Id);
					global::System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + targetRolePlayer.GetDomainClass().Name + "!");
					serializer.Read(serializationContext, targetRolePlayer, reader);
					// Only the first recognised child is taken as the role player; any later
					// elements are left for the caller's loop.
					break;
				}
				GameDefinitionDSLSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
				global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
			}
			// Null when there were no child elements, when none was recognised, or when the
			// context failed before a match.
			if (targetRolePlayer == null)
			{
				GameDefinitionDSLSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "TransitionHasTransitionTrigger");
			}
		}

		/// <summary>
		/// Reads all properties serialized as XML attributes.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Model element to read serialized data into.</param>
		/// <param name="reader">XmlReader to read serialized data from.</param>
		protected virtual void ReadPropertiesFromAttributes(
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
		}

		/// <summary>
		/// Reads all properties and elements serialized as XML elements.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Model element to read serialized data into.</param>
		/// <param name="reader">XmlReader to read serialized data from.</param>
		protected virtual void ReadElements(
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
		}

		/// <summary>
		/// Determines if the xml element in this relationship can be processed by this serializer.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader to read serialized data from.</param>
		/// <param name="partition">Partition to create the new element in.</param>
		/// <returns>The new model element if the xml can be processed by this serializer, else null.</returns>
		public override global::Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new global::System.ArgumentNullException("reader");
			global::System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null) throw new global::System.ArgumentNullException("partition");
			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}

		/// <summary>
		/// Determines if we have found a derived element for the specified xml element name.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader to read serialized data from.</param>
		/// <param name="partition">Partition to create the new element in.</param>
		/// <returns>The new element link if the xml can be processed by derived serializer, else null.</returns>
		public override global::Microsoft.VisualStudio.Modeling.ElementLink TryCreateDerivedInstance(
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new global::System.ArgumentNullException("reader");
			global::System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null) throw new global::System.ArgumentNullException("partition");
			return InternalTryCreateInstance(serializationContext, reader, partition, true) as global::Microsoft.VisualStudio.Modeling.ElementLink;
		}

		/// <summary>
		/// This method serves as the single implementation for both serializers' TryCreateInstance methods.
		/// </summary>
		private global::Microsoft.VisualStudio.Modeling.ModelElement InternalTryCreateInstance(
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition, bool derivedTypesOnly)
		{
			global::Microsoft.VisualStudio.Modeling.ModelElement element = null;
			if ((!serializationContext.Result.Failed && !reader.EOF) && (reader.NodeType == global::System.Xml.XmlNodeType.Element))
			{
				string localName = reader.LocalName;
				// Derived lookups (derivedTypesOnly true) skip this branch so the base tag is
				// never matched by TryCreateDerivedInstance, only by TryCreateInstance.
				if (!derivedTypesOnly && (string.Compare(localName, XmlTagName, global::System.StringComparison.CurrentCulture) == 0))
				{
					element = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// look this element up in the derived elements lookup table, lazy initializing if necessary->
					if (derivedClasses == null) ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					global::System.Diagnostics.Debug.Assert(derivedClasses != null);
					global::Microsoft.VisualStudio.Modeling.DomainClassInfo domainClassInfo = null;
					// A tag matching neither this class nor a registered derived class yields
					// null, letting the caller try other serializers or report the element.
					if (derivedClasses.TryGetValue(localName, out domainClassInfo) && (domainClassInfo != null))
					{
						// The cast assumes every derived relationship serializer inherits from
						// this class; if one does not, serializer is null and the next line throws
						// outside debug builds.
						TransitionHasTransitionTriggerSerializer serializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id) as TransitionHasTransitionTriggerSerializer;
						global::System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + domainClassInfo.Name + "!");
						element = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return element;
		}

		/// <summary>
		/// Creates an in-memory model element in the given partition.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">The XmlReader to read serialized data from.</param>
		/// <param name="partition">The partition to create the element in.</param>
		/// <returns>The newly created element.</returns>
		protected override global::Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// Both roles get placeholders because the source role player is supplied by the caller
			// and the target is set later in ReadTargetRolePlayer.
			return new global::JALMERA.ObnoRex.GameDefinitionDSL.TransitionHasTransitionTrigger(
				partition,
				new global::Microsoft.VisualStudio.Modeling.RoleAssignment[] {
					global::Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(global::JALMERA.ObnoRex.GameDefinitionDSL.TransitionHasTransitionTrigger.TransitionDomainRoleId),
					global::Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(global::JALMERA.ObnoRex.GameDefinitionDSL.TransitionHasTransitionTrigger.TransitionTriggerDomainRoleId)
				});
		}

		/// <summary>
		/// Constructs derived element lookup table.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			global::System.Diagnostics.Debug.Assert(derivedClasses == null);
			// Keys use the same culture-sensitive comparison as the tag comparison in
			// InternalTryCreateInstance, so lookups and direct matches agree.
			derivedClasses = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(JALMERA.ObnoRex.GameDefinitionDSL.TransitionHasTransitionTrigger.DomainClassId);
			global::System.Diagnostics.Debug.Assert(domainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> domainClasses = domainClass.AllDescendants;
			if (domainClasses != null)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo subClass in domainClasses)
				{
					global::System.Type domainClassImplementationType = subClass.ImplementationClass;
					// Abstract classes are left out because no instance of them can be created
					// from a tag.
					if (!domainClassImplementationType.IsAbstract)
					{
						global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(subClass.Id);
						if (serializer != null)
						{
							string subElementXmlTagName = serializer.XmlTagName;
							// Subclasses whose serializer has no tag name cannot be matched from
							// XML and are omitted.
							if (!string.IsNullOrEmpty(subElementXmlTagName))
							{
								// Two derived classes sharing a tag name would make the lookup
								// ambiguous; outside debug builds Add throws ArgumentException on
								// the duplicate.
								global::System.Diagnostics.Debug.Assert(!derivedClasses.ContainsKey(subElementXmlTagName));
								derivedClasses.Add(subElementXmlTagName, subClass);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Resolves a moniker for a relationship into a model element.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader to read serialized data from.</param>
		/// <param name="sourceRolePlayer">The role player that caused deserialization of this relationship representing what action will be found here based on the role it plays in this relationship.</param>
		/// <param name="relDomainClassId">Id of the parent domain class to create an instance of</param>
		/// <param name="partition">The partition to create the element in.</param>
		/// <returns>The newly created moniker if the xml can be processed by this serializer, else null.</returns>
		public override global::Microsoft.VisualStudio.Modeling.Moniker TryCreateMonikerInstance(
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition)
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
			if ((!serializationContext.Result.Failed && !reader.EOF) && (reader.NodeType == global::System.Xml.XmlNodeType.Element))
			{
				string localName = reader.LocalName;
				// MonikerTagName is empty here, so this matches only an element whose local name
				// is empty; in practice monikers are resolved only through derived classes.
				if (string.Compare(localName, MonikerTagName, global::System.StringComparison.CurrentCulture) == 0)
				{
					moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Built once on first need, like the derived element table; lists only
					// subclasses whose serializer declares a non-empty moniker tag name.
					if (derivedClassMonikers == null) ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					global::System.Diagnostics.Debug.Assert(derivedClassMonikers != null);
					global::Microsoft.VisualStudio.Modeling.DomainClassInfo domainClassInfo = null;
					if (derivedClassMonikers.TryGetValue(localName, out domainClassInfo) && (domainClassInfo != null))
					{
						TransitionHasTransitionTriggerSerializer serializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id) as TransitionHasTransitionTriggerSerializer;
						global::System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + domainClassInfo.Name + "!");
						moniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return moniker;
		}

		/// <summary>
		/// Creates an in-memory model element in the given partition.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">The XmlReader to read serialized data from.</param>
		/// <param name="sourceRolePlayer">The role player that caused deserialization of this relationship representing what action will be found here based on the role it plays in this relationship.</param>
		/// <param name="relDomainClassId">Id of the parent domain class to create an instance of</param>
		/// <param name="partition">The partition to create the element in.</param>
		/// <returns>The newly created moniker.</returns>
		protected override global::Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// This relationship declares no moniker form, so a moniker for it can only come from a
			// derived serializer that overrides this method.
			throw new global::System.NotSupportedException();
		}

		/// <summary>
		/// Constructs derived element moniker lookup table.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			global::System.Diagnostics.Debug.Assert(derivedClassMonikers == null);
			derivedClassMonikers = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(JALMERA.ObnoRex.GameDefinitionDSL.TransitionHasTransitionTrigger.DomainClassId);
			global::System.Diagnostics.Debug.Assert(domainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> domainClasses = domainClass.AllDescendants;
			if (domainClasses != null)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo subClass in domainClasses)
				{
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(subClass.Id);
					if (serializer != null)
					{
						string subMonikerXmlTagName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(subMonikerXmlTagName))
						{
							global::System.Diagnostics.Debug.Assert(!derivedClassMonikers.ContainsKey(subMonikerXmlTagName));
							// As with the element table, a duplicate moniker tag name asserts in
							// debug builds and throws from Add otherwise.
							derivedClassMonikers.Add(subMonikerXmlTagName, subClass);
						}
					}
				}
			}
		}

		/// <summary>
		/// Write the moniker for a relationship with declared monikers.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Model element to serialize.</param>
		/// <param name="writer">XmlWriter to write serialized data to.</param>
		/// <param name="sourceRolePlayer">The role player that caused serialization of this relationship representing what action will be found here based on the role it plays in this relationship.</param>
		/// <param name="relSerializer">Relationship serializer.</param>
		public override void WriteMoniker(
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
		{
			// Reports an error into the serialization result instead of throwing, so saving
			// continues and the problem shows up among the other messages.
			GameDefinitionDSLSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "TransitionHasTransitionTrigger");
		}

		/// <summary>
		/// Serialize model element.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Model element to serialize.</param>
		/// <param name="writer">XmlWriter to write serialized data to.</param>
		/// <param name="rootElementSettings">Root element context.</param>
		public override void Write(
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			// This relationship is not written as a standalone element, so calling Write on it is
			// treated as a usage error.
			throw new global::System.NotSupportedException();
		}

		/// <summary>
		/// WritePropertiesAsAttributes serializes all properties of this relationship serialized as XML attributes.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Model element to serialize.</param>
		/// <param name="writer">XmlWriter to write serialized data to.</param>
		protected virtual void WritePropertiesAsAttributes(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer)
		{
		}

		/// <summary>
		/// WriteElements serializes all properties of this relationship serialzied as XML elements.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Model element to serialize.</param>
		/// <param name="writer">XmlWriter to write serialized data to.</param>
		protected virtual void WriteElements(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer)
		{
		}

		/// <summary>
		/// Calculates the qualified name for an object parented by the relationship.
		/// </summary>
		/// <param name="directory">The DomainXmlSerializerDirectory is a cache of class serializers, such that if the calculation requires other serializer calls, it won't have to construct a new one when a class serializer is used repeatedly.</param>
		/// <param name="element">The object that needs a qualified name calculation.</param>
		/// <returns>The result is the string representing the qualified name.</returns>
		public override string CalculateQualifiedName(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			global::System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null) throw new global::System.ArgumentNullException("directory");
			global::System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new global::System.ArgumentNullException("element");
			global::JALMERA.ObnoRex.GameDefinitionDSL.TransitionHasTransitionTrigger transitionHasTransitionTrigger = element as global::JALMERA.ObnoRex.GameDefinitionDSL.TransitionHasTransitionTrigger;
			global::System.Diagnostics.Debug.Assert(transitionHasTransitionTrigger != null, "Expecting an instance of TransitionHasTransitionTrigger!");
			// The qualified name of the relationship is that of its Transition role player; with
			// no transition, the empty string is returned.
			global::Microsoft.VisualStudio.Modeling.ModelElement transition = transitionHasTransitionTrigger.Transition;
			if (transition != null)
			{
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = directory.GetSerializer(transition.GetDomainClass().Id);
				global::System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + transition.GetDomainClass().Name + "!");
				return serializer.CalculateQualifiedName(directory, transition);
			}
			return string.Empty;
		}

		/// <summary>
		/// Calculates the qualifier for a moniker of an object parented by the relationship.
		/// </summary>
		/// <param name="directory">The DomainXmlSerializerDirectory is a cache of class serializers, such that if the calculation requires other serializer calls, it won't have to construct a new one when a class serializer is used repeatedly.</param>
		/// <param name="element">The object that needs an qualifier calculation.</param>
		/// <returns>The result is the string representing the moniker qualifier.</returns>
		public override string GetMonikerQualifier(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			global::System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null) throw new global::System.ArgumentNullException("directory");
			global::System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new global::System.ArgumentNullException("element");
			global::JALMERA.ObnoRex.GameDefinitionDSL.TransitionHasTransitionTrigger transitionHasTransitionTrigger = element as global::JALMERA.ObnoRex.GameDefinitionDSL.TransitionHasTransitionTrigger;
			global::System.Diagnostics.Debug.Assert(transitionHasTransitionTrigger != null, "Expecting an instance of TransitionHasTransitionTrigger!");
			// The moniker qualifier is taken from the Transition role player in the same way; with
			// no transition, the empty string is returned.
			global::Microsoft.VisualStudio.Modeling.ModelElement transition = transitionHasTransitionTrigger.Transition;
			if (transition != null)
			{
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = directory.GetSerializer(transition.GetDomainClass().Id);
				global::System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + transition.GetDomainClass().Name + "!");
				return serializer.GetMonikerQualifier(directory, transition);
			}
			return string.Empty;
		}

		/// <summary>
		/// Returns true if this element has the id persisted through serialization.
		/// </summary>
		public override bool SerializesId
		{
			get
			{
				// Link ids are not saved, so each load creates the relationship with a new id.
				return false;
			}
		}

		/// <summary>
		/// Returns flag indicating whether this element prefers the full form of serialization or not.
		/// </summary>
		public override bool UsesFullForm
		{
			get
			{
				// False selects the short serialization form for this relationship.
				return false;
			}
		}
		#endregion
	}
}
#endregion
#pragma warning restore 1591
