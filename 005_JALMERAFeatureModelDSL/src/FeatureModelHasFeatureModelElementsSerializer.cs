using System;
using System.Diagnostics;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.VisualStudio.Modeling;
using System.Xml;
using JALMERA.FeatureModelDSL;

namespace JALMERA.FeatureModelDSL
{
	/// <summary>
	/// Serializer FeatureModelHasFeatureModelElementsSerializer for DomainRelationship FeatureModelHasFeatureModelElements.
	/// </summary>
	public class FeatureModelHasFeatureModelElementsSerializer : DomainRelationshipXmlSerializer
	{
		#region Constructor
		/// <summary>
		/// FeatureModelHasFeatureModelElementsSerializer Constructor.
		/// </summary>
		public FeatureModelHasFeatureModelElementsSerializer()
			: base()
		{
		}
		#endregion
		#region Lookup tables of derived DomainClass names and monikers
		
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		#endregion
		#region DomainXmlSerializer Overrides
		/// <summary>
		/// Resets lookup tables of derived DomainClasses and monikers.
		/// </summary>
		public override void Reset()
		{
			// The lookup tables depend on the directory and partition passed to later reads.
			// Clearing them here makes the next read rebuild them instead of reusing stale
			// entries.
			base.Reset();
			derivedClasses = null;
			derivedClassMonikers = null;
		}
		/// <summary>
		/// Gets the XML tag name for FeatureModelHasFeatureModelElements.
		/// </summary>
		/// <value>The XML tag name for FeatureModelHasFeatureModelElements.</value>
		public override string XmlTagName { [DebuggerStepThrough] get { return "featureModelHasFeatureModelElements"; } }
		/// <summary>
		/// Gets the XML tag name for the moniker for FeatureModelHasFeatureModelElements.
		/// </summary>
		/// <value>The XML tag name for the moniker for FeatureModelHasFeatureModelElements.</value>
		public override string MonikerTagName { [DebuggerStepThrough] get { return string.Empty; } }
		/// <summary>
		/// Gets the attribute name for the moniker for FeatureModelHasFeatureModelElements.
		/// </summary>
		/// <value>The attribute name for the moniker for FeatureModelHasFeatureModelElements.</value>
		public override string MonikerAttributeName { [DebuggerStepThrough] get { return string.Empty; } }

		#region Read support
		/// <summary>
		/// Read FeatureModelHasFeatureModelElements instance from XML element.
		/// </summary>
		/// <param name="serializationContext"><see cref="SerializationContext"/> encapsulates persistence context information.</param>
		/// <param name="element">ModelElement reconstituted from the XML element.</param>
		/// <param name="reader">XmlReader with the XML element.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			// Each check comes after its Debug.Assert so release builds still fail fast with the
			// argument's name instead of a later NullReferenceException.
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");

			#region Read properties as attributes

			this.ReadPropertiesFromAttributes(serializationContext, element, reader);

			#endregion

			// Once the context has failed, no children are read; the reader is still advanced by
			// the Skip at the end.
			if (!serializationContext.Result.Failed)
			{
				// Only a non-empty element has children to step into; skipping to the first child
				// of an empty element would move past it.
				if (!reader.IsEmptyElement)
				{
					#region Read child elements

					// Skip to the first child element (roleAssignment roleAssignments).
					SerializationUtilities.SkipToFirstChild(reader);

					// Read extensions.
					FeatureModelDSLSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);

					// Read the target role player (feature model element).
					this.ReadTargetRolePlayer(serializationContext, element, reader);

					// Read child elements.
					while (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
					{
						this.ReadElements(serializationContext, element, reader);
						// ReadElements returns without consuming anything it does not recognise.
						// Without this skip, an unknown element would keep the outer loop on the
						// same node forever.
						if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
						{
							// This is an unknown element. Just skip the whole subtree.
							FeatureModelDSLSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}

					#endregion
				}
				else
				{
					// An empty element cannot contain a target role player, so the link would have
					// no contained element and is reported as dangling.
					FeatureModelDSLSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "FeatureModelHasFeatureModelElements");
				}
			}

