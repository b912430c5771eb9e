/*
 * Reads and writes Feature model elements as XML for a Visual Studio modeling store, and turns
 * references to features into monikers. Reading starts in Read: attributes are copied into
 * properties first, then child elements are walked. A "constrainedFeatures" child yields
 * Constrains links, either in full form or rebuilt from a bare feature moniker. Writing mirrors
 * this: attributes, then optional extensions, then the "constrainedFeatures" children. Tag names
 * of derived classes are gathered into two lazy caches that Reset clears. Every step records
 * errors in serializationContext.Result and checks Result.Failed before doing more, so one failure
 * stops the rest of the read or write.
 */
namespace JALMERA.FeatureModelDSL
{
	#region FeatureSerializer

	/// <summary>
	/// DomainClassXmlSerializer FeatureSerializer for DomainClass Feature.
	/// </summary>
	public class FeatureSerializer : global::JALMERA.FeatureModelDSL.FeatureModelElementSerializer
	{
		/// <summary>
		/// Maps the XML tag name of each non-abstract descendant of Feature to its class info. Only
		/// descendants with a serializer and a non-empty tag are included.
		/// ConstructDerivedClassesLookupTable builds it the first time TryCreateInstance meets a
		/// tag other than "feature". It is null until then and again after Reset.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;
		/// <summary>
		/// Maps the moniker tag name of each descendant of Feature to its class info, abstract
		/// classes included. ConstructDerivedClassMonikersLookupTable builds it the first time
		/// TryCreateMonikerInstance meets a tag other than "featureMoniker". It is null until then
		/// and again after Reset.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;

		#region Constructor and Reset

		/// <summary>
		/// DomainClassXmlSerializer FeatureSerializer for DomainClass Feature.
		/// </summary>
		public FeatureSerializer()
			: base()
		{
		}

		/// <summary>Reset.</summary>
		public override void Reset()
		{
			// The base state is cleared first, then both caches.
			base.Reset();
			// Nulling the caches makes the next lookup rebuild them from the directory of whatever
			// serialization context is then passed in.
			this.derivedClasses = null;
			this.derivedClassMonikers = null;
		}
		#endregion

		#region XmlTagName

