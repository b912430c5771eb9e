namespace JALMERA.ObnoRex.GameDefinitionDSL
{
	/// <summary>
	/// Serializer implementation for relationship Transition
	/// </summary>
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability",
		"CA1502:AvoidExcessiveComplexity", Justification = "Generated code.")]
	public class TransitionSerializer : Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer
	{
		#region Constructor, domain properties
		/// <summary>
		/// TransitionSerializer Constructor
		/// </summary>
		public TransitionSerializer()
		{
		}

		/// <summary>
		/// XmlTagName for Transition
		/// </summary>
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return @"transition"; }
		}

		/// <summary>
		/// MonikerTagName for Transition (null string; this instance cannot be monikerized)
		/// </summary>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return string.Empty; }
		}

		/// <summary>
		/// MonikerAttributeName for Transition (null string; this instance cannot be monikerized)
		/// </summary>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return string.Empty; }
		}
		#endregion // Constructor, domain properties

		#region Deserialization

		#region Deserialization overview

		/// <summary>
		/// Deserialize an element of Transition
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">The Transition instance to be serialized. On input, the properties have
		/// their assigned default values. On output, the properties have been initialized to the
		/// values specified by the serialized representation.</param>
		/// <param name="reader">XmlReader positioned at the element corresponding to this element</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability",
			"CA1502:AvoidExcessiveComplexity", Justification = "Generated code.")]
		public override void Read(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			#region Parameter validation
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new System.ArgumentNullException(@"serializationContext");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new System.ArgumentNullException(@"element");
			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new System.ArgumentNullException(@"reader");
			#endregion // Parameter validation

			// Attributes must be read while the reader still sits on the start tag; moving into
			// the children first would make them unreachable.
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (!serializationContext.Result.Failed)
			{
				if (!reader.IsEmptyElement)
				{
					// Start reading first-level child elements
					Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);

					// Move to the first child element and read target role players
					ReadTargetRolePlayer(serializationContext, element, reader);

					// The target screen reference must be the first recognized child; everything
					// after it is treated as ordinary child content. The loop stops on failure,
					// end of file or the closing tag.
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
					{
						// Parse elements
						ReadElements(serializationContext, element, reader);

						// If unrecognized child element, just skip over it (diagnostic message already posted about unrecognized elements)
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
						{
							// Skipping the unrecognized element is what lets the loop advance;
							// without it the same element would be offered to ReadElements
							// forever.
							GameDefinitionDSLSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
					// A self-closing transition element has no child naming the target screen, so
					// the link cannot be completed and is reported as dangling.
					GameDefinitionDSLSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "Transition");
				}
			}

			// This final Skip always runs, even after a failure or an empty element, so the reader
			// leaves past the whole transition element and the caller resumes at the next sibling.
			Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Deserialize target role players. The reader is positioned at the first element,
		/// potentially corresponding to a target role player of this element. On exit, the reader
		/// should either be positioned at an EndElement or at a new element that corresponds to a
		/// new object being deserialized. If the reader is not positioning at the appropriate
		/// position on exit, undefined behavior is likely to occur.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">The Transition instance being deserialized. On exit, child elements are not yet deserialized.</param>
		/// <param name="reader">XmlReader</param>
		protected virtual void ReadTargetRolePlayer(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			#region Parameter validation
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new System.ArgumentNullException(@"serializationContext");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new System.ArgumentNullException(@"element");
			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new System.ArgumentNullException(@"reader");
			#endregion // Parameter validation

			Microsoft.VisualStudio.Modeling.Moniker targetScreenMoniker = null;
			Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializerForScreen = serializationContext.Directory.GetSerializer(Screen.DomainClassId);
			System.Diagnostics.Debug.Assert(serializerForScreen != null, "Cannot find serializer for Screen!");
			// Children that cannot become a screen moniker are reported and skipped until one
			// succeeds or the element's children run out.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				// The source screen is passed so that a short reference can be resolved relative
				// to it, mirroring how SerializeReference drops a shared qualifier.
				targetScreenMoniker = serializerForScreen.TryCreateMonikerInstance(serializationContext, reader, ((Transition)element).SourceScreen, Transition.DomainClassId, element.Partition);
				if (targetScreenMoniker != null)
				{
					// Only the moniker is recorded here; the real screen is bound when monikers
					// are resolved after loading, so the target may appear later in the file.
					Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayerMoniker(element as Microsoft.VisualStudio.Modeling.ElementLink, Transition.TargetScreenDomainRoleId, targetScreenMoniker);
					Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
					// Only the first matching reference is used. Break leaves the reader after it
					// so later children reach ReadElements.
					break;
				}
				else
				{
					// If unrecognized element (including wrong type of role player), just skip it
					GameDefinitionDSLSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
				}
			}

			// Still null means no child yielded a screen reference, either because there were none
			// or all were skipped.
			if (targetScreenMoniker == null)
			{
				GameDefinitionDSLSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "Transition");
			}
		}


		/// <summary>
		/// Deserialize attribute-serialized properties. On exit, the reader should be positioned at
		/// the next node after all the attribute-serialized properties.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">The Transition instance being deserialized. On exit, properties are not yet deserialized.</param>
		/// <param name="reader">XmlReader</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability",
			"CA1502:AvoidExcessiveComplexity", Justification = "Generated code.")]
		protected virtual void ReadPropertiesFromAttributes(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			Transition instanceOfTransition = element as Transition;
			System.Diagnostics.Debug.Assert(instanceOfTransition != null, "Expecting an instance of Transition");

			// TriggerTypeString
			if (!serializationContext.Result.Failed)
			{
				string attribTriggerTypeString = reader.GetAttribute("triggerTypeString");
				if (attribTriggerTypeString != null)
				{
					string valueOfTriggerTypeString;
					if (Microsoft.VisualStudio.Modeling.SerializationUtilities.TryGetValue<string>(Microsoft.VisualStudio.Modeling.SerializationUtilities.UnescapeXmlString(attribTriggerTypeString), out valueOfTriggerTypeString))
					{
						instanceOfTransition.TriggerTypeString = valueOfTriggerTypeString;
					}
					else
					{	// Invalid property value, ignored.
						GameDefinitionDSLSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "triggerTypeString", typeof(string), attribTriggerTypeString);
					}
				}
			}
		}

		/// <summary>
		/// Deserialize child elements. The reader should be positioned at the first child node. On
		/// exit, the reader should be positioned at the EndElement node corresponding to the
		/// current element, or, if the current element is an empty element, at the element's
		/// position.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">The Transition instance being deserialized. On exit, properties are not yet deserialized.</param>
		/// <param name="reader">XmlReader</param>
		protected virtual void ReadElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			Transition instanceOfTransition = element as Transition;
			System.Diagnostics.Debug.Assert(instanceOfTransition != null, "Expecting an instance of Transition!");

			// Read child elements (which are always in the format of links)
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
				ReadChildElements(serializationContext, instanceOfTransition, reader);
		}

		/// <summary>
		/// Read the child elements of Transition
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">In-memory Transition instance that will get the deserialized data</param>
		/// <param name="reader">XmlReader</param>
		private static void ReadChildElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Transition element, System.Xml.XmlReader reader)
		{
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				// Unknown child names fall through without moving the reader; Read then reports
				// and skips them.
				if (string.Compare(reader.LocalName, "transitionTrigger", System.StringComparison.CurrentCulture) == 0)
				{
					if (reader.IsEmptyElement)
					{	// No instance of this relationship, just skip
						Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
					}
					else
					{
						// Reading happens inside the wrapper, so the reader must step past the
						// open tag first and the close tag afterwards; a self-closing wrapper
						// means no trigger.
						Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);  // Skip the open tag of <transitionTrigger>
						ReadTransitionHasTransitionTriggerInstance(serializationContext, element, reader);
						Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);  // Skip the close tag of </transitionTrigger>
					}
				}
			}
		}

		/// <summary>
		/// Reads instance of relationship TransitionHasTransitionTrigger.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">In-memory Transition instance that will get the deserialized data</param>
		/// <param name="reader">XmlReader</param>
		private static void ReadTransitionHasTransitionTriggerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Transition element, System.Xml.XmlReader reader)
		{
			// A transition holds at most one trigger. If one already exists, the whole content is
			// skipped instead of adding a second link.
			if (Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<TransitionHasTransitionTrigger>(element, TransitionHasTransitionTrigger.TransitionDomainRoleId).Count > 0)
			{	// Only allow one instance, which already exists, so skip everything
				Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
				return;
			}

			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer newTransitionTriggerSerializer = serializationContext.Directory.GetSerializer(TransitionTrigger.DomainClassId);
				System.Diagnostics.Debug.Assert(newTransitionTriggerSerializer != null, "Cannot find serializer for TransitionTrigger!");
				TransitionTrigger newTransitionTrigger = newTransitionTriggerSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as TransitionTrigger;
				if (newTransitionTrigger != null)
				{
					// Assigning the property creates the embedding link before the trigger's own
					// properties and children are read into it.
					element.TransitionTrigger = newTransitionTrigger;
					Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(newTransitionTrigger.GetDomainClass().Id);
					System.Diagnostics.Debug.Assert(targetSerializer != null, "Cannot find serializer for " + newTransitionTrigger.GetDomainClass().Name + "!");
					targetSerializer.Read(serializationContext, newTransitionTrigger, reader);
					return;
				}
				else
				{
					System.Type typeofTransitionHasTransitionTrigger = typeof(TransitionHasTransitionTrigger);
					Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer newTransitionHasTransitionTriggerSerializer = serializationContext.Directory.GetSerializer(TransitionHasTransitionTrigger.DomainClassId) as Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer;
					System.Diagnostics.Debug.Assert(newTransitionHasTransitionTriggerSerializer != null, "Cannot find serializer for TransitionHasTransitionTrigger!");
					TransitionHasTransitionTrigger newTransitionHasTransitionTrigger = newTransitionHasTransitionTriggerSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as TransitionHasTransitionTrigger;
					if (newTransitionHasTransitionTrigger != null)
					{
						// Only an exact TransitionHasTransitionTrigger is flagged, because that
						// type is written in short form; a derived link type is legitimately
						// written in full form and is accepted without a message.
						if (newTransitionHasTransitionTrigger.GetType() == typeofTransitionHasTransitionTrigger)
						{	// The link is serialized in full form while short form is expected
							GameDefinitionDSLSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(TransitionHasTransitionTrigger));
						}
						// The owning transition is attached before the link is read, so the link
						// is not left with its placeholder role while its content is deserialized.
						Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(newTransitionHasTransitionTrigger, TransitionHasTransitionTrigger.TransitionDomainRoleId, element);
						Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(newTransitionHasTransitionTrigger.GetDomainClass().Id);
						System.Diagnostics.Debug.Assert(targetSerializer != null, "Cannot find serializer for " + newTransitionHasTransitionTrigger.GetDomainClass().Name + "!");
						targetSerializer.Read(serializationContext, newTransitionHasTransitionTrigger, reader);
						return;
					}
					else
					{	// Unknown element, skip
						// An element that is neither a trigger nor a trigger link is skipped so
						// the loop moves forward; the loop ends at the closing tag if nothing
						// matches.
						Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
					}
				}
			}
		}
		#endregion // Deserialization overview

		#region TryCreateInstance
		/// <summary>
		/// Attempts to create a new instance of Transition.
		/// </summary>
		/// <param name="serializationContext">The serialization context</param>
		/// <param name="reader">An XmlReader located at the Transition with no child</param>
		/// <param name="partition">The Partition in which this instance will be created</param>
		/// <returns>A Transition instance with role players assigned but rest of properties uninitialized</returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability",
			"CA1502:AvoidExcessiveComplexity", Justification = "Generated code.")]
		public override Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			#region Parameter validation
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new System.ArgumentNullException(@"serializationContext");
			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new System.ArgumentNullException(@"reader");
			System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null) throw new System.ArgumentNullException(@"partition");
			#endregion // Parameter validation

			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}

		/// <summary>
		/// Attempts to create a new instance of a class derived from Transition.
		/// </summary>
		/// <param name="serializationContext">The serialization context</param>
		/// <param name="reader">An XmlReader located at the Transition with no child</param>
		/// <param name="partition">The Partition in which this instance will be created</param>
		/// <returns>A Transition instance with role players assigned but rest of properties uninitialized</returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability",
			"CA1502:AvoidExcessiveComplexity", Justification = "Generated code.")]
		public override Microsoft.VisualStudio.Modeling.ElementLink TryCreateDerivedInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			#region Parameter validation
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new System.ArgumentNullException(@"serializationContext");
			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new System.ArgumentNullException(@"reader");
			System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null) throw new System.ArgumentNullException(@"partition");
			#endregion // Parameter validation

			return InternalTryCreateInstance(serializationContext, reader, partition, true) as Microsoft.VisualStudio.Modeling.ElementLink;
		}

		/// <summary>
		/// Implements the creation of the ModelElement instance on deserialization. Shared by
		/// TryCreateInstance and TryCreateDerivedInstance.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability",
			"CA1502:AvoidExcessiveComplexity", Justification = "Generated code.")]
		private Microsoft.VisualStudio.Modeling.ModelElement InternalTryCreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition, bool derivedTypesOnly)
		{
			Microsoft.VisualStudio.Modeling.ModelElement retVal = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string xmlTagName = reader.LocalName;
				// With derivedTypesOnly set, a tag equal to Transition's own name is not created
				// here and is only looked up among derived classes.
				if (!derivedTypesOnly && string.Compare(xmlTagName, this.XmlTagName, System.StringComparison.CurrentCulture) == 0)
				{
					retVal = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Lazily initialize derived classes to improve loading performance for Transition
					if (derivedClasses == null)
					{
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					System.Diagnostics.Debug.Assert(derivedClasses != null);
					Microsoft.VisualStudio.Modeling.DomainClassInfo serializerClassInfo = null;
					// Tags not found among derived classes leave the result null, which callers
					// treat as "not a transition".
					if (derivedClasses.TryGetValue(xmlTagName, out serializerClassInfo) && serializerClassInfo != null)
					{
						// The derived serializer is expected to derive from TransitionSerializer;
						// any other serializer casts to null and trips the assert.
						TransitionSerializer serializerToUse = serializationContext.Directory.GetSerializer(serializerClassInfo.Id) as TransitionSerializer;
						System.Diagnostics.Debug.Assert(serializerToUse != null, "Cannot find serializer for " + serializerClassInfo.Name + "!");
						retVal = serializerToUse.CreateInstance(serializationContext, reader, partition);
					}
				}
			}

			return retVal;
		}

		/// <summary>
		/// Implements the creation of the ModelElement instance on deserialization. This method is only
		/// implemented by ElementLink-inherited types.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability",
			"CA1502:AvoidExcessiveComplexity", Justification = "Generated code.")]
		protected override Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// Create the link with placeholder role players; the actual role players are assigned later
			return new Transition(partition, new Microsoft.VisualStudio.Modeling.RoleAssignment[]
				{
					Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(Transition.SourceScreenDomainRoleId),
					Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(Transition.TargetScreenDomainRoleId)
				});
		}

		/// <summary>
		/// This dictionary contains all derived classes of Transition.
		/// Created only when a derived class is needed.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;
		#endregion // TryCreateInstance

		#region Instance creation methods
		/// <summary>
		/// Construct the static lookup table deserialization that maps an xml node name to
		/// serializer.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			System.Diagnostics.Debug.Assert(derivedClasses == null);
			// Tag lookups use the current culture comparer, matching the culture-sensitive compare
			// in InternalTryCreateInstance.
			derivedClasses = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);

			Microsoft.VisualStudio.Modeling.DomainClassInfo classInfo = domainDataDirectory.GetDomainClass(Transition.DomainClassId);
			System.Diagnostics.Debug.Assert(classInfo != null, "Cannot find DomainClassInfo for ModelRoot!");

			System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> allDescendants = classInfo.AllDescendants;
			if (allDescendants != null)
			{
				foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo descendant in allDescendants)
				{
					System.Type type = descendant.ImplementationClass;
					// Abstract descendants cannot be instantiated, so they get no tag entry.
					if (!type.IsAbstract)
					{
						Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(descendant.Id);
						if (serializer != null)
						{
							string xmlTagNameOfDescendant = serializer.XmlTagName;
							// Serializers without a tag name cannot be recognized from XML and are
							// left out.
							if (!string.IsNullOrEmpty(xmlTagNameOfDescendant))
							{
								// Two descendants with the same tag would be ambiguous. Only debug
								// builds assert; in release, Dictionary.Add throws on the
								// duplicate key.
								System.Diagnostics.Debug.Assert(!derivedClasses.ContainsKey(xmlTagNameOfDescendant));
								derivedClasses.Add(xmlTagNameOfDescendant, descendant);
							}
						}
					}
				}
			}
		}
		#endregion // Instance creation methods

		#region Moniker-related methods
		/// <summary>
		/// Attempts to create a moniker.
		/// </summary>
		/// <param name="serializationContext">The serialization context</param>
		/// <param name="reader">An XmlReader located at one of the potential elements corresponding to this moniker class</param>
		/// <param name="sourceRolePlayer">The source role player</param>
		/// <param name="relDomainClassId">Domain class that should receive the moniker</param>
		/// <param name="partition">The Partition to cache the created moniker</param>
		/// <returns>A Moniker instance or null if this particular element cannot be monikerized.</returns>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability",
			"CA1502:AvoidExcessiveComplexity", Justification = "Generated code.")]
		public override Microsoft.VisualStudio.Modeling.Moniker TryCreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, System.Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			#region Parameter validation
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new System.ArgumentNullException(@"serializationContext");
			System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new System.ArgumentNullException(@"reader");
			System.Diagnostics.Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null) throw new System.ArgumentNullException(@"sourceRolePlayer");
			System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null) throw new System.ArgumentNullException(@"partition");
			#endregion // Parameter validation

			Microsoft.VisualStudio.Modeling.Moniker retVal = null;

			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == System.Xml.XmlNodeType.Element)
			{
				string xmlTagName = reader.LocalName;
				// MonikerTagName is empty, and an element's local name is never empty, so this
				// branch never matches and every tag goes to the derived lookup.
				if (string.Compare(xmlTagName, this.MonikerTagName, System.StringComparison.CurrentCulture) == 0)
				{
					retVal = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Lazily initialize derived classes to improve loading performance for Transition
					if (derivedClassMonikers == null)
					{
						// The moniker table is built separately from the instance table because a
						// derived class may have a moniker tag without an instance tag, and the
						// other way round.
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}

					System.Diagnostics.Debug.Assert(derivedClassMonikers != null);
					Microsoft.VisualStudio.Modeling.DomainClassInfo serializerClassInfo = null;
					if (derivedClassMonikers.TryGetValue(xmlTagName, out serializerClassInfo) && serializerClassInfo != null)
					{
						TransitionSerializer serializerToUse = serializationContext.Directory.GetSerializer(serializerClassInfo.Id) as TransitionSerializer;
						System.Diagnostics.Debug.Assert(serializerToUse != null, "Cannot find serializer for " + serializerClassInfo.Name + "!");
						retVal = serializerToUse.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}

			return retVal;
		}

		/// <summary>
		/// Implements the creation of the Moniker instance on deserialization.
		/// </summary>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability",
			"CA1502:AvoidExcessiveComplexity", Justification = "Generated code.")]
		protected override Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, System.Guid relDomainClassId, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// Should never be called because monikerization is disabled
			throw new System.NotSupportedException();
		}

		/// <summary>
		/// This dictionary contains all derived classes of Transition that can be monikerized.
		/// Created only when a derived class is needed.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;

		/// <summary>
		/// Construct the static lookup table deserialization that maps an xml node name to
		/// serializer that caches the created moniker.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			System.Diagnostics.Debug.Assert(derivedClassMonikers == null);
			derivedClassMonikers = new System.Collections.Generic.Dictionary<string, Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);

			Microsoft.VisualStudio.Modeling.DomainClassInfo classInfo = domainDataDirectory.GetDomainClass(Transition.DomainClassId);
			System.Diagnostics.Debug.Assert(classInfo != null, "Cannot find DomainClassInfo for ModelRoot!");

			System.Collections.ObjectModel.ReadOnlyCollection<Microsoft.VisualStudio.Modeling.DomainClassInfo> allDescendants = classInfo.AllDescendants;
			if (allDescendants != null)
			{
				foreach (Microsoft.VisualStudio.Modeling.DomainClassInfo descendant in allDescendants)
				{
					Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(descendant.Id);
					if (serializer != null)
					{
						string monikerTagNameOfDescendant = serializer.MonikerTagName;
						// Descendants with an empty moniker tag, including Transition itself,
						// cannot be referenced by moniker and are omitted.
						if (!string.IsNullOrEmpty(monikerTagNameOfDescendant))
						{
							System.Diagnostics.Debug.Assert(!derivedClassMonikers.ContainsKey(monikerTagNameOfDescendant));
							derivedClassMonikers.Add(monikerTagNameOfDescendant, descendant);
						}
					}
				}
			}
		}

		/// <summary>
		/// Should never be called; monikerization is disabled.
		/// </summary>
		public override void WriteMoniker(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
		{
			// Transitions have no moniker, so any attempt to write one as a reference is reported
			// instead of emitting XML.
			GameDefinitionDSLSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "Transition");
		}
		#endregion // Moniker-related methods
		#endregion // Deserialization

		#region Serialization
		/// <summary>
		/// Serialize an element of Transition
		/// </summary>
		/// <param name="serializationContext">Serialization Context</param>
		/// <param name="element">The Transition instance to be serialized</param>
		/// <param name="writer">An XmlWriter</param>
		/// <param name="rootElementSettings">Summary information for this root element</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability",
			"CA1502:AvoidExcessiveComplexity", Justification = "Generated code.")]
		public override void Write(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer, Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			#region Parameter validation
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new System.ArgumentNullException(@"serializationContext");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new System.ArgumentNullException(@"element");
			System.Diagnostics.Debug.Assert(writer != null);
			if (writer == null) throw new System.ArgumentNullException(@"writer");
			#endregion // Parameter validation

			// Step 1: Start element (make check to allow multiple roots in some cases)
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(this.XmlTagName);

			// Step 2: Write version number if this is serializing root element
			if (rootElementSettings != null && rootElementSettings.Version != null)
				writer.WriteAttributeString(@"dslVersion", rootElementSettings.Version.ToString(4));

			// Step 3: Write properties as attributes
			WritePropertiesAsAttributes(serializationContext, element, writer);

			// Step 4: Write target role player: TargetScreen
			Transition instance = element as Transition;
			System.Diagnostics.Debug.Assert(instance != null, "Expecting an instance of Transition!");
			Microsoft.VisualStudio.Modeling.ModelElement targetScreen = instance.TargetScreen;
			Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(targetScreen.GetDomainClass().Id);
			System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + targetScreen.GetDomainClass().Name + "!");
			// The target is written as the first child because Read expects the screen reference
			// before any other child. The source screen is passed so the reference can be
			// shortened relative to it.
			serializer.WriteMoniker(serializationContext, targetScreen, writer, instance.SourceScreen, this);

			// Child elements are skipped after a failure, but the end tag is still written so the
			// XML stays well formed.
			if (!serializationContext.Result.Failed)
			{
				// Step 5: Write child elements.
				WriteElements(serializationContext, element, writer);
			}

			// Step 6: End element
			writer.WriteEndElement();
		}

		#endregion // Serialization

		#region Attribute serialization methods
		/// <summary>
		/// Write attribute serialized properties. Current writer position should be at the
		/// start tag of the current element. If there are any attribute-serialized properties
		/// then new attributes must be added on the current element, exactly when this method
		/// returns. If there are no properties to be attribute serialized then are no
		/// restrictions on the writer state (i.e HasAttributes expected to be false).
		/// </summary>
		/// <param name="serializationContext">Serialization Context</param>
		/// <param name="element">The Transition instance to be serialized</param>
		/// <param name="writer">XmlWriter</param>
		[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Maintainability",
			"CA1502:AvoidExcessiveComplexity", Justification = "Generated code.")]
		protected virtual void WritePropertiesAsAttributes(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer)
		{
			Transition instance = element as Transition;
			System.Diagnostics.Debug.Assert(instance != null, "Expecting an instance of Transition");

			// TriggerTypeString
			if (!serializationContext.Result.Failed)
			{
				string propValue = instance.TriggerTypeString;
				if (!serializationContext.Result.Failed)
				{
					// A null or empty value writes no attribute. On reading, a missing attribute
					// leaves the default, so an empty string does not survive a round trip if the
					// default differs.
					if (!string.IsNullOrEmpty(propValue))
						writer.WriteAttributeString("triggerTypeString", propValue);
				}
			}
		}

		#endregion // Attribute serialization methods

		#region Element serialization methods
		/// <summary>
		/// Write child elements. Current writer position should be at the start tag of the
		/// current element. On the exit, the writer position should be same as it was on
		/// entry.
		/// </summary>
		/// <param name="serializationContext">Serialization Context</param>
		/// <param name="element">The Transition instance to be serialized</param>
		/// <param name="writer">An XmlWriter</param>
		protected virtual void WriteElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer)
		{
			Transition instance = element as Transition;
			System.Diagnostics.Debug.Assert(instance != null, "Expecting an instance of Transition!");
			if (!serializationContext.Result.Failed) WriteChildElements(serializationContext, instance, writer);
		}

		/// <summary>
		/// Serialize the TransitionHasTransitionTrigger instance owned by element
		/// </summary>
		/// <remarks>Uses short format to serialize owned elements</remarks>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">Owner element</param>
		/// <param name="writer">XmlWriter</param>
		private static void WriteChildElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Transition element, System.Xml.XmlWriter writer)
		{
			TransitionHasTransitionTrigger link = TransitionHasTransitionTrigger.GetLinkToTransitionTrigger(element);
			// The trigger is optional; with no link nothing is written, not even an empty
			// transitionTrigger wrapper.
			if (!serializationContext.Result.Failed && link != null)
			{
				writer.WriteStartElement("transitionTrigger");

				System.Type linkType = typeof(TransitionHasTransitionTrigger);
				// Element is not of the same type as the short format to be rendered, so render the element
				// using the right serializer instead
				if (link.GetType() != linkType)
				{
					Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer linkSerializer = serializationContext.Directory.GetSerializer(link.GetDomainClass().Id);
					System.Diagnostics.Debug.Assert(linkSerializer != null, "Cannot find serializer for " + link.GetDomainClass().Name + "!");
					linkSerializer.Write(serializationContext, link, writer);
				}
				else
				{
					Microsoft.VisualStudio.Modeling.ModelElement transitionTrigger = link.TransitionTrigger;
					Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer transitionTriggerSerializer = serializationContext.Directory.GetSerializer(transitionTrigger.GetDomainClass().Id);
					System.Diagnostics.Debug.Assert(transitionTriggerSerializer != null, "Cannot find serializer for " + transitionTrigger.GetDomainClass().Name + "!");
					transitionTriggerSerializer.Write(serializationContext, transitionTrigger, writer);
				}

				writer.WriteEndElement();
			}
		}
		#endregion // Element serialization methods

		#region Serialization methods that cannot be monikerized
		/// <summary>
		/// Should never be called; monikerization is disabled.
		/// </summary>
		public override string CalculateQualifiedName(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			#region Parameter validation
			System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null) throw new System.ArgumentNullException(@"directory");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new System.ArgumentNullException(@"element");
			#endregion // Parameter validation

			Transition instance = element as Transition;
			System.Diagnostics.Debug.Assert(instance != null, "Expecting an instance of Transition!");

			// The qualified name of a transition is its source screen's name. A transition without
			// a source yields an empty string.
			Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer = instance.SourceScreen;
			if (sourceRolePlayer != null)
			{
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer sourceSerializer = directory.GetSerializer(sourceRolePlayer.GetDomainClass().Id);
				System.Diagnostics.Debug.Assert(sourceSerializer != null, "Cannot find serializer for " + sourceRolePlayer.GetDomainClass().Name + "!");
				return sourceSerializer.CalculateQualifiedName(directory, sourceRolePlayer);
			}

			return string.Empty;
		}

		/// <summary>
		/// Should never be called; monikerization is disabled.
		/// </summary>
		public override string GetMonikerQualifier(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			#region Parameter validation
			System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null) throw new System.ArgumentNullException(@"directory");
			System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new System.ArgumentNullException(@"element");
			#endregion // Parameter validation

			Transition instance = element as Transition;
			System.Diagnostics.Debug.Assert(instance != null, "Expecting an instance of Transition!");

			// The qualifier is taken from the source screen, so every transition from one screen
			// shares that screen's qualifier.
			Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer = instance.SourceScreen;
			if (sourceRolePlayer != null)
			{
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer sourceSerializer = directory.GetSerializer(sourceRolePlayer.GetDomainClass().Id);
				System.Diagnostics.Debug.Assert(sourceSerializer != null, "Cannot find serializer for " + sourceRolePlayer.GetDomainClass().Name + "!");
				return sourceSerializer.GetMonikerQualifier(directory, sourceRolePlayer);
			}

			return string.Empty;
		}

		/// <summary>
		/// Should never be called; monikerization is disabled.
		/// </summary>
		public override Microsoft.VisualStudio.Modeling.Moniker MonikerizeReference(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement sourceElement, System.Guid domainClassId, string monikerString, Microsoft.VisualStudio.Modeling.Store store)
		{
			#region Parameter validation
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new System.ArgumentNullException(@"serializationContext");
			System.Diagnostics.Debug.Assert(sourceElement != null);
			if (sourceElement == null) throw new System.ArgumentNullException(@"sourceElement");
			System.Diagnostics.Debug.Assert(sourceElement is Screen, "Expecting an instance of Screen!");
			System.Diagnostics.Debug.Assert(!string.IsNullOrEmpty(monikerString));
			if (string.IsNullOrEmpty(monikerString)) throw new System.ArgumentNullException(@"monikerString");
			System.Diagnostics.Debug.Assert(store != null);
			if (store == null) throw new System.ArgumentNullException(@"store");
			#endregion // Parameter validation

			Microsoft.VisualStudio.Modeling.MonikerKey monikerKey = null;
			// A fully qualified reference is used as is. Otherwise the source's qualifier is
			// prefixed: qualifier "A" and reference "B" give "A/B".
			if (Microsoft.VisualStudio.Modeling.SimpleMonikerResolver.IsFullyQualified(monikerString))
			{
				monikerKey = new Microsoft.VisualStudio.Modeling.MonikerKey(monikerString, Transition.DomainClassId, domainClassId, store);
			}
			else
			{
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
				System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for " + sourceElement.GetDomainClass().Name + "!");
				string qualifier = serializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);
				monikerKey = new Microsoft.VisualStudio.Modeling.MonikerKey(string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}/{1}", qualifier, monikerString), Transition.DomainClassId, domainClassId, store);
			}

			return new Microsoft.VisualStudio.Modeling.Moniker(monikerKey, store);
		}
		/// <summary>
		/// Obtain a serialization string corresponding to a reference between two elements
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="sourceElement">Source element</param>
		/// <param name="targetElement">Target element</param>
		/// <returns>A string that has a recognizable format for further parsing. In
		/// particular, the string does not contain any semi-colons, as the
		/// CustomCrossReferenceAttribute attribute replaces all semi-colons with an escaped
		/// sequence.</returns>
		public override string SerializeReference(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement sourceElement, Microsoft.VisualStudio.Modeling.ModelElement targetElement)
		{
			#region Parameter validation
			System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new System.ArgumentNullException(@"serializationContext");
			System.Diagnostics.Debug.Assert(sourceElement != null);
			if (sourceElement == null) throw new System.ArgumentNullException(@"sourceElement");
			System.Diagnostics.Debug.Assert(sourceElement is Screen, "Expecting an instance of Screen!");
			System.Diagnostics.Debug.Assert(targetElement != null);
			if (targetElement == null) throw new System.ArgumentNullException(@"targetElement");
			System.Diagnostics.Debug.Assert(targetElement is Screen, "Expecting an instance of Screen!");
			#endregion // Parameter validation

			Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(targetElement.GetDomainClass().Id);
			System.Diagnostics.Debug.Assert(targetSerializer != null, "Cannot find serializer for " + targetElement.GetDomainClass().Name + "!");
			// The full name is computed first and is the result unless it can be shortened below.
			string referenceString = targetSerializer.CalculateQualifiedName(serializationContext.Directory, targetElement);

			// Get the qualifier from source and target serializer and if they match, then we don't
			// need to be fully qualified
			string qualifier = targetSerializer.GetMonikerQualifier(serializationContext.Directory, targetElement);
			// With no qualifier on the target there is nothing to strip, and the full name is
			// kept.
			if (!string.IsNullOrEmpty(qualifier))
			{
				Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer sourceSerializer = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
				System.Diagnostics.Debug.Assert(sourceSerializer != null, "Cannot find serializer for " + sourceElement.GetDomainClass().Name + "!");
				string sourceQualifier = sourceSerializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);
				// The prefix is stripped only when source and target share the same qualifier, so
				// MonikerizeReference can restore it from the source.
				if (string.Compare(qualifier, sourceQualifier, System.StringComparison.CurrentCulture) == 0)
				{
					// Strip the qualifier part
					System.Diagnostics.Debug.Assert(referenceString.StartsWith(qualifier + @"/", System.StringComparison.CurrentCulture));
					// Removes the qualifier plus its slash: "A/B" with qualifier "A" (length 1)
					// gives Substring(2) = "B".
					string shortReferenceString = referenceString.Substring(qualifier.Length + 1);
					// A shortened string that would itself look fully qualified is rejected, so
					// that reading it back does not skip adding the qualifier.
					if (!Microsoft.VisualStudio.Modeling.SimpleMonikerResolver.IsFullyQualified(shortReferenceString)) referenceString = shortReferenceString;
				}
			}

			return referenceString;
		}

		/// <summary>
		/// Transition does not serialize its Id.
		/// </summary>
		public override bool SerializesId
		{
			// No Id attribute is written, so a transition cannot be the target of an Id-based
			// reference.
			get { return false; }
		}

		/// <summary>
		/// Transition is serialized in full form.
		/// </summary>
		public override bool UsesFullForm
		{
			// Full form means each transition is written as its own element that carries the
			// target reference, rather than being implied by position.
			get { return true; }
		}

		#endregion // Serialization methods that cannot be monikerized
	}
}