			// Always runs, including after a failed read or an empty element, so the reader ends
			// past this relationship's end tag and the caller can continue with the next sibling.
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Reads the target role player of the relationship.
		/// </summary>
		/// <param name="serializationContext"><see cref="SerializationContext"/> context for deserialization.</param>
		/// <param name="element">The relationship element.</param>
		/// <param name="reader"><see cref="XmlReader"/> to read XML from.</param>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");

			ModelElement targetRolePlayer = null;

			DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(FeatureModelElement.DomainClassId);
			Debug.Assert(serializer != null, "Cannot find serializer for FeatureModelElement!");

			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// TryCreateInstance returns null when the current element's tag does not match
				// FeatureModelElement or one of its serializable descendants. The loop then
				// reports that element and skips it, so stray elements before the target are
				// tolerated.
				targetRolePlayer = serializer.TryCreateInstance(serializationContext, reader, element.Partition);
				if (targetRolePlayer != null)
				{
					// The role player is attached before its contents are read, so the element
					// already belongs to the link while its own children are deserialised.
					DomainRoleInfo.SetRolePlayer((element as ElementLink), FeatureModelHasFeatureModelElements.FeatureModelElementDomainRoleId, targetRolePlayer);
					DomainClassXmlSerializer targetRolePlayerSerializer = serializationContext.Directory.GetSerializer(targetRolePlayer.GetDomainClass().Id);
					Debug.Assert(targetRolePlayerSerializer != null, "Cannot find serializer for " + targetRolePlayer.GetDomainClass().Name + "!");
					// The serializer is looked up from the created instance's own domain class
					// rather than reused from FeatureModelElement. This lets a derived element
					// read its own properties and children.
					targetRolePlayerSerializer.Read(serializationContext, targetRolePlayer, reader);
					// Only the first recognised child becomes the target role player. Any further
					// elements are left for the child-element loop in Read, which reports each one
					// as unexpected.
					break;
				}

				// This is an unknown element. Just skip the whole subtree.
				FeatureModelDSLSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
				SerializationUtilities.Skip(reader);
			}