		/// <summary>XmlTagName for Feature.</summary>
		public override string XmlTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Write opens every element with this name. TryCreateInstance compares
				// reader.LocalName with it using a case-sensitive current-culture comparison.
				return "feature";
			}
		}
		#endregion

		#region MonikerTagName and MonikerAttributeName

		/// <summary>MonikerTagName for Feature.</summary>
		public override string MonikerTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// WriteMoniker writes monikers under this element name, and
				// TryCreateMonikerInstance recognizes them by it. It must differ from XmlTagName,
				// because ReadConstrainsInstances tells a full link element from a bare moniker
				// only by tag.
				return "featureMoniker";
			}
		}

		/// <summary>MonikerAttributeName for Feature.</summary>
		public override string MonikerAttributeName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The moniker value goes in an attribute named "name", the same name
				// WritePropertiesAsAttributes uses for the Name property. A moniker element
				// therefore looks like a feature element with only its name attribute set.
				return "name";
			}
		}
		#endregion

		#region Read and ReadElements

		/// <summary>Deserializes from XML a domain class instance of type Feature.</summary>
		/// <param name="serializationContext">SerializationContext.</param>
		/// <param name="element">Model element being deserialized.</param>
		/// <param name="reader">XmlReader.</param>
		public override void Read(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			// Each argument is checked twice. Debug.Assert stops in debug builds, and the explicit
			// throw makes release builds fail with ArgumentNullException as well.
			if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new global::System.ArgumentNullException("element");
			global::System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new global::System.ArgumentNullException("reader");

			// Attributes must be read while the reader still sits on the start tag. Once
			// SkipToFirstChild moves to the children, the start tag's attributes are no longer
			// available.
			ReadPropertiesFromAttributes(serializationContext, element, reader);

			// If reading the attributes failed, the children are not read. The final Skip still
			// runs, so the whole element is consumed either way.
			if (!serializationContext.Result.Failed)
			{
				// An empty element such as <feature name="A"/> has no children, so control goes
				// straight to the final Skip.
				if (!reader.IsEmptyElement)
				{
					// Moves the reader off the start tag to the first child node, so the loop
					// below can test NodeType against Element.
					global::Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);

					#region Custom deserialization code

					// Extension content is read before the regular children. If it sets
					// Result.Failed, the loop below does not run.
					global::JALMERA.FeatureModelDSL.FeatureModelDSLSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);

					#endregion

					// ReadElements consumes only the children it recognizes. If the reader still
					// sits on an element afterwards, that element is unknown: it is reported and
					// skipped, and the loop tries again. For
					// <feature><foo/><constrainedFeatures>…</constrainedFeatures></feature>, the
					// first pass leaves foo in place, so it is reported and skipped. The second
					// pass reads constrainedFeatures, and the loop ends at the closing feature
					// tag.
					while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == global::System.Xml.XmlNodeType.Element)) // pick up both start and empty elements
					{
						// Reads any recognized children at the current position and stops at the
						// first node it does not handle.
						ReadElements(serializationContext, element, reader);

						if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == global::System.Xml.XmlNodeType.Element))
						{
							// The message goes into the context result, and reading continues with
							// the next sibling instead of stopping.
							global::JALMERA.FeatureModelDSL.FeatureModelDSLSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
						}
					}
				}
			}

			// move past end element
			global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
		}

		/// <summary>ReadPropertiesFromAttributes.</summary>
		/// <param name="serializationContext">SerializationContext.</param>
		/// <param name="element">Model element being deserialized.</param>
		/// <param name="reader">XmlReader.</param>
		protected override void ReadPropertiesFromAttributes(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
			// The attributes of the FeatureModelElement base are read first. A failure there skips
			// every attribute below.
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);

			// Callers must pass a Feature. The as-cast is checked only by the debug assertion.
			global::JALMERA.FeatureModelDSL.Feature targetElement = element as global::JALMERA.FeatureModelDSL.Feature;
			global::System.Diagnostics.Debug.Assert(targetElement != null, "Expecting an instance of Feature");

			if (!serializationContext.Result.Failed)
			{
				// A null return means the attribute is absent, and Name keeps whatever value the
				// new element already has. If the text cannot be converted, IgnoredPropertyValue
				// reports it and the property is left unchanged, so reading goes on.
				string attributeValue = global::JALMERA.FeatureModelDSL.FeatureModelDSLSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "name");
				if (attributeValue != null)
				{
					string propertyValue;
					if (global::Microsoft.VisualStudio.Modeling.SerializationUtilities.TryGetValue<string>(serializationContext, attributeValue, out propertyValue))
					{
						targetElement.Name = propertyValue;
					}
					else
					{
						global::JALMERA.FeatureModelDSL.FeatureModelDSLSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "name", typeof(string), attributeValue);
					}
				}
			}

			if (!serializationContext.Result.Failed)
			{
				// The attribute name is spelled "occurence", exactly as
				// WritePropertiesAsAttributes writes it. TryGetValue converts the text into the
				// Occurence type. Text it cannot convert is reported and ignored.
				string attributeValue = global::JALMERA.FeatureModelDSL.FeatureModelDSLSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "occurence");
				if (attributeValue != null)
				{
					global::JALMERA.FeatureModelDSL.Occurence propertyValue;
					if (global::Microsoft.VisualStudio.Modeling.SerializationUtilities.TryGetValue<global::JALMERA.FeatureModelDSL.Occurence>(serializationContext, attributeValue, out propertyValue))
					{
						targetElement.Occurence = propertyValue;
					}
					else
					{
						global::JALMERA.FeatureModelDSL.FeatureModelDSLSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "occurence", typeof(global::JALMERA.FeatureModelDSL.Occurence), attributeValue);
					}
				}
			}

			if (!serializationContext.Result.Failed)
			{
				// WritePropertiesAsAttributes omits description when it is null or empty. An
				// absent attribute is therefore the normal way an empty description comes back,
				// and it leaves the property at its current value.
				string attributeValue = global::JALMERA.FeatureModelDSL.FeatureModelDSLSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "description");
				if (attributeValue != null)
				{
					string propertyValue;
					if (global::Microsoft.VisualStudio.Modeling.SerializationUtilities.TryGetValue<string>(serializationContext, attributeValue, out propertyValue))
					{
						targetElement.Description = propertyValue;
					}
					else
					{
						global::JALMERA.FeatureModelDSL.FeatureModelDSLSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "description", typeof(string), attributeValue);
					}
				}
			}
			
			if (!serializationContext.Result.Failed)
			{
				// The text is converted to bool by the same utility family that GetString<bool>
				// uses on the write side. Unconvertible text is reported and the property keeps
				// its value.
				string attributeValue = global::JALMERA.FeatureModelDSL.FeatureModelDSLSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "isReference");
				if (attributeValue != null)
				{
					bool propertyValue;
					if (global::Microsoft.VisualStudio.Modeling.SerializationUtilities.TryGetValue<bool>(serializationContext, attributeValue, out propertyValue))
					{
						targetElement.IsReference = propertyValue;
					}
					else
					{
						global::JALMERA.FeatureModelDSL.FeatureModelDSLSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "isReference", typeof(bool), attributeValue);
					}
				}
			}

			if (!serializationContext.Result.Failed)
			{
				// Like description, this attribute is omitted on write when the value is empty, so
				// its absence is expected and leaves the property untouched.
				string attributeValue = global::JALMERA.FeatureModelDSL.FeatureModelDSLSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "definitionFeatureModelFile");
				if (attributeValue != null)
				{
					string propertyValue;
					if (global::Microsoft.VisualStudio.Modeling.SerializationUtilities.TryGetValue<string>(serializationContext, attributeValue, out propertyValue))
					{
						targetElement.DefinitionFeatureModelFile = propertyValue;
					}
					else
					{
						global::JALMERA.FeatureModelDSL.FeatureModelDSLSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "definitionFeatureModelFile", typeof(string), attributeValue);
					}
				}
			}
		}

		/// <summary>ReadElements.</summary>
		/// <param name="serializationContext">SerializationContext.</param>
		/// <param name="element">Model element being deserialized.</param>
		/// <param name="reader">XmlReader.</param>
		protected override void ReadElements(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
			// The base reads its own children first and may advance the reader. That is why the
			// node type is checked again before this class's children are read.
			base.ReadElements(serializationContext, element, reader); // readonly elements

			global::JALMERA.FeatureModelDSL.Feature targetElement = element as global::JALMERA.FeatureModelDSL.Feature;
			global::System.Diagnostics.Debug.Assert(targetElement != null, "Expecting an instance of Feature!");
			// ReadChildElements is called only while the reader sits on an element. At an end tag
			// or at EOF there is nothing left for it to read.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element) ReadChildElements(serializationContext, targetElement, reader);
		}

		/// <summary>
		/// Handles only the "constrainedFeatures" child, matched case-sensitively. Any other
		/// element is left where it is, so Read's loop reports it as unexpected and skips it.
		/// </summary>
		private static void ReadChildElements(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::JALMERA.FeatureModelDSL.Feature element, global::System.Xml.XmlReader reader)
		{
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				// Only this wrapper name is consumed here. Every link or moniker inside it is read
				// by ReadConstrainsInstances.
				if (string.Compare(reader.LocalName, "constrainedFeatures", global::System.StringComparison.CurrentCulture) == 0)
				{
					// An empty <constrainedFeatures/> means the feature constrains nothing. Skip
					// consumes the wrapper and no links are created.
					if (reader.IsEmptyElement)
					{
						global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
					}
					else
					{
						// The reader steps into the wrapper's children, each one is read, and the
						// final Skip consumes the wrapper's closing tag.
						global::Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
						ReadConstrainsInstances(serializationContext, element, reader);
						global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
					}
				}
			}
		}
		/// <summary>
		/// Each child element is either a full Constrains link element or a bare feature moniker.
		/// The loop runs until the first node that is not an element, normally the wrapper's end
		/// tag. Either way, every link it creates has this feature as its source role player.
		/// </summary>
		private static void ReadConstrainsInstances(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::JALMERA.FeatureModelDSL.Feature element, global::System.Xml.XmlReader reader)
		{
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				// The Constrains serializer is fetched from the context directory on each pass
				// through the loop.
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(global::JALMERA.FeatureModelDSL.Constrains.DomainClassId);
				global::System.Diagnostics.Debug.Assert(serializer != null, "Cannot find serializer for Constrains!");
				// TryCreateInstance returns null when the tag belongs to neither Constrains nor a
				// derived link class. That null is what sends control to the moniker fallback
				// below.
				global::JALMERA.FeatureModelDSL.Constrains newElement = serializer.TryCreateInstance(serializationContext, reader, element.Partition) as global::JALMERA.FeatureModelDSL.Constrains;
				if (newElement != null)
				{
					// The new link gets this feature as its source before its contents are read.
					global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(newElement, global::JALMERA.FeatureModelDSL.Constrains.SourceFeatureDomainRoleId, element);
					// The serializer for the link's exact class is used, so a derived link type
					// reads its own attributes and children.
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer specializedSerializer = serializationContext.Directory.GetSerializer(newElement.GetDomainClass().Id);
					global::System.Diagnostics.Debug.Assert(specializedSerializer != null, "Cannot find serializer for " + newElement.GetDomainClass().Name + "!");
					// This Read consumes the link element, leaving the reader on the next sibling
					// for the loop test.
					specializedSerializer.Read(serializationContext, newElement, reader);
				}
				else
				{
					// This is the fallback: the child is tried as a Feature moniker naming the
					// target of a Constrains link.
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(global::JALMERA.FeatureModelDSL.Feature.DomainClassId);
					global::System.Diagnostics.Debug.Assert(targetSerializer != null, "Cannot find serializer for Feature!");
					// The moniker is built for the Constrains relationship, with this feature as
					// the source. It returns null when the tag is not a feature moniker tag or
					// when the name attribute is missing.
					global::Microsoft.VisualStudio.Modeling.Moniker targetMoniker = targetSerializer.TryCreateMonikerInstance(serializationContext, reader, element, global::JALMERA.FeatureModelDSL.Constrains.DomainClassId, element.Partition);
					if (targetMoniker != null)
					{
						// Note: Feature is not serialized in full form, just as a moniker.
						global::JALMERA.FeatureModelDSL.FeatureModelDSLSerializationBehaviorSerializationMessages.ExpectingFullFormRelationship(serializationContext, reader, typeof(global::JALMERA.FeatureModelDSL.Constrains));

						// Lets create a Constrains instance
						new global::JALMERA.FeatureModelDSL.Constrains(element.Partition, new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::JALMERA.FeatureModelDSL.Constrains.SourceFeatureDomainRoleId, element), new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::JALMERA.FeatureModelDSL.Constrains.TargetFeatureDomainRoleId, targetMoniker));

						// A link was created from the moniker. Skip consumes the moniker element
						// so the loop moves on to the next child.
						global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
					}
					else
					{
						// The child is neither a link nor a moniker. It is skipped without adding
						// any message at this point.
						global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
					}
				}
			}
		}

		#endregion

		#region TryCreateInstance and CreateInstance

		/// <summary>TryCreateInstance.</summary>
		/// <param name="serializationContext">SerializationContext.</param>
		/// <param name="reader">XmlReader.</param>
		/// <param name="partition">Partition that is being updated.</param>
		/// <returns>ModelElement.</returns>
		public override global::Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// The arguments are checked the same way as in Read: an assertion in debug builds and
			// an ArgumentNullException in all builds.
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new global::System.ArgumentNullException("reader");
			global::System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null) throw new global::System.ArgumentNullException("partition");

			// Stays null unless a tag matches. A null result tells callers such as
			// ReadConstrainsInstances that this element is not a Feature.
			global::Microsoft.VisualStudio.Modeling.ModelElement newElement = null;

			// Returns null when the context has already failed, at EOF, or when the reader is not
			// on an element. The reader is never moved here.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// An exact "feature" tag creates a plain Feature. Any other tag is looked up among
				// the derived classes.
				if (0 == string.Compare(localName, this.XmlTagName, global::System.StringComparison.CurrentCulture))
				{
					newElement = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The table is built only once, on the first tag that is not "feature". Later
					// misses reuse it until Reset clears it.
					if (this.derivedClasses == null) ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					global::System.Diagnostics.Debug.Assert(this.derivedClasses != null);
					global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClassInfo = null;
					// An unknown tag, or one mapped to a null entry, returns null.
					if (this.derivedClasses.TryGetValue(localName, out derivedClassInfo) && null != derivedClassInfo)
					{
						// The derived serializer is expected to derive from FeatureSerializer, so
						// its CreateInstance makes the derived element. The as-cast is checked
						// only by the assertion.
						global::JALMERA.FeatureModelDSL.FeatureSerializer derivedDomainSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as global::JALMERA.FeatureModelDSL.FeatureSerializer;
						global::System.Diagnostics.Debug.Assert(derivedDomainSerializer != null, "Cannot find serializer for " + derivedClassInfo.Name + "!");
						newElement = derivedDomainSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}

			return newElement;
		}

		/// <summary>CreateInstance.</summary>
		/// <param name="serializationContext">SerializationContext.</param>
		/// <param name="reader">XmlReader.</param>
		/// <param name="partition">Partition that is being updated.</param>
		/// <returns>ModelElement.</returns>
		protected override global::Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// Creates the empty element in the given partition. Its properties and links are
			// filled in later, when Read is called on it.
			return new global::JALMERA.FeatureModelDSL.Feature(partition);
		}

		/// <summary>ConstructDerivedClassesLookupTable.</summary>
		private void ConstructDerivedClassesLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			// It must run only while the table is null, which TryCreateInstance ensures by
			// checking the field first.
			System.Diagnostics.Debug.Assert(derivedClasses == null);
			
			// IMPORTANT: This dictionary should be case-sensitive since we are also enumerating relationships here!
			derivedClasses = new System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);

			// The descendants are listed starting from Feature's class info, taken from the
			// partition's domain data directory.
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(global::JALMERA.FeatureModelDSL.Feature.DomainClassId);
			global::System.Diagnostics.Debug.Assert(domainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");

			// AllDescendants yields subclasses at every depth below Feature, not only direct ones.
			System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassInfos = domainClassInfo.AllDescendants;
			if (null != derivedClassInfos)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClassInfo in derivedClassInfos)
				{
					global::System.Type derivedClassType = derivedClassInfo.ImplementationClass;
					// Abstract classes are left out because no element can be created for them. A
					// tag of an abstract class is then treated as unknown.
					if (!derivedClassType.IsAbstract)
					{
						// A descendant with no registered serializer, or with an empty tag name,
						// is left out of the table.
						global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer specializedSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
						if (specializedSerializer != null)
						{
							string localName = specializedSerializer.XmlTagName;
							if (!string.IsNullOrEmpty(localName))
							{
								// A duplicate tag fails the assertion in debug builds. In any
								// build, Dictionary.Add then throws ArgumentException for the
								// repeated key.
								System.Diagnostics.Debug.Assert(!derivedClasses.ContainsKey(localName));
								derivedClasses.Add(localName, derivedClassInfo);
							}
						}
					}
				}
			}
		}

		#endregion

		#region TryCreateMonikerInstance and CreateMonikerInstance

		/// <summary>TryCreateMonikerInstance.</summary>
		/// <param name="serializationContext">SerializationContext.</param>
		/// <param name="reader">XmlReader.</param>
		/// <param name="sourceRolePlayer">ModelElement taking part in the relationship.</param>
		/// <param name="relDomainClassId">Relationship guid.</param>
		/// <param name="partition">Partition that is being updated.</param>
		public override global::Microsoft.VisualStudio.Modeling.Moniker TryCreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// The arguments are checked in the same way as in TryCreateInstance, with
			// sourceRolePlayer also required.
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null) throw new global::System.ArgumentNullException("reader");
			global::System.Diagnostics.Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null) throw new global::System.ArgumentNullException("sourceRolePlayer");
			global::System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null) throw new global::System.ArgumentNullException("partition");

			global::Microsoft.VisualStudio.Modeling.Moniker moniker = null;

			// Like TryCreateInstance, it returns null without moving the reader unless it sits on
			// an element and the context has not failed.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element) // pick up both start and empty elements
			{
				string elementLocalName = reader.LocalName;
				// An exact "featureMoniker" tag is handled here. Any other tag is looked up among
				// the moniker tags of derived classes.
				if (0 == string.Compare(elementLocalName, this.MonikerTagName, global::System.StringComparison.CurrentCulture))
				{
					moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// This table is built once, on the first unknown moniker tag. Unlike
					// derivedClasses, it keeps abstract classes, since a moniker only names an
					// element and never creates one.
					if (this.derivedClassMonikers == null) ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					System.Diagnostics.Debug.Assert(this.derivedClassMonikers != null);
					global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClassInfo = null;
					// An unrecognized moniker tag returns null, so ReadConstrainsInstances skips
					// the element.
					if (this.derivedClassMonikers.TryGetValue(elementLocalName, out derivedClassInfo) && null != derivedClassInfo)
					{
						// The derived serializer builds the moniker, so it can supply its own
						// moniker attribute name.
						global::JALMERA.FeatureModelDSL.FeatureSerializer derivedDomainSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as global::JALMERA.FeatureModelDSL.FeatureSerializer;
						global::System.Diagnostics.Debug.Assert(derivedDomainSerializer != null, "Cannot find serializer for " + derivedClassInfo.Name + "!");
						moniker = derivedDomainSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}

			return moniker;
		}

		/// <summary>CreateMonikerInstance.</summary>
		/// <param name="serializationContext">SerializationContext.</param>
		/// <param name="reader">XmlReader.</param>
		/// <param name="sourceRolePlayer">ModelElement taking part in the relationship.</param>
		/// <param name="relDomainClassId">Relationship guid.</param>
		/// <param name="partition">Partition that is being updated.</param>
		protected override global::Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::System.Guid relDomainClassId, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// Reads the "name" attribute through the shared helper, passing the source role player
			// as the element in context.
			string monikerValue = global::JALMERA.FeatureModelDSL.FeatureModelDSLSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, this.MonikerAttributeName);
			// A missing or empty value is reported through MissingMoniker and null is returned.
			// ReadConstrainsInstances then skips the element without creating a link.
			if (string.IsNullOrEmpty(monikerValue))
			{
				global::JALMERA.FeatureModelDSL.FeatureModelDSLSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}

			// The relationship's serializer turns the raw text into a moniker for the Feature
			// class.
			global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer;
			global::System.Diagnostics.Debug.Assert(relSerializer != null, "Cannot find serializer for DomainRelationship with Id " + relDomainClassId + "!");

			// MonikerizeReference receives the text and the store. The text is the qualified form
			// produced by CalculateQualifiedName on write, such as "/Engine".
			global::Microsoft.VisualStudio.Modeling.Moniker moniker = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, global::JALMERA.FeatureModelDSL.Feature.DomainClassId, monikerValue, partition.Store);
			// The moniker records where in the file the reference appeared. Line and column are
			// added only when the reader implements IXmlLineInfo.
			moniker.Location = serializationContext.Location;
			global::System.Xml.IXmlLineInfo lineInfo = reader as System.Xml.IXmlLineInfo;
			if (null != lineInfo)
			{
				moniker.Line = lineInfo.LineNumber;
				moniker.Column = lineInfo.LinePosition;
			}

			return moniker;
		}
		/// <summary>ConstructDerivedClassMonikersLookupTable.</summary>
		private void ConstructDerivedClassMonikersLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			// It must run only while the table is null. TryCreateMonikerInstance checks the field
			// before calling it.
			System.Diagnostics.Debug.Assert(derivedClassMonikers == null);

			// IMPORTANT: This dictionary should be case-sensitive since we are also enumerating relationships here!
			derivedClassMonikers = new System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(System.StringComparer.CurrentCulture);

			global::Microsoft.VisualStudio.Modeling.DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(global::JALMERA.FeatureModelDSL.Feature.DomainClassId);
			global::System.Diagnostics.Debug.Assert(domainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");

			System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassInfos = domainClassInfo.AllDescendants;
			if (null != derivedClassInfos)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClassInfo in derivedClassInfos)
				{
					// There is no abstract filter here, unlike ConstructDerivedClassesLookupTable.
					// Every descendant with a serializer and a non-empty moniker tag is added.
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer specializedSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
					if (specializedSerializer != null)
					{
						string localName = specializedSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(localName))
						{
							// A duplicate moniker tag fails the assertion in debug builds and
							// makes Dictionary.Add throw ArgumentException in any build.
							System.Diagnostics.Debug.Assert(!derivedClassMonikers.ContainsKey(localName));
							derivedClassMonikers.Add(localName, derivedClassInfo);
						}
					}
				}
			}
		}

		#endregion

		#region Write and WriteMoniker

		/// <summary>WriteMoniker.</summary>
		/// <param name="serializationContext">SerializationContext.</param>
		/// <param name="element">Model element being serialized.</param>
		/// <param name="writer">XmlWriter.</param>
		/// <param name="sourceRolePlayer">Moniker source</param>
		/// <param name="relSerializer">Relationship serializer</param>
		public override void WriteMoniker(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
		{
			// All five arguments are required and checked the same way as elsewhere in this class.
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new global::System.ArgumentNullException("element");
			global::System.Diagnostics.Debug.Assert(writer != null);
			if (writer == null) throw new global::System.ArgumentNullException("writer");
			global::System.Diagnostics.Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null) throw new global::System.ArgumentNullException("sourceRolePlayer");
			global::System.Diagnostics.Debug.Assert(relSerializer != null);
			if (relSerializer == null) throw new global::System.ArgumentNullException("relSerializer");

			// The relationship serializer produces the reference text for the element as seen from
			// the source role player. It is asserted non-empty only in debug builds.
			string monikerValue = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
			System.Diagnostics.Debug.Assert(!string.IsNullOrEmpty(monikerValue));

			// Writes a single empty element, <featureMoniker name="…"/>, which
			// TryCreateMonikerInstance reads back.
			writer.WriteStartElement(this.MonikerTagName);
			global::JALMERA.FeatureModelDSL.FeatureModelDSLSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, this.MonikerAttributeName, monikerValue);
			writer.WriteEndElement();
		}

		/// <summary>Serializes to XML a domain class instance of type Feature.</summary>
		/// <param name="serializationContext">SerializationContext.</param>
		/// <param name="element">Model element being serialized.</param>
		/// <param name="writer">XmlWriter.</param>
		/// <param name="rootElementSettings">RootElementSettings.</param>
		public override void Write(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			// serializationContext, element and writer are required. rootElementSettings may be
			// null; that is the case when the feature is written nested instead of as a document
			// root.
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");
			global::System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new global::System.ArgumentNullException("element");
			global::System.Diagnostics.Debug.Assert(writer != null);
			if (writer == null) throw new global::System.ArgumentNullException("writer");

			// The namespace and the domain model namespace declarations are written only when root
			// settings with a non-empty target namespace are given. Otherwise the element carries
			// no namespace.
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
				global::Microsoft.VisualStudio.Modeling.SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(this.XmlTagName);
			}

			if (rootElementSettings != null && rootElementSettings.Version != null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));

			// The attributes must come before any child content, because an XmlWriter cannot add
			// attributes to an element once its content has started.
			WritePropertiesAsAttributes(serializationContext, element, writer);

			// Extensions are written only for a root element, meaning non-null root settings, and
			// only if the attribute write succeeded.
			if (rootElementSettings != null && !serializationContext.Result.Failed)
			{
				global::JALMERA.FeatureModelDSL.FeatureModelDSLSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}

			// The children are skipped after a failure, but WriteEndElement still runs, so the
			// open element is always closed.
			if (!serializationContext.Result.Failed)
			{
				WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}

		/// <summary>WritePropertiesAsAttributes.</summary>
		/// <param name="serializationContext">SerializationContext.</param>
		/// <param name="element">Model element being serialized.</param>
		/// <param name="writer">XmlWriter.</param>
		protected override void WritePropertiesAsAttributes(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer)
		{
			// The base class writes its attributes first. The Feature attributes follow in this
			// order: name, occurence, description, isReference, definitionFeatureModelFile.
			base.WritePropertiesAsAttributes(serializationContext, element, writer);

			global::JALMERA.FeatureModelDSL.Feature targetElement = element as global::JALMERA.FeatureModelDSL.Feature;
			global::System.Diagnostics.Debug.Assert(targetElement != null, "Expecting an instance of Feature");

			// This one variable is reused for the three string properties.
			global::System.String propertyValueToSerialize;
			if (!serializationContext.Result.Failed)
			{
				// Name is always written, even when empty, unlike description and
				// definitionFeatureModelFile below.
				propertyValueToSerialize = targetElement.Name;
				if (!serializationContext.Result.Failed)
				{
					global::JALMERA.FeatureModelDSL.FeatureModelDSLSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "name", propertyValueToSerialize);
				}
			}

			if (!serializationContext.Result.Failed)
			{
				// Occurence is always written, converted by GetString. A conversion failure sets
				// Result.Failed and the attribute is not written.
				global::JALMERA.FeatureModelDSL.Occurence propertyValue = targetElement.Occurence;
				string propertyValueToSerializeString = global::Microsoft.VisualStudio.Modeling.SerializationUtilities.GetString<global::JALMERA.FeatureModelDSL.Occurence>(serializationContext, propertyValue);
				if (!serializationContext.Result.Failed)
				{
					global::JALMERA.FeatureModelDSL.FeatureModelDSLSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "occurence", propertyValueToSerializeString);
				}
			}

			if (!serializationContext.Result.Failed)
			{
				// Description is written only when non-empty. On read, a missing attribute leaves
				// the property unchanged.
				propertyValueToSerialize = targetElement.Description;
				if (!serializationContext.Result.Failed)
				{
					// Only serialize properties that are not transient and their values are different from the default values
					if (!string.IsNullOrEmpty(propertyValueToSerialize))
						global::JALMERA.FeatureModelDSL.FeatureModelDSLSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "description", propertyValueToSerialize);
				}
			}

			if (!serializationContext.Result.Failed)
			{
				// IsReference is always written, whether true or false, converted through
				// GetString<bool>.
				bool propertyValue = targetElement.IsReference;
				string propertyValueToSerializeString = global::Microsoft.VisualStudio.Modeling.SerializationUtilities.GetString<bool>(serializationContext, propertyValue);
				if (!serializationContext.Result.Failed)
				{
					global::JALMERA.FeatureModelDSL.FeatureModelDSLSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "isReference", propertyValueToSerializeString);
				}
			}

			if (!serializationContext.Result.Failed)
			{
				// DefinitionFeatureModelFile follows the same rule as description: null or empty
				// means no attribute.
				propertyValueToSerialize = targetElement.DefinitionFeatureModelFile;
				if (!serializationContext.Result.Failed)
				{
					// Only serialize properties that are not transient and their values are different from the default values
					if (!string.IsNullOrEmpty(propertyValueToSerialize))
						global::JALMERA.FeatureModelDSL.FeatureModelDSLSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "definitionFeatureModelFile", propertyValueToSerialize);
				}
			}
		}

		/// <summary>WriteElements.</summary>
		/// <param name="serializationContext">SerializationContext.</param>
		/// <param name="element">Model element being serialized.</param>
		/// <param name="writer">XmlWriter.</param>
		protected override void WriteElements(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer)
		{
			// The base class's children are written first. On read, the base ReadElements also
			// runs before this class's children.
			base.WriteElements(serializationContext, element, writer); // readonly elements

			global::JALMERA.FeatureModelDSL.Feature targetElement = element as global::JALMERA.FeatureModelDSL.Feature;
			global::System.Diagnostics.Debug.Assert(targetElement != null, "Expecting an instance of Feature!");

			// Child elements are skipped once the context has failed.
			if (!serializationContext.Result.Failed) WriteChildElements(serializationContext, targetElement, writer);
		}

		private static void WriteChildElements(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::JALMERA.FeatureModelDSL.Feature element, global::System.Xml.XmlWriter writer)
		{
			// Gets the Constrains links whose source is this feature. Each one is written as a
			// full link element, not as a bare moniker.
			System.Collections.ObjectModel.ReadOnlyCollection<global::JALMERA.FeatureModelDSL.Constrains> constrainsLinks = global::JALMERA.FeatureModelDSL.Constrains.GetLinksToConstrainedFeatures(element);
			// With zero links no wrapper is written at all. The reader treats a missing
			// "constrainedFeatures" the same as an empty one.
			if (!serializationContext.Result.Failed && constrainsLinks.Count > 0)
			{
				writer.WriteStartElement("constrainedFeatures");
				foreach (global::JALMERA.FeatureModelDSL.Constrains link in constrainsLinks)
				{
					// The loop stops at the first failure, but the wrapper's end tag below is
					// still written.
					if (serializationContext.Result.Failed)
					{
						break;
					}

					// The serializer for each link's exact class writes it, so a derived link type
					// writes under its own tag. ReadConstrainsInstances recognizes these tags
					// through the Constrains TryCreateInstance.
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer specializedSerializer = serializationContext.Directory.GetSerializer(link.GetDomainClass().Id);
					global::System.Diagnostics.Debug.Assert(specializedSerializer != null, "Cannot find serializer for " + link.GetDomainClass().Name + "!");
					specializedSerializer.Write(serializationContext, link, writer);
				}
				writer.WriteEndElement();
			}
		}
		#endregion

		#region CalculateQualifiedName and GetMonikerQualifier

		/// <summary>CalculateQualifiedName.</summary>
		/// <param name="directory">DomainModelXmlSerializerDirectory.</param>
		/// <param name="element">Model element for which to compute qualified name.</param>
		/// <returns>String.</returns>
		public override string CalculateQualifiedName(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			// Both arguments are required.
			global::System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null) throw new global::System.ArgumentNullException("directory");
			global::System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new global::System.ArgumentNullException("element");

			global::JALMERA.FeatureModelDSL.Feature targetElement = element as global::JALMERA.FeatureModelDSL.Feature;
			global::System.Diagnostics.Debug.Assert(targetElement != null, "Expecting an instance of Feature!");
			// The feature's Name forms the last segment of the qualified name. A null name formats
			// as an empty string.
			string elementName = targetElement.Name;

			string partitionQualifier = null;

			// The qualifier comes from the owning FeatureModel, through that owner's serializer. A
			// feature with no owner keeps a null qualifier.
			global::Microsoft.VisualStudio.Modeling.ModelElement owner = targetElement.FeatureModel;
			if (owner != null)
			{
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer specializedSerializer = directory.GetSerializer(owner.GetDomainClass().Id);
				global::System.Diagnostics.Debug.Assert(specializedSerializer != null, "Cannot find serializer for " + owner.GetDomainClass().Name + "!");
				partitionQualifier = specializedSerializer.CalculateQualifiedName(directory, owner);
			}

			// Three outcomes follow for a feature named "Engine". No owner, or an empty qualifier,
			// gives "/Engine". A qualifier Q that SimpleMonikerResolver treats as fully qualified
			// gives "Q/Engine". Any other qualifier Q gives "/Q/Engine".
			if (string.IsNullOrEmpty(partitionQualifier))
			{
				// It's most probably a merge operation
				// Just try to get a fully qualified moniker
				return string.Format(System.Globalization.CultureInfo.CurrentCulture, "/{0}", elementName);
			}
			else if (global::Microsoft.VisualStudio.Modeling.SimpleMonikerResolver.IsFullyQualified(partitionQualifier))
			{
				// We a fully qualified moniker, append the unique file qualifier to create a unique moniker
				return string.Format(System.Globalization.CultureInfo.CurrentCulture, "{0}/{1}", partitionQualifier, elementName);
			}
			else
			{
				// Return partially qualified path and let DomainClassXmlSerializerBase.MonikerizeReference 
				// supply /this/test.valuetest if we're in the context of file "this", and the caller wants to create a moniker
				// that points to model root. 
				// The caller would supply /other/test.valuetest if we're in the context of a different file "other" just to 
				// survive serialization round trips.
				//
				// It's better to let MonikerizeReference handle this, since it can access caller's context
				return string.Format(System.Globalization.CultureInfo.CurrentCulture, "/{0}/{1}", partitionQualifier, elementName);
			}
		}

		/// <summary>GetMonikerQualifier.</summary>
		/// <param name="directory">DomainModelXmlSerializerDirectory.</param>
		/// <param name="element">Model element with a moniker.</param>
		/// <returns>String.</returns>
		public override string GetMonikerQualifier(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			// Both arguments are required.
			global::System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null) throw new global::System.ArgumentNullException("directory");
			global::System.Diagnostics.Debug.Assert(element != null);
			if (element == null) throw new global::System.ArgumentNullException("element");

			global::JALMERA.FeatureModelDSL.Feature targetElement = element as global::JALMERA.FeatureModelDSL.Feature;
			global::System.Diagnostics.Debug.Assert(targetElement != null, "Expecting an instance of Feature!");

			// The qualifier of the owning FeatureModel is used, so the call passes up the
			// ownership chain until a serializer answers directly.
			global::Microsoft.VisualStudio.Modeling.ModelElement owner = targetElement.FeatureModel;
			if (owner != null)
			{
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer specializedSerializer = directory.GetSerializer(owner.GetDomainClass().Id);
				global::System.Diagnostics.Debug.Assert(specializedSerializer != null, "Cannot find serializer for " + owner.GetDomainClass().Name + "!");
				return specializedSerializer.GetMonikerQualifier(directory, owner);
			}
			else
			{
				// With no owning FeatureModel the qualifier is an empty string. Callers therefore
				// never get null from this method.
				return string.Empty;
			}
		}

		#endregion
	}
	#endregion
}
