/*
 * Converts FeatureModel elements to and from XML for the DSL modeling store. Reading runs from
 * Read through the attribute reader, the extension hook and the child reader into a
 * `featureModelElements` wrapper. Each entry in that wrapper is created through the serializer
 * directory and then read by its own serializer, which is how the whole tree is rebuilt. Writing
 * mirrors this: root tag, attributes, extensions and then the same wrapper with short-form
 * elements or long-form links. TryCreateInstance and TryCreateMonikerInstance accept this class's
 * tags or those of derived classes, looked up in two tables that are built lazily and cleared by
 * Reset. Qualified names and moniker qualifiers are built by asking the embedding element's
 * serializer first and adding to its answer.
 */
using System;
using System.Xml;
using System.Diagnostics;
using System.Globalization;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Validation;
using Microsoft.VisualStudio.Modeling.Diagrams;
using System.Collections.Generic;
using System.Collections.ObjectModel;

namespace JALMERA.FeatureModelDSL
{
	/// <summary>
	/// Serializes and deserializes instances of FeatureModel.
	/// </summary>
	public class FeatureModelSerializer : DomainClassXmlSerializer
	{
		/// <summary>
		/// Maps the XML tag name of each non-abstract descendant of FeatureModel to its class info.
		/// Built on the first tag mismatch in TryCreateInstance and dropped by Reset.
		/// </summary>
		Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// Maps moniker tag names of FeatureModel descendants to their class info. Unlike
		/// derivedClasses, abstract descendants are not filtered out here.
		/// </summary>
		Dictionary<string, DomainClassInfo> derivedClassMonikers;
		/// <summary>
		/// FeatureModelSerializer Constructor
		/// </summary>
		public FeatureModelSerializer() 
			: base()
		{
		}
		/// <inheritDoc />
		public override void Reset()
		{ 
			// Resetting the base state alone would leave stale lookup tables behind. Nulling both
			// makes the next tag mismatch rebuild them from the current serializer directory.
			base.Reset();
			derivedClasses = null;
			derivedClassMonikers = null;
		}

		#region Instance Deserialization
		/// <inheritDoc />
		public override string XmlTagName 
		{
			[DebuggerStepThrough]
			get 
			{   
				// TryCreateInstance compares reader.LocalName with this value using a
				// culture-sensitive, case-sensitive comparison. So `<FeatureModel>` would not
				// match and falls through to the derived-class lookup.
				return "featureModel";
			}
		}
		
		/// <inheritDoc />
		public override string MonikerTagName
		{ 
			[DebuggerStepThrough]
			get 
			{ 
				// WriteMoniker writes this element and TryCreateMonikerInstance recognises it, so
				// the two must agree for references to round-trip.
				return "featureModelMoniker"; 
			}
		}
		
		/// <inheritDoc />
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get 
			{
				// The moniker element carries its reference string in an attribute called `name`,
				// the same attribute name used for the Name property on the element itself.
				return "name";
			}
		}