			// This covers both outcomes with no match: no child element at all, and every child
			// skipped as unknown. In either case the link keeps the placeholder target it was
			// created with, and a dangling-relationship message is reported.
			if (targetRolePlayer == null)
			{
				FeatureModelDSLSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "FeatureModelHasFeatureModelElements");
			}
		}

		/// <summary>
		///  Read attribute properties of the FeatureModelHasFeatureModelElements instance.
		/// </summary>
		/// <param name="serializationContext"><see cref="SerializationContext"/> encapsulates persistence context information.</param>
		/// <param name="element">ModelElement reconstituted from the XML element.</param>
		/// <param name="reader">XmlReader pointing at the attribute.</param>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
		}
		/// <summary>
		/// Read properties encoded as XML child elements of the FeatureModelHasFeatureModelElements instance.
		/// </summary>
		/// <param name="serializationContext">The context for persistence.</param>
		/// <param name="element">ModelElement reconstituted from the XML element.</param>
		/// <param name="reader">XmlReader pointing at the attribute.</param>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadElements(serializationContext, element, reader);
		}

		/// <summary>
		/// Try creating an instance of the XML element.
		/// </summary>
		/// <param name="serializationContext"><see cref="SerializationContext"/> encapsulates persistence context information.</param>
		/// <param name="reader">XmlReader to check.</param>
		/// <param name="partition">Partition to restore the instance to.</param>
		/// <returns>An instance of the XML element if successful. Otherwise null.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");

			return this.InternalTryCreateInstance(serializationContext, reader, partition, false);
		}
		/// <summary>
		/// Try creating an instance of the XML element.
		/// </summary>
		/// <param name="serializationContext"><see cref="SerializationContext"/> encapsulates persistence context information.</param>
		/// <param name="reader">XmlReader to check.</param>
		/// <param name="partition">Partition to restore the instance to.</param>
		/// <returns>An instance of the XML element if successful. Otherwise null.</returns>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");

			// The "as" cast yields null both when nothing matched and when the created instance is
			// not an ElementLink.
			return (this.InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink);
		}

		/// <summary>
		/// Try creating an instance of the XML element.
		/// </summary>
		/// <param name="serializationContext"><see cref="SerializationContext"/> encapsulates persistence context information.</param>
		/// <param name="reader">XmlReader to check.</param>
		/// <param name="partition">Partition to restore the instance to.</param>
		/// <param name="derivedTypesOnly">XML element must be derived classes.</param>
		/// <returns>An instance of the XML element if successful. Otherwise null.</returns>
		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement element = null;
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				string localName = reader.LocalName;
				// An exact, culture-sensitive tag match creates this relationship itself. When
				// derivedTypesOnly is true this match is bypassed, so only tags of concrete
				// descendants can produce an instance.
				if (!derivedTypesOnly && String.Compare(localName, XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					element = this.CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// The lookup table is built lazily on first use and kept until Reset clears
					// it.
					if (derivedClasses == null) ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClasses != null);

					DomainClassInfo classInfo;
					// A tag that is neither this class's nor a descendant's yields null rather
					// than an error. The caller decides whether to report it.
					if (derivedClasses.TryGetValue(localName, out classInfo) && (classInfo != null))
					{
						// The cast assumes every descendant's serializer derives from this class;
						// the assert only checks this in debug builds.
						FeatureModelHasFeatureModelElementsSerializer serializer = serializationContext.Directory.GetSerializer(classInfo.Id) as FeatureModelHasFeatureModelElementsSerializer;
						Debug.Assert(serializer != null, "Cannot find serializer for " + classInfo.Name + "!");
						element = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return element;
		}

		/// <summary>
		/// Create an instance of FeatureModelHasFeatureModelElements element.
		/// </summary>
		/// <param name="serializationContext"><see cref="SerializationContext"/> encapsulates persistence context information.</param>
		/// <param name="reader">XmlReader with the XML element.</param>
		/// <param name="partition">Partition to restore the element to.</param>
		/// <returns>A FeatureModelHasFeatureModelElements instance.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Both ends start as placeholders. Only the target is filled in by
			// ReadTargetRolePlayer; the source feature model is not read by this serializer.
			return new FeatureModelHasFeatureModelElements(partition,
				RoleAssignment.CreatePlaceholderRoleAssignment(FeatureModelHasFeatureModelElements.FeatureModelDomainRoleId),
				RoleAssignment.CreatePlaceholderRoleAssignment(FeatureModelHasFeatureModelElements.FeatureModelElementDomainRoleId));
		}

		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClasses == null);
			// The comparer matches the culture-sensitive comparison used against XmlTagName in
			// InternalTryCreateInstance, so tag lookups behave the same in both places.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(FeatureModelHasFeatureModelElements.DomainClassId);
			Debug.Assert(domainClass != null, "Cannot find DomainClassInfo for ModelRoot!");

			ReadOnlyCollection<DomainClassInfo> allDerivedClasses = domainClass.AllDescendants;
			if (allDerivedClasses != null)
			{
				Type implClass;
				DomainClassXmlSerializer serializer;
				string xmlTagName;
				foreach (DomainClassInfo derivedClass in allDerivedClasses)
				{
					implClass = derivedClass.ImplementationClass;
					// Abstract descendants are left out because CreateInstance could not construct
					// them from their tag.
					if (!implClass.IsAbstract)
					{
						serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
						if (serializer != null)
						{
							xmlTagName = serializer.XmlTagName;
							// Descendants whose serializer has no tag name cannot be matched from
							// XML and are left out.
							if (!String.IsNullOrEmpty(xmlTagName))
							{
								// Two descendants sharing a tag would make Add throw in release
								// builds; the assert flags the clash earlier in debug builds.
								Debug.Assert(!derivedClasses.ContainsKey(xmlTagName));
								derivedClasses.Add(xmlTagName, derivedClass);
							}
						}
					}
					else
					{
						// Abstract class - we cannot use InstantiableClass here.
					}
				}
			}
		}
		#endregion
		#region Read moniker support
		/// <summary>
		/// Try creating an instance of the moniker.
		/// </summary>
		/// <param name="serializationContext"><see cref="SerializationContext"/> encapsulates persistence context information.</param>
		/// <param name="reader">XmlReader to check.</param>
		/// <param name="sourceRolePlayer">ModelElement at the source of the relationship.</param>
		/// <param name="relDomainClassId">DomainClassId of the relationship.</param>
		/// <param name="partition">Partition to restore the element to.</param>
		/// <returns>A Moniker instance. If failed, returns null.</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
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
			if (!serializationContext.Result.Failed && !reader.EOF && (reader.NodeType == XmlNodeType.Element))
			{
				string localName = reader.LocalName;
				// MonikerTagName is empty here, so this branch matches only an element with an
				// empty local name. Otherwise a moniker can only come from a descendant listed in
				// the table.
				if (String.Compare(localName, MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					moniker = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					if (derivedClassMonikers == null) ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClassMonikers != null);

					DomainClassInfo classInfo;
					if (derivedClassMonikers.TryGetValue(localName, out classInfo) && (classInfo != null))
					{
						FeatureModelHasFeatureModelElementsSerializer serializer = serializationContext.Directory.GetSerializer(classInfo.Id) as FeatureModelHasFeatureModelElementsSerializer;
						Debug.Assert(serializer != null, "Cannot find serializer for " + classInfo.Name + "!");
						moniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return moniker;
		}

		/// <summary>
		/// Create a moniker from XML.
		/// </summary>
		/// <param name="serializationContext"><see cref="SerializationContext"/> encapsulates persistence context information.</param>
		/// <param name="reader">XmlReader with moniker XML element.</param>
		/// <param name="sourceRolePlayer">ModelElement at the source of the relationship.</param>
		/// <param name="relDomainClassId">DomainClassId of the relationship.</param>
		/// <param name="partition">Partition to restore the element to.</param>
		/// <returns>A Moniker subtype.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Always throws. The relationship is never read by reference, because MonikerTagName
			// is empty and SerializesId is false.
			throw new NotSupportedException();
		}

		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClassMonikers == null);
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(FeatureModelHasFeatureModelElements.DomainClassId);
			Debug.Assert(domainClass != null, "Cannot find DomainClassInfo for ModelRoot!");

			ReadOnlyCollection<DomainClassInfo> allDerivedClasses = domainClass.AllDescendants;
			if (allDerivedClasses != null)
			{
				DomainClassXmlSerializer serializer;
				string monikerTagName;
				foreach (DomainClassInfo derivedClass in allDerivedClasses)
				{
					serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if (serializer != null)
					{
						monikerTagName = serializer.MonikerTagName;
						// A descendant with an empty moniker tag, such as this class itself, is
						// not added. The table can therefore be empty, and every lookup in it then
						// fails.
						if (!String.IsNullOrEmpty(monikerTagName))
						{
							Debug.Assert(!derivedClassMonikers.ContainsKey(monikerTagName));
							// Unlike the element table, abstract descendants are included here,
							// because only CreateMonikerInstance on their serializer is called.
							derivedClassMonikers.Add(monikerTagName, derivedClass);
						}
					}
				}
			}
		}
		#endregion
		#region Write support
		/// <summary>
		/// Serializes the moniker of source of a relationship.
		/// </summary>
		/// <param name="serializationContext"><see cref="SerializationContext"/> context for serialization.</param>
		/// <param name="element">The <see cref="ModelElement"/> source of the relationship.</param>
		/// <param name="writer"><see cref="XmlWriter"/> to write XML fragments to.</param>
		/// <param name="sourceRolePlayer">Source role player of the relationship.</param>
		/// <param name="relSerializer"><see cref="DomainRelationshipXmlSerializer"/> for the relationship.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Writing a reference to this link only reports a message and writes nothing, so the
			// output stays well formed but carries no reference.
			FeatureModelDSLSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "FeatureModelHasFeatureModelElements");
		}

		/// <summary>
		/// Write a ModelElement to XML.
		/// </summary>
		/// <param name="serializationContext"><see cref="SerializationContext"/> encapsulates persistence context information.</param>
		/// <param name="element">ModelElement to serialize.</param>
		/// <param name="writer">XmlWriter to write the serlialized classes into.</param>
		/// <param name="rootElementSettings">RootElementSettings object to write the XML into.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// Always throws, so the writing side of the serializer must not call Write for this
			// relationship.
			throw new NotSupportedException();
		}
		/// <summary>
		/// Write properties as attributes of the FeatureModelHasFeatureModelElements instance.
		/// </summary>
		/// <param name="serializationContext">The context for persistence.</param>
		/// <param name="element">ModelElement reconstituted from the XML element.</param>
		/// <param name="writer">XmlReader pointing at the attribute.</param>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
		}
		/// <summary>
		/// Write properties encoded as XML child elements of the FeatureModelHasFeatureModelElements instance.
		/// </summary>
		/// <param name="serializationContext">The context for persistence.</param>
		/// <param name="element">ModelElement reconstituted from the XML element.</param>
		/// <param name="writer">XmlReader pointing at the attribute.</param>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);
		}
		
		/// <summary>
		/// Calculates the qualified name for the identified ModelElement. Used for annotating qualified attributes.
		/// </summary>
		/// <param name="directory">The context for serialization.</param>
		/// <param name="element">ModelElement for which the QualifiedName is calculated.</param>
		/// <remarks>For elements that are defined to SerializesId = false, you may use the protected 
		/// SerializeId or SerializeIdReference methods where Id or IdReference attributes are needed for XML Schema validation.</remarks>
		/// <returns>A System.String representing the calculated qualified name.</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");

			FeatureModelHasFeatureModelElements relElement = (element as FeatureModelHasFeatureModelElements);
			Debug.Assert(relElement != null, "Expecting an instance of FeatureModelHasFeatureModelElements!");
			ModelElement sourceRolePlayer = relElement.FeatureModel;
			// A link whose feature model is unset has no qualifier, so the empty string is
			// returned instead of throwing.
			if (sourceRolePlayer != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(sourceRolePlayer.GetDomainClass().Id);
				Debug.Assert(serializer != null, "Cannot find serializer for " + sourceRolePlayer.GetDomainClass().Name + "!");
				// The qualified name is that of the owning feature model. Every link under one
				// model therefore gets the same name.
				return serializer.CalculateQualifiedName(directory, sourceRolePlayer);
			}
			else
			{
				return String.Empty;
			}
		}
		/// <summary>
		/// Returns the moniker qualifier for the identified ModelElement. Used for annotating monikers.
		/// </summary>
		/// <param name="directory">The context for serialization.</param>
		/// <param name="element">ModelElement for which the MonikerQualifier is calculated.</param>
		/// <remarks>For elements that are defined to SerializesId = false, you may use the protected 
		/// SerializeId or SerializeIdReference methods where Id or IdReference attributes are needed for XML Schema validation.</remarks>
		/// <returns>A System.String representing the calculated moniker qualifier.</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");

			FeatureModelHasFeatureModelElements relElement = (element as FeatureModelHasFeatureModelElements);
			Debug.Assert(relElement != null, "Expecting an instance of FeatureModelHasFeatureModelElements!");
			ModelElement sourceRolePlayer = relElement.FeatureModel;
			if (sourceRolePlayer != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(sourceRolePlayer.GetDomainClass().Id);
				Debug.Assert(serializer != null, "Cannot find serializer for " + sourceRolePlayer.GetDomainClass().Name + "!");
				// As with the qualified name, the moniker qualifier comes from the source feature
				// model, with an empty string when the model is unset.
				return serializer.GetMonikerQualifier(directory, sourceRolePlayer);
			}
			else
			{
				return String.Empty;
			}
		}
		#endregion

		/// <summary>
		/// Gets a value indicating whether the ModelElement Id is serialized.
		/// </summary>
		/// <value>true, if the ModelElement Id is serialized; otherwise, false.</value>
		public override bool SerializesId { get { return false; } }
		/// <summary>
		/// Gets a value indicating whether the relationship uses the Full form of serialization.
		/// </summary>
		/// <value>true, if in Full form; otherwise, false.</value>
		public override bool UsesFullForm { get { return false; } }
		#endregion
	}
}
