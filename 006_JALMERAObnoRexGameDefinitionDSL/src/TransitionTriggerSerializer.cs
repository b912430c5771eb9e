namespace JALMERA.ObnoRex.GameDefinitionDSL
{
	#region Using directives

	using System;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Xml;

	using Microsoft.VisualStudio.Modeling;

    #endregion // Using directives

	/// <summary>
	/// TransitionTrigger serializer class.
	/// This class is responsible for serializing and deserializing instances of TransitionTrigger.
	/// Since TransitionTrigger is abstract, reading and creating instances is dispatched to the serializers
	/// of its concrete derived classes.
	/// </summary>
	public class TransitionTriggerSerializer : DomainClassXmlSerializer
	{
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

        #region Constructor

		/// <summary>
		/// TransitionTrigger serializer constructor.
		/// </summary>
        public TransitionTriggerSerializer()
		{
		}

        #endregion // Constructor

        #region XmlTagName and MonikerTagName

		/// <summary>
		/// Read Only Property: Tag name for this class (this is in the xml element)
		/// </summary>
        public override string XmlTagName
		{
            [DebuggerStepThrough]
            get
			{ 
				// Abstract classes should not expose this capability.
				return String.Empty;
			}
		}

		/// <summary>
		/// Read Only Property: Tag name for this class's moniker (this is in the xml element's refs attribute of the owner element)
		/// </summary>
        public override string MonikerTagName
		{
            // Empty for the same reason: the moniker lookup table skips empty tags, so no moniker
            // element is matched to this abstract class.
            [DebuggerStepThrough]
            get 
			{
				// Abstract classes should not expose this capability.
				return String.Empty;
			}
		}

        /// <summary>
		/// Read Only Property: Name of moniker attribute (this is in the xml element's refs attribute of the owner element)
		/// </summary>
        public override string MonikerAttributeName
		{
            [DebuggerStepThrough]
            get { return String.Empty; }
		}
		
        #endregion // XmlTagName and MonikerTagName

        #region Read/ReadPropertiesFromAttributes/ReadElements

		/// <summary>
		/// Read Method: Read an element from Xml text
		/// </summary>
		/// <param name="serializationContext">Serialization context containing information such as errors, model resolver, serialized data directory</param>
		/// <param name="element">Model element to read into; null if this method should create the element</param>
		/// <param name="reader">XmlReader positioned at the element to be read</param>
        public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Unreachable code. The only case we call Read on an abstract serializer class is from TryCreateInstance where
			// its child class is read (a child serializer will override TryCreateInstance).
			throw new NotSupportedException();
		}

		/// <summary>
		/// Virtual Method: Read the properties of this class from serialized attributes
		/// </summary>
		/// <param name="serializationContext">Serialization context containing information such as errors, model resolver, serialized data directory</param>
		/// <param name="element">Model element instance read from XML</param>
		/// <param name="reader">XmlReader positioned at the element to be read</param>
        protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}

		/// <summary>
		/// Virtual Method: Read the elements of this class. Does nothing unless overridden.
		/// </summary>
		/// <param name="serializationContext">Serialization context containing information such as errors, model resolver, serialized data directory</param>
		/// <param name="element">Model element instance read from XML</param>
		/// <param name="reader">XmlReader positioned at the element to be read</param>
        protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}

        #endregion // Read/ReadPropertiesFromAttributes/ReadElements

        #region TryCreateInstance/CreateInstance/ConstructDerivedClassesLookupTable

		/// <summary>
		/// Try Create Instance Method: Invoked by Global Serializer Only.
		/// Determines which serializer should handle the specified element, then dispatches to instance-based CreateInstance on it.
		/// Does not check Failed property of the SerializationContext before deserializing the file.
		/// If the element should not be read, null is returned.
		/// Since this is an abstract class, the derived classes serializer handles the consumption of the xml.
		/// </summary>
		/// <param name="serializationContext">Serialization context containing information such as errors, model resolver, serialized data directory</param>
		/// <param name="reader">XmlReader positioned at the element to be read. CreateInstance will read this element entirely, including any child model elements.</param>
		/// <param name="partition">The Partition that should store the newly instantiated element.</param>
        public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);

			// The Debug.Assert checks only fire in debug builds; these explicit checks keep the
			// same null preconditions in release builds.
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null)
				throw new ArgumentNullException("partition");

            ModelElement retVal = null;
			// Nothing is read when an earlier step has already failed, the reader is at end of
			// input, or it is not on an element node; null is returned and the reader is left
			// where it was.
			if(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string tagName = reader.LocalName;

				// Create lookup hashtable for derived classes the first time we read an element
				if(derivedClasses == null)
					ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory); 
				Debug.Assert(derivedClasses != null);

				// Look up tag name
				DomainClassInfo derivedClass = null; 
				// A tag that no concrete descendant claims leaves retVal null, so an unknown
				// element is reported as not handled here instead of raising an error; the caller
				// decides what to do with it.
				if(derivedClasses.TryGetValue(tagName, out derivedClass)
					&& derivedClass != null)
				{
					// The cast requires every derived serializer to inherit from
					// TransitionTriggerSerializer; if one does not, childSerializer is null and
					// the call below throws NullReferenceException in a release build, where the
					// assert is compiled out.
					TransitionTriggerSerializer childSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as TransitionTriggerSerializer;
					Debug.Assert(childSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
					// The child serializer consumes the whole element, including its children, so
					// the reader is left past this element when the call returns.
					retVal = childSerializer.CreateInstance(serializationContext, reader, partition);
				}
			}
			return retVal;
		}

		/// <summary>
		/// Create Instance Method: Invoked by serializers recursively (no direct global entry point).
		/// Serializes TransitionTrigger from xml if possible. Must be overridden, in Classes derived from this Class, to do the instance-specific (not recursive) work required to
		/// deserialize the element of this class.
		/// </summary>
		/// <param name="serializationContext">Serialization context containing information such as errors, model resolver, serialized data directory</param>
		/// <param name="reader">XmlReader positioned at the element to be read. CreateInstance will read this element entirely, including any child model elements.</param>
		/// <param name="partition">The Partition that should store the newly instantiated element.</param>
        protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// This is an abstract class, the user must override this function in a derived class with a non-abstract meta class and
			// then call the base class TryCreateInstance.
			// Unreachable code. The only case we call Read on the abstract class is from TryCreateInstance, which always over-rides this functionality.
            throw new NotSupportedException();
		}

		/// <summary>
		/// Constructs a dictionary of tag names to DomainClassInfos
		/// </summary>
		/// <param name="serializationContext">Serialization context containing information such as errors, model resolver, serialized data directory</param>
		/// <param name="domainDataDirectory">Domain Data Directory from the partition or resource storage in which the root element is to be created.</param>
        private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClasses == null);
			// Keys are compared with the current culture and are case-sensitive, so a tag must
			// match the derived serializer's XmlTagName exactly as written.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo myDomainClass = domainDataDirectory.GetDomainClass(TransitionTrigger.DomainClassId);
			Debug.Assert(myDomainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> children = myDomainClass.AllDescendants;
			if(children != null)
			{
				foreach(DomainClassInfo descendant in children)
				{
					System.Type implementationClass = descendant.ImplementationClass;
					// Only concrete descendants are indexed; an abstract one never reaches
					// CreateInstance, since its serializer throws NotSupportedException from
					// there, as this class does.
					if(!implementationClass.IsAbstract) // Ignore abstract domain classes, they don't have an XmlTagName
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(descendant.Id);
						if(serializer != null)
						{
							string tag = serializer.XmlTagName;
							// Serializers reporting a null or empty tag, like this abstract one,
							// are left out so they can never be chosen by tag name.
							if (!string.IsNullOrEmpty(tag))
							{
								// Two concrete descendants with the same tag trip this assert in
								// debug builds; in release builds Dictionary.Add throws
								// ArgumentException and loading stops.
								Debug.Assert(!derivedClasses.ContainsKey(tag));
								derivedClasses.Add(tag, descendant); 
							}
						}
					}
				}
			}
		}

        #endregion // TryCreateInstance/CreateInstance/ConstructDerivedClassesLookupTable

        #region TryCreateMonikerInstance/CreateMonikerInstance/ConstructDerivedClassMonikersLookupTable

		/// <summary>
		/// Global Entry Point: Try Create Moniker Instance Method: Invoked by Global Serializer Only.
        /// Determines which serializer can handle the specfied element or moniker, then dispatches to instance based TryCreateMonikerInstance on it.
		/// </summary>
		/// <param name="serializationContext">Serialization context containing information such as errors, model resolver, serialized data directory</param>
		/// <param name="reader">XmlReader positioned at the element defining the moniker. This method will read this element entirely, including any child moniker elements.</param>
        /// <param name="sourceRolePlayer">Parent model element containing the embedding relationship.</param>
        /// <param name="relDomainClassId">Domain class id for the embedding relationship.</param>
        /// <param name="partition">Partition for the new element</param>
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

            Moniker retVal = null;
			// Same guard as for element creation: a failed context, end of input or a non-element
			// node leaves the reader untouched and returns null.
			if(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string tagName = reader.LocalName;

				// Create lookup hashtable for derived classes the first time we read an element
				if(derivedClassMonikers == null)
					ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory); 
				Debug.Assert(derivedClassMonikers != null);

				// Look up tag name
				DomainClassInfo derivedClass = null; 
				// An unknown moniker tag yields a null moniker instead of an error.
				if(derivedClassMonikers.TryGetValue(tagName, out derivedClass)
					&& derivedClass != null)
				{
					// As with elements, every derived serializer must inherit from this class for
					// the cast to succeed; otherwise the call below throws NullReferenceException
					// once asserts are compiled out.
					TransitionTriggerSerializer childSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as TransitionTriggerSerializer;
					Debug.Assert(childSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
					retVal = childSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
			}
			return retVal;
        }
		
		/// <summary>
		/// Recursable Method: Invoked by derived classes containing this serializer as a role player via TryCreateMonikerInstance to
		/// dispatch the creation of a moniker (MonikerizedElement) for a derived class of ones own domain class.
		/// Must be overridden if this domain class is abstract.
		/// </summary>
		/// <param name="serializationContext">Serialization context containing information such as errors, model resolver, serialized data directory</param>
		/// <param name="reader">XmlReader positioned at the element defining the moniker. This method will read this element entirely, including any child moniker elements.</param>
        /// <param name="sourceRolePlayer">Parent model element containing the embedding relationship.</param>
        /// <param name="relDomainClassId">Domain class id for the embedding relationship.</param>
        /// <param name="partition">Partition for the new element</param>
        protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
        {
			// This is an abstract class, the user must override this function in a derived class with a non-abstract meta class and
			// then call the base class TryCreateMonikerInstance.
			// Unreachable code. The only case we call CreateMonikerInstance on the abstract class is from TryCreateMonikerInstance, which always over-rides this functionality.
            throw new NotSupportedException();
        }

		/// <summary>
		/// Constructs a dictionary of tag names to DomainClassInfos
		/// </summary>
		/// <param name="serializationContext">Serialization context containing information such as errors, model resolver, serialized data directory</param>
		/// <param name="domainDataDirectory">Domain Data Directory from the partition or resource storage in which the root element is to be created.</param>
        private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClassMonikers == null);
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo myDomainClass = domainDataDirectory.GetDomainClass(TransitionTrigger.DomainClassId);
			Debug.Assert(myDomainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> children = myDomainClass.AllDescendants;
			if(children != null)
			{
				// Unlike the element table, abstract descendants are not skipped here; a
				// descendant is left out only when its serializer reports a null or empty
				// MonikerTagName, as this class's own serializer does.
				foreach(DomainClassInfo descendant in children)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(descendant.Id);
					if(serializer != null)
					{
						string tag = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(tag))
						{
							// A repeated moniker tag asserts in debug builds and makes
							// Dictionary.Add throw ArgumentException in release builds.
							Debug.Assert(!derivedClassMonikers.ContainsKey(tag));
							derivedClassMonikers.Add(tag, descendant); 
						}
					}
				}
			}
		}

        #endregion // TryCreateMonikerInstance/CreateMonikerInstance/ConstructDerivedClassMonikersLookupTable

        #region WriteMoniker

		/// <summary>
		/// Write Moniker Method: Write a serialization of the moniker of this element to Xml. A moniker is a short reference (rather than the complete serialization of the element) allowing it to
		/// be resolved to an actual element on deserialization (getting the element from the global data store rather than a file or ancestor element.
		/// Generates the warning to indicate that the element can not be monikerized. 
		/// </summary>
		/// <param name="serializationContext">Serialization context containing information such as errors, model resolver, serialized data directory</param>
		/// <param name="element">Model element to write moniker for</param>
		/// <param name="writer">XmlTextWriter to write XML with which must be positioned on an element tag</param>
		/// <param name="sourceRolePlayer">The model element containing the embedding relationship for this element</param>
		/// <param name="relSerializer">The serializer for the embedding relationship</param>
        public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Generate appropriate serialization messages.
			GameDefinitionDSLSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "TransitionTrigger");
		}

        #endregion // WriteMoniker

        #region Write/WriteElements/WritePropertiesAsAttributes

		/// <summary>
		/// Write Method: Writes complete TransitionTrigger and all its children to the provided XmlTextWriter in their serialized format.
		/// Not supported on this abstract serializer.
		/// </summary>
		/// <param name="serializationContext">Serialization context containing information such as errors, model resolver, serialized data directory</param>
		/// <param name="element">Model element to serialize</param>
		/// <param name="writer">XmlTextWriter to write XML with which must be positioned on an element tag</param>
		/// <param name="rootElementSettings">null if element is not a root element</param>
        public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// Unreachable code. The only case we can call this on the abstract serializer class is from a root relationship (a ModelRoot) 
			// that has TransitionTrigger as a root element. A new serializer for TransitionTrigger will be generated which will override
			// this member.
			throw new NotSupportedException();
		}

		/// <summary>
		/// Writes all properties of TransitionTrigger that are to be serialized as Xml attributes in their serialized format.
		/// This is invoked after the start tag of the element that needs to be written in the Xml file has already been written.
		/// </summary>
		/// <param name="serializationContext">Serialization context containing information such as errors, model resolver, serialized data directory</param>
		/// <param name="element">Model element to serialize</param>
		/// <param name="writer">XmlWriter to write XML with which must be positioned on an element tag</param>
        protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
		}

		/// <summary>
		/// Override in derived classes to write serialized versions of all properties and embedded elements of this class.
		/// The base class doesn't contribute anything.
		/// </summary>
		/// <param name="serializationContext">Serialization context containing information such as errors, model resolver, serialized data directory</param>
		/// <param name="element">Model element to serialize</param>
		/// <param name="writer">XmlTextWriter to write XML with which must be positioned on an element tag</param>
        protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// Default implementation - do nothing.
		}

        #endregion // Write/WriteElements/WritePropertiesAsAttributes

        #region CalculateQualifiedName/GetMonikerQualifier

		/// <summary>
		/// Calculates the qualified name of the model element to be used while generating a moniker for that element.
		/// Cannot be monikerized. Calculates the qualified name of the owning 'Transition' if it exists.
		/// </summary>
		/// <param name="directory">The serializer directory for the current storage</param>
		/// <param name="element">Model element to calculate qualified name for</param>
		/// <returns>String containing qualified name</returns>
        public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);

			if (directory == null)
				throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");

			// This object is not monikerizable
			TransitionTrigger instance = element as TransitionTrigger;
			Debug.Assert(instance != null, "Expecting an instance of TransitionTrigger!");

			// The trigger has no name of its own, so it takes its qualified name from the owning
			// Transition; a trigger with no owning Transition gets an empty string.
			ModelElement parentElement = instance.Transition;
			if (parentElement != null)
			{
				// Find the serializer of this object's parent and delegate to it
				DomainClassXmlSerializer parentSerializer = directory.GetSerializer(parentElement.GetDomainClass().Id);
				Debug.Assert(parentSerializer != null, "Cannot find serializer for " + parentElement.GetDomainClass().Name + "!");
				// The parent serializer is looked up by the parent's runtime domain class, so a
				// subclass of Transition with its own serializer supplies its own naming rules.
				return parentSerializer.CalculateQualifiedName(directory, parentElement);
			}
			return string.Empty;
		}

		/// <summary>
		/// Returns the moniker qualifier of the owning 'Transition' if it exists.
		/// </summary>
		/// <param name="directory">The serializer directory for the current storage</param>
		/// <param name="element">Model element to calculate qualified name for</param>
		/// <returns>String containing qualified name</returns>
        public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);

			if (directory == null)
				throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");

			// This object is not monikerizable
			TransitionTrigger instance = element as TransitionTrigger;
			Debug.Assert(instance != null, "Expecting an instance of TransitionTrigger!");

			// The qualifier follows the same rule as the qualified name: it comes from the owning
			// Transition, or is empty when there is none.
			ModelElement parentElement = instance.Transition;
			if (parentElement != null)
			{
				// Find the serializer of this object's parent and delegate to it
				DomainClassXmlSerializer parentSerializer = directory.GetSerializer(parentElement.GetDomainClass().Id);
				Debug.Assert(parentSerializer != null, "Cannot find serializer for " + parentElement.GetDomainClass().Name + "!");
				// Delegating to the parent's serializer keeps the trigger's qualifier the same as
				// its owning Transition's.
				return parentSerializer.GetMonikerQualifier(directory, parentElement);
			}
			return string.Empty;
		}

        #endregion // CalculateQualifiedName/GetMonikerQualifier
    }
}