		/// <summary>
		/// Deserialize a FeatureModel instance.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="element">In-memory instance of FeatureModel into which to deserialize reader state.</param>
		/// <param name="reader">XmlReader for serialized document.</param>
		/// <remarks>Postcondition: reader is positioned at the end of the element corresponding to instance of FeatureModel which was deserialized, even in error cases.</remarks>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader) 
		{
			// Each argument is asserted for debug builds and also checked so that release builds
			// throw ArgumentNullException instead of failing later.
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) 
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) 
				throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if (reader == null) 
				throw new ArgumentNullException("reader");
		
			#region Read attributes
			// Attributes must be read while the reader still sits on the start tag. Once
			// SkipToFirstChild moves inside, they are no longer reachable.
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			#endregion
			#region Read child elements
			// Any failure recorded in the context stops further reading. The final Skip still
			// runs, so the postcondition about the reader's position holds in error cases too.
			if (serializationContext.Result.Failed == false)
			{
				// A self-closing `<featureModel/>` has no content. Calling SkipToFirstChild on it
				// would move the reader past the element.
				if (reader.IsEmptyElement == false)
				{
					SerializationUtilities.SkipToFirstChild(reader);
						// Extensions are read before any recognised child, so extension data must
						// come first in the element's content.
						FeatureModelDSLSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);
					// ReadElements consumes the children it recognises. If the reader is still on
					// an element afterwards, that element was not recognised. It is reported and
					// skipped so the loop always advances and stops at the end tag.
					while ((serializationContext.Result.Failed == false) && (reader.EOF == false) && (reader.NodeType == XmlNodeType.Element))
					{
						ReadElements(serializationContext, element, reader);
						if ((serializationContext.Result.Failed == false) && (reader.EOF == false) && (reader.NodeType == XmlNodeType.Element))
						{
							#region Unrecognized XML
							FeatureModelDSLSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
							#endregion
						}
					}
				}
			}
			#endregion
			// Moves past the end tag, or past the empty element, leaving the caller's reader on
			// whatever follows this element.
			SerializationUtilities.Skip(reader);
		}
		
		/// <summary>
		/// Read attribute values and populate in-memory instance.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="element">In-memory instance.</param>
		/// <param name="reader">XmlReader for serialized document.</param>
		/// <remarks>Precondition: reader is positioned after XmlTagName start element, before first content element.</remarks>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader) 
		{
			#region Check base class property/attribute handling
			// Base-class attributes are handled first. A failure there stops the three property
			// blocks below through their Result.Failed checks.
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);
			#endregion
			FeatureModel targetElement = element as FeatureModel;
			Debug.Assert(targetElement != null, "Expecting an instance of FeatureModel");
			#region Handle Name
			if (serializationContext.Result.Failed == false)
			{
				// A null result means the attribute is absent. The property then keeps the value
				// it already has, e.g. the default from construction.
				string serializedValue = FeatureModelDSLSerializationHelper.Instance.ReadAttribute(
					serializationContext, element, reader, "name");
				if (serializedValue != null)
				{
					string value;
					// If conversion of the text fails, a warning is recorded and the property is
					// left untouched. Reading continues with the next attribute rather than
					// failing the load.
					if (SerializationUtilities.TryGetValue(serializationContext, serializedValue, out value))
					{	// Set the value of the element's property.
						targetElement.Name = value;
					}
					else
					{	// The property element had an unexpected value. Ignore it.
						FeatureModelDSLSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "name", typeof(string), serializedValue);
					}
				}
			}
			#endregion
			#region Handle Description
			if (serializationContext.Result.Failed == false)
			{
				string serializedValue = FeatureModelDSLSerializationHelper.Instance.ReadAttribute(
					serializationContext, element, reader, "description");
				if (serializedValue != null)
				{
					string value;
					if (SerializationUtilities.TryGetValue(serializationContext, serializedValue, out value))
					{	// Set the value of the element's property.
						targetElement.Description = value;
					}
					else
					{	// The property element had an unexpected value. Ignore it.
						FeatureModelDSLSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "description", typeof(string), serializedValue);
					}
				}
			}
			#endregion
			#region Handle ParentFeatureModelFile
			// The parent file reference is stored exactly as read. Nothing in this class opens or
			// checks that file.
			if (serializationContext.Result.Failed == false)
			{
				string serializedValue = FeatureModelDSLSerializationHelper.Instance.ReadAttribute(
					serializationContext, element, reader, "parentFeatureModelFile");
				if (serializedValue != null)
				{
					string value;
					if (SerializationUtilities.TryGetValue(serializationContext, serializedValue, out value))
					{	// Set the value of the element's property.
						targetElement.ParentFeatureModelFile = value;
					}
					else
					{	// The property element had an unexpected value. Ignore it.
						FeatureModelDSLSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "parentFeatureModelFile", typeof(string), serializedValue);
					}
				}
			}
			#endregion
		}
		
		/// <summary>
		/// Read child elements and populate in-memory instance.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="element">In-memory instance.</param>
		/// <param name="reader">XmlReader for serialized document.</param>
		/// <remarks>Precondition: reader is positioned on first child element.</remarks>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader) 
		{
			#region Check base class child element handling
			// The base class gets the first chance at the children, so the reader may already have
			// moved past all of them when it returns.
			base.ReadElements(serializationContext, element, reader);
			#endregion
			FeatureModel targetElement = element as FeatureModel;
			Debug.Assert(targetElement != null, "Expecting an instance of FeatureModel!");
			// This is rechecked because the base call may have left the reader on an end tag or at
			// EOF.
			if ((serializationContext.Result.Failed == false) &&
			    (reader.EOF == false) && (reader.NodeType == XmlNodeType.Element))
				ReadChildElements(serializationContext, targetElement, reader);
		}
		
		/// <summary>
		/// Only a `featureModelElements` wrapper is handled here. Any other element is left in
		/// place so the loop in Read reports it as unexpected and skips it.
		/// </summary>
		private static void ReadChildElements(SerializationContext serializationContext, FeatureModel element, XmlReader reader)
		{
			#region Read child elements
			if ((serializationContext.Result.Failed == false) &&
				(reader.EOF == false) && (reader.NodeType == XmlNodeType.Element))
			{	// skip around element wrapper
				// The wrapper name is matched case-sensitively, so a differently cased wrapper is
				// treated as unrecognised.
				if (string.Compare(reader.LocalName, "featureModelElements", StringComparison.CurrentCulture) == 0)
				{
					// An empty `<featureModelElements/>` is skipped in one step, leaving the
					// collection as it was.
					if (reader.IsEmptyElement)
					{
						SerializationUtilities.Skip(reader);
					}
					else
					{
						SerializationUtilities.SkipToFirstChild(reader);
						ReadFeatureModelHasFeatureModelElementsInstances(serializationContext, element, reader);
						// After the entries are consumed the reader is on the wrapper's end tag.
						// This Skip moves past it so the reader lands on the next sibling.
						SerializationUtilities.Skip(reader);
					}
				}
			}

			#endregion
		}
		
		/// <summary>
		/// Reads every entry inside the wrapper. An entry is either a FeatureModelElement written
		/// directly (short form) or a FeatureModelHasFeatureModelElements subclass whose target is
		/// written inline (long form). The loop ends at the wrapper's end tag, at EOF or on
		/// failure.
		/// </summary>
		private static void ReadFeatureModelHasFeatureModelElementsInstances(SerializationContext serializationContext, FeatureModel element, XmlReader reader)
		{
			while ((serializationContext.Result.Failed == false) && (reader.EOF == false) && (reader.NodeType == XmlNodeType.Element))
			{

				#region Trying to instantiate FeatureModelElement. Checking if reader is positioned on FeatureModelElement.
				DomainClassXmlSerializer serializer = 
					serializationContext.Directory.GetSerializer(FeatureModelElement.DomainClassId);
				Debug.Assert(serializer != null, "Cannot find serializer for FeatureModelElement!");
				// TryCreateInstance returns null when the tag is not a FeatureModelElement tag,
				// which sends control to the relationship branch below.
				FeatureModelElement newModelElement = serializer.TryCreateInstance(serializationContext, reader, element.Partition) as FeatureModelElement;
				if (newModelElement != null)
				{
					// The element is linked into the model before its content is read, so it is
					// already embedded while its own serializer runs.
					element.FeatureModelElements.Add(newModelElement);
					// The serializer is looked up again by the created instance's actual class, so
					// a derived element type gets its own attributes and children read.
					serializer = serializationContext.Directory.GetSerializer(newModelElement.GetDomainClass().Id);
					Debug.Assert(serializer != null, "Cannot find serializer for " + newModelElement.GetDomainClass().Name + "!");
					serializer.Read(serializationContext, newModelElement, reader);
				}

				#endregion

				else

				#region Trying to instantiate relationship FeatureModelHasFeatureModelElements inlined with target element. Checking if reader is positioned on FeatureModelHasFeatureModelElements.
				{	// Try creating FeatureModelHasFeatureModelElements
					Type shortFormRelType = typeof(FeatureModelHasFeatureModelElements);
					DomainRelationshipXmlSerializer relSerializer = 
						serializationContext.Directory.GetSerializer(FeatureModelHasFeatureModelElements.DomainClassId) as DomainRelationshipXmlSerializer;
					Debug.Assert(relSerializer != null, "Cannot find serializer for FeatureModelHasFeatureModelElements!");
					FeatureModelHasFeatureModelElements newRelInstance = 
						relSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as FeatureModelHasFeatureModelElements;
					if (newRelInstance != null)
					{
						// The exact base relationship type appearing as an element means the long
						// form was used where the short form was expected. A message is recorded,
						// but the link is still attached and read.
						if (newRelInstance.GetType() == shortFormRelType)
						{	// the "short form" of relationship is not expected here
							FeatureModelDSLSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(FeatureModelHasFeatureModelElements));
						}
						// add a role player towards element
						DomainRoleInfo.SetRolePlayer(newRelInstance, FeatureModelHasFeatureModelElements.FeatureModelDomainRoleId, element);
						serializer = serializationContext.Directory.GetSerializer(newRelInstance.GetDomainClass().Id);
						Debug.Assert(serializer != null, "Cannot find serializer for " + newRelInstance.GetDomainClass().Name + "!");
						serializer.Read(serializationContext, newRelInstance, reader);
					}

					#endregion

					else SerializationUtilities.Skip(reader);
				}
			} // while
		}
		#endregion

		#region Instance Serialization
		/// <inheritDoc />
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) 
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) 
				throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null) 
				throw new ArgumentNullException("partition");

			ModelElement element = null;
			// Null is returned when the context has failed, at EOF, or when not on an element.
			// Callers treat null as "not a FeatureModel tag".
			if ((serializationContext.Result.Failed == false) && (reader.EOF == false) && (reader.NodeType == XmlNodeType.Element))
			{
				string xmlTagNameToCheck = reader.LocalName;
				// An exact tag match creates a plain FeatureModel. Any other tag may still belong
				// to a derived class.
				if (string.Compare(xmlTagNameToCheck, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					element = CreateInstance(serializationContext, reader, partition);
				}
				else
				{	// Check to see if reader is positioned on the XmlTagName of an inheriting type we know about.
					// The table is built once per serializer, on the first tag that is not this
					// class's own.
					if (this.derivedClasses == null)
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClasses != null);
					DomainClassInfo derivedClass = null;
					if (derivedClasses.TryGetValue(xmlTagNameToCheck, out derivedClass) && 
						derivedClass != null)
					{
						// The derived class's serializer must itself derive from
						// FeatureModelSerializer, because its CreateInstance yields the derived
						// type. Tags not in the table leave element null.
						FeatureModelSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as FeatureModelSerializer;
						Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						element = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return element;
		}
		
		/// <inheritDoc />
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Creates an empty model in the given partition. Its properties and children are
			// filled later by Read. Reader and context are not used here.
			return new FeatureModel(partition);
		}
		
		/// <summary>
		/// Constructs lookup table of derived classes for fast access. 
		/// </summary>
		/// <param name="domainDataDirectory">DomainDataDirectory</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(this.derivedClasses == null);
			// The culture-sensitive comparer matches the string.Compare checks used for tag names
			// elsewhere in this class.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo baseDomainClass = domainDataDirectory.GetDomainClass(FeatureModel.DomainClassId);
			Debug.Assert(baseDomainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> foundDerivations = baseDomainClass.AllDescendants;
			if (foundDerivations != null)
			{
				foreach (DomainClassInfo derivedClassInfo in foundDerivations)
				{	// Only add this class if it can be instantiated (is not abstract),
					// and has an XmlTagName.
					Type implClass = derivedClassInfo.ImplementationClass;
					// Abstract classes are skipped because no instance of them could be created
					// for their tag.
					if (!implClass.IsAbstract)
					{
						DomainClassXmlSerializer domainXmlSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
						if (domainXmlSerializer != null)
						{
							string xmlTagName = domainXmlSerializer.XmlTagName;
							if (string.IsNullOrEmpty(xmlTagName) == false)
							{	// Assert that overridden XmlTagNames are unique.
								// Duplicate tags trip this assert in debug builds. In release
								// builds Dictionary.Add throws ArgumentException for the second
								// one.
								Debug.Assert(derivedClasses.ContainsKey(xmlTagName) == false);
								derivedClasses.Add(xmlTagName, derivedClassInfo);
							}
						}
					}
				}
			}
		}

		/// <inheritDoc />
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) 
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) 
				throw new ArgumentNullException("reader");
			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null) 
				throw new ArgumentNullException("sourceRolePlayer");
			Debug.Assert(partition != null);
	    	if (partition == null) 
				throw new ArgumentNullException("partition");

			Moniker moniker = null;
			if ((serializationContext.Result.Failed == false) && (reader.EOF == false) && (reader.NodeType == XmlNodeType.Element))
			{
				string xmlTagNameToCheck = reader.LocalName;
				// An exact moniker tag match creates the moniker here. Otherwise a derived class's
				// moniker tag is looked up in the same lazy way as in TryCreateInstance.
				if (string.Compare(xmlTagNameToCheck, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{	// Check to see if reader is positioned on the MonikerTagName of an inheriting type we know about.
					if (this.derivedClassMonikers == null)
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClassMonikers != null);
					DomainClassInfo derivedClass = null;
					if (derivedClassMonikers.TryGetValue(xmlTagNameToCheck, out derivedClass) && 
						derivedClass != null)
					{
						FeatureModelSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as FeatureModelSerializer;
						Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						moniker = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return moniker;
		}

		/// <inheritDoc />
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// The attribute is read with the source role player passed as the element, since the
			// referenced FeatureModel is not known yet.
			String monikerString = FeatureModelDSLSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, this.MonikerAttributeName);
			// A missing or empty reference is an error. Null is returned, so no moniker is created
			// for this reference.
			if (string.IsNullOrEmpty(monikerString))
			{	// Raise error and fail - root element monikers are required.
				FeatureModelDSLSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null; 
			}
			DomainRelationshipXmlSerializer domainRelXmlSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
			Debug.Assert(domainRelXmlSerializer != null, "Cannot find serializer for DomainRelationship with Id " + relDomainClassId + "!");
			// The relationship serializer turns the string into a Moniker in the store, qualified
			// relative to the source role player, for resolution during fix-up.
			Moniker updatedMoniker = domainRelXmlSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, FeatureModel.DomainClassId, monikerString, partition.Store);
			// Location, line and column let resolution errors point back to the XML. Line data is
			// only available when the reader implements IXmlLineInfo.
			updatedMoniker.Location = serializationContext.Location;
			IXmlLineInfo lineInfo = reader as IXmlLineInfo;
			if (lineInfo != null)
			{
				updatedMoniker.Line = lineInfo.LineNumber;
				updatedMoniker.Column = lineInfo.LinePosition;
			}
			return updatedMoniker;
		}
		
		/// <summary>
		/// Constructs lookup table of derived classes for fast access. 
		/// </summary>
		/// <param name="domainDataDirectory">DomainDataDirectory</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(this.derivedClassMonikers == null);
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo baseDomainClass = domainDataDirectory.GetDomainClass(FeatureModel.DomainClassId);
			Debug.Assert(baseDomainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> foundDerivations = baseDomainClass.AllDescendants;
			if (foundDerivations != null)
			{
				foreach (DomainClassInfo derivedClassInfo in foundDerivations)
				{	// Only add this class if it has a MonikerTagName.
					DomainClassXmlSerializer domainXmlSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
					if (domainXmlSerializer != null)
					{
						string monikerTagName = domainXmlSerializer.MonikerTagName;
						if (string.IsNullOrEmpty(monikerTagName) == false)
						{	// Assert that overridden MonikerTagNames are unique.
							Debug.Assert(derivedClassMonikers.ContainsKey(monikerTagName) == false);
							derivedClassMonikers.Add(monikerTagName, derivedClassInfo);
						}
					}
				}
			}
		}

		/// <inheritDoc />
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) 
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) 
				throw new ArgumentNullException("element");
			Debug.Assert(writer != null);
			if (writer == null)
				throw new ArgumentNullException("writer");
			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null) 
				throw new ArgumentNullException("sourceRolePlayer");
			Debug.Assert(relSerializer != null);
			if (relSerializer == null) 
				throw new ArgumentNullException("relSerializer");
			// The relationship serializer produces the reference text. The result is
			// `<featureModelMoniker name="…"/>`, which CreateMonikerInstance reads back.
			string monikerString = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
			Debug.Assert(string.IsNullOrEmpty(monikerString) == false);
			writer.WriteStartElement(this.MonikerTagName);
			FeatureModelDSLSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, this.MonikerAttributeName, monikerString);
			writer.WriteEndElement();
		}

		/// <inheritDoc />
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings) {
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) 
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) 
				throw new ArgumentNullException("element");
			Debug.Assert(writer != null);
			if (writer == null) 
				throw new ArgumentNullException("writer");

			#region Write root element tag
			// A namespace is written only when settings are given with a non-empty target
			// namespace. The domain model namespaces are then declared on this root element.
			if (rootElementSettings != null && string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace) == false)
			{
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
				SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(this.XmlTagName);
			}
			#endregion
			#region Write Version attribute if necessary
			// ToString(4) writes all four version parts, e.g. 1.0.0.0. It throws ArgumentException
			// if the Version lacks build or revision components.
			if (rootElementSettings != null && rootElementSettings.Version != null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			#endregion
			#region Write element attributes
			WritePropertiesAsAttributes(serializationContext, element, writer);
			#endregion
			#region Write element extensions if serializing root element
			// Extensions are written only when rootElementSettings is supplied, i.e. when this
			// element is written as the document root.
			if (rootElementSettings != null && serializationContext.Result.Failed == false)
			{
				FeatureModelDSLSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
			}
			#endregion
			#region Write child elements
			if (serializationContext.Result.Failed == false)
			{
				// Child writing is skipped after a failure, but the end tag below is still written
				// so the open element is closed.
				WriteElements(serializationContext, element, writer);
	        }		
			#endregion
			writer.WriteEndElement();
		}
		
		/// <summary>
		/// Write out XML attributes for text/integer properties.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="element">ModelElement for which to write out properties.</param>
		/// <param name="writer">XmlWriter for serialized document.</param>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer) 
		{	
			#region Check base class property/attribute handling
			base.WritePropertiesAsAttributes(serializationContext, element, writer);
			#endregion
			FeatureModel targetElement = element as FeatureModel;
			Debug.Assert(targetElement != null, "Expecting an instance of FeatureModel");
			string stringValue;
			#region Handle Name
			if (serializationContext.Result.Failed == false)
			{
				// Name is written even when empty. Description and ParentFeatureModelFile are
				// written only when non-empty, so on reading they keep their defaults.
				stringValue = targetElement.Name;
				if (serializationContext.Result.Failed == false)
				{
					FeatureModelDSLSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "name", stringValue);
				}
			}
			#endregion
			#region Handle Description
			if (serializationContext.Result.Failed == false)
			{
				stringValue = targetElement.Description;
				if (serializationContext.Result.Failed == false)
				{
					if (string.IsNullOrEmpty(stringValue) == false)
						FeatureModelDSLSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "description", stringValue);
				}
			}
			#endregion
			#region Handle ParentFeatureModelFile
			if (serializationContext.Result.Failed == false)
			{
				stringValue = targetElement.ParentFeatureModelFile;
				if (serializationContext.Result.Failed == false)
				{
					if (string.IsNullOrEmpty(stringValue) == false)
						FeatureModelDSLSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "parentFeatureModelFile", stringValue);
				}
			}
			#endregion
		}
		
		/// <summary>
		/// Write out XML child elements for embedded/linked elements.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="element">ModelElement for which to write out properties.</param>
		/// <param name="writer">XmlWriter for serialized document.</param>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer) 
		{
			#region Check base class child element handling
			base.WriteElements(serializationContext, element, writer);
			#endregion
			FeatureModel targetElement = element as FeatureModel;
			Debug.Assert(targetElement != null, "Expecting an instance of FeatureModel!");
			if (serializationContext.Result.Failed == false)
				WriteChildElements(serializationContext, targetElement, writer);
		}
		
		private static void WriteChildElements(SerializationContext serializationContext, FeatureModel element, XmlWriter writer)
		{
			#region Check for and write child elements
			// The links are written in the collection's order. With no links, no wrapper is
			// written, and reading the file back leaves the collection empty.
			ReadOnlyCollection<FeatureModelHasFeatureModelElements> linksToFeatureModelElements = FeatureModelHasFeatureModelElements.GetLinksToFeatureModelElements(element);
			if ((serializationContext.Result.Failed == false) && (linksToFeatureModelElements.Count > 0))
			{
				writer.WriteStartElement("featureModelElements");
				Type shortFormRelType = typeof(FeatureModelHasFeatureModelElements);
				foreach (FeatureModelHasFeatureModelElements link in linksToFeatureModelElements)
				{
					// Stops writing entries after a failure, while still closing the wrapper
					// below.
					if (serializationContext.Result.Failed) break;
					// A link of a derived relationship type is written in long form by its own
					// serializer. A link of the exact base type is written as just its target
					// element. This matches the two branches used when reading.
					if (link.GetType() != shortFormRelType)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(link.GetDomainClass().Id);
						Debug.Assert(serializer != null, "Cannot find serializer for " + link.GetDomainClass().Name + "!");
						serializer.Write(serializationContext, link, writer);
					}
					else
					{
						ModelElement linkedElement = link.FeatureModelElement;
						DomainClassXmlSerializer elementSerializer = serializationContext.Directory.GetSerializer(linkedElement.GetDomainClass().Id);
						Debug.Assert(elementSerializer != null, "Cannot find serializer for " + linkedElement.GetDomainClass().Name + "!");				
						elementSerializer.Write(serializationContext, linkedElement, writer);
					}
				}
				writer.WriteEndElement();
			}
			#endregion
		}
		#endregion

		#region Fully-Resolved Model Name
		/// <summary>
		/// Create a serialization-context specific fully qualified model element name.
		/// </summary>
		/// <param name="directory">DomainXmlSerializerDirectory for which this name is being calculated.</param>
		/// <param name="element">ModelElement instance to calculate Moniker Id in the current serialization context.</param>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element) 
		{ 
			Debug.Assert(directory != null);
			if (directory == null) 
				throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) 
				throw new ArgumentNullException("element");
			FeatureModel targetElement = element as FeatureModel;
			Debug.Assert(targetElement != null, "Expecting an instance of FeatureModel!");

			// The model's Name is always the last path segment of the result.
			String qualifiedNameSoFar = targetElement.Name;

			string qualifiedOfSelf = null;
			// A model with no embedding element is a root and gets a name of the form "/Name".
			ModelElement embeddor = DomainClassInfo.FindEmbeddingElement(targetElement);
			if (embeddor != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(embeddor.GetDomainClass().Id);
				Debug.Assert(serializer != null, "Cannot find serializer for " + embeddor.GetDomainClass().Name + "!");
				qualifiedOfSelf = serializer.CalculateQualifiedName(directory, embeddor);
			}
			// Example: root model "Cars" gives "/Cars". If the embedder's name is already fully
			// qualified it is used unchanged, e.g. "/Lib/Cars"; otherwise a leading slash is
			// added, e.g. "Lib" also gives "/Lib/Cars".
			if (String.IsNullOrEmpty(qualifiedOfSelf))
				return String.Format(CultureInfo.CurrentCulture,"/{0}", qualifiedNameSoFar);

			if (SimpleMonikerResolver.IsFullyQualified(qualifiedOfSelf))
				return String.Format(CultureInfo.CurrentCulture,"{0}/{1}", qualifiedOfSelf, qualifiedNameSoFar);
			else
				return String.Format(CultureInfo.CurrentCulture,"/{0}/{1}", qualifiedOfSelf, qualifiedNameSoFar);
		}
		#endregion
		
		#region Fix-Up Phase
		/// <summary>
		/// Returns the portion of a fully qualified name that explains
		/// a resolution context, if any, for the given element.
		/// Looks for an embedding element and returns its moniker qualifier,
		/// or returns an empty string.
		/// </summary>
		/// <param name="directory">DomainXmlSerializerDirectory for which this name is being calculated.</param>
		/// <param name="element">ModelElement instance to calculate the Moniker Id qualifier.</param>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) 
				throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) 
				throw new ArgumentNullException("element");
			FeatureModel targetElement = element as FeatureModel;
			Debug.Assert(targetElement != null, "Expecting an instance of FeatureModel!");
			// The qualifier comes entirely from the chain of embedding elements. This model adds
			// nothing of its own.
			ModelElement embeddor = DomainClassInfo.FindEmbeddingElement(targetElement);
			if (embeddor != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(embeddor.GetDomainClass().Id);
				Debug.Assert(serializer != null, "Cannot find serializer for " + embeddor.GetDomainClass().Name + "!");
				return serializer.GetMonikerQualifier(directory, embeddor);
			}
			// A model that is not embedded in anything has an empty qualifier.
			return string.Empty;
		}
		#endregion
	}
}
