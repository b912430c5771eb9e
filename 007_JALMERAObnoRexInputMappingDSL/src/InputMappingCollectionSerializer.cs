/*
 * Reads and writes InputMappingCollection model elements as XML and resolves references to them as
 * name-based monikers. Reading starts at ReadRootElement, which checks the dslVersion attribute
 * and may wrap the reader in a schema-validating reader before calling Read. Read restores
 * attributes through ReadPropertiesFromAttributes, then walks child elements through ReadElements,
 * which hands each item under an inputMappings element to the serializer registered for its domain
 * class. Writing mirrors this: WriteRootElement builds root settings and calls Write, which emits
 * attributes and then child mappings. Two dictionaries, built on first need, map derived classes'
 * tag names to their class info, so an element or moniker tagged by a subclass is created by that
 * subclass's serializer.
 */
namespace JALMERA.ObnoRex.InputMappingDSL
{
	using System;
	using System.Collections.ObjectModel;
	using System.Collections.Generic;
	using System.Diagnostics;
	using System.Globalization;
	using System.Xml;
	using System.Xml.Schema;
	using Microsoft.VisualStudio.Modeling;
	
	/// <summary>
	/// Provides XML serialization behavior for InputMappingCollection instances.
	/// </summary>
	public class InputMappingCollectionSerializer : DomainClassXmlSerializer
	{
		/// <summary>
		/// Filled by ConstructDerivedClassesLookupTable on the first TryCreateInstance call whose
		/// tag is not this class's own. It maps each concrete descendant's XmlTagName to its
		/// DomainClassInfo, comparing with the current culture.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		/// <summary>
		/// Same idea for moniker tags, filled by ConstructDerivedClassMonikersLookupTable the first
		/// time TryCreateMonikerInstance needs it, and reused after that.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		
		/// <summary>
		/// Contructor for InputMappingCollectionSerializer.
		/// </summary>
		public InputMappingCollectionSerializer()
		{
		}

		/// <summary>
		/// Element name that TryCreateInstance compares against reader.LocalName and that Write
		/// emits. A subclass serializer overrides it, which is how its tag gets into the
		/// derived-class lookup table.
		/// </summary>
		public override string XmlTagName
		{
			// DebuggerStepThrough keeps the debugger from stepping into this one-line getter.
			[DebuggerStepThrough]
			get { return "inputMappingCollection"; }
		}
		
		/// <summary>
		/// Tag of the empty element that WriteMoniker writes for a reference and that
		/// TryCreateMonikerInstance recognises when reading one back.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get { return "inputMappingCollectionMoniker"; }
		}
		
		/// <summary>
		/// Attribute that holds the reference text inside a moniker element. CreateMonikerInstance
		/// reads it and WriteMoniker writes it, so both sides must use the same name.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return "name"; }
		}
		
		#region Methods for Read

		#region Read

		/// <summary>
		/// Deserialization routine called to restore an instance from Xml.
		/// </summary>
		/// <param name="serializationContext">Serialization context (not null).</param>
		/// <param name="element">Element to restore xml state into (if null, create instance from factory).</param>
		/// <param name="reader">Reader to restore state from (not null).</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Each argument is checked twice: the assert stops a debug build at the call site, and
			// the exception stops a release build from going on with a null.
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			
			// Preconditions are ok.
			
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			// Child elements are walked only when reading the attributes recorded no failure.
			// After an error, the closing Skip below still runs so that the reader leaves this
			// element.
			if (!serializationContext.Result.Failed)
			{
				// An empty element has no children to visit, so the loop is bypassed and only the
				// final Skip moves the reader on.
				if (!reader.IsEmptyElement)
				{
					// Move to first child.
					SerializationUtilities.SkipToFirstChild(reader);

					// Restore non-property elements until we fail, or reader.Eof, or we reach next sibling.
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						// ReadElements consumes the elements it recognises. If the reader is still
						// on an element afterwards, that element was not consumed and is reported
						// as unexpected.
						ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
						{
							// Unrecognized element in our namespace.
							InputMappingDSLSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							// Skipping the unrecognised element makes the loop progress; without
							// it the loop would meet the same element again on every pass.
							SerializationUtilities.Skip(reader);
						}
					}
				}
			}
			
			// Move to next child
			SerializationUtilities.Skip(reader);
			return;
		}

		#endregion
		
		#region ReadPropertiesFromAttributes
		
		/// <summary>
		/// Reads the attributes name, applyOnlyIfControllerIsDisconnected, targetPlayers and
		/// namespace into the instance. Each block runs only if no failure has been recorded yet.
		/// An absent attribute leaves its property untouched, and a value that cannot be converted
		/// is reported through IgnoredPropertyValue and also left unapplied, without stopping the
		/// read.
		/// </summary>
		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// element is expected to be an InputMappingCollection. The assert fires only in debug
			// builds, and any other type would make instance null here.
			InputMappingCollection instance = element as InputMappingCollection;
			Debug.Assert(instance != null, "Expecting an instance of InputMappingCollection");

			if (!serializationContext.Result.Failed)
			{
				// Name attribute
				String attrVal = reader.GetAttribute("name");
				// A null attribute means the attribute is absent from the XML, so the property
				// keeps the value it had when the instance was created.
				if(attrVal != null)
				{
					string propValue;
					// The attribute text is unescaped first and then converted to the property
					// type by TryGetValue, which signals success through its return value.
					if (SerializationUtilities.TryGetValue(SerializationUtilities.UnescapeXmlString(attrVal), out propValue))
					{
						instance.Name = propValue;
					}
					else
					{
						InputMappingDSLSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "name", typeof(String), attrVal);
					}
				}
			}
			
			
			if (!serializationContext.Result.Failed)
			{
				// ApplyOnlyIfControllerIsDisconnected attribute
				String attrVal = reader.GetAttribute("applyOnlyIfControllerIsDisconnected");
				if(attrVal != null)
				{
					// Same pattern with a bool target: if conversion fails, the message names the
					// attribute, the bool type and the raw text.
					bool propValue;
					if (SerializationUtilities.TryGetValue(SerializationUtilities.UnescapeXmlString(attrVal), out propValue))
					{
						instance.ApplyOnlyIfControllerIsDisconnected = propValue;
					}
					else
					{
						InputMappingDSLSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "applyOnlyIfControllerIsDisconnected", typeof(bool), attrVal);
					}
				}
			}
			
			
			if (!serializationContext.Result.Failed)
			{
				// TargetPlayers attribute
				String attrVal = reader.GetAttribute("targetPlayers");
				if(attrVal != null)
				{
					// Players is converted in the same way. On failure the message reports
					// typeof(Players), so the user sees which type was expected.
					Players propValue;
					if (SerializationUtilities.TryGetValue(SerializationUtilities.UnescapeXmlString(attrVal), out propValue))
					{
						instance.TargetPlayers = propValue;
					}
					else
					{
						InputMappingDSLSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "targetPlayers", typeof(Players), attrVal);
					}
				}
			}
			
			
			if (!serializationContext.Result.Failed)
			{
				// Namespace attribute
				String attrVal = reader.GetAttribute("namespace");
				if(attrVal != null)
				{
					String propValue;
					if (SerializationUtilities.TryGetValue(SerializationUtilities.UnescapeXmlString(attrVal), out propValue))
					{
						instance.Namespace = propValue;
					}
					else
					{
						InputMappingDSLSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "namespace", typeof(String), attrVal);
					}
				}
			}
			
			
			
		}
		
		#endregion
		
		#region ReadElements
		
		/// <summary>
		/// Read any child element serialization.
		/// </summary>
		/// <param name="serializationContext">Serialization context (not null).</param>
		/// <param name="element">Element being restored (not null).</param>
		/// <param name="reader">Reader being read from (not null).</param>
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Only one kind of child is recognised, so this just forwards to ReadChildElements
			// while the reader sits on an element and nothing has failed. Because the method is
			// virtual, a derived serializer can recognise more.
			InputMappingCollection instance = element as InputMappingCollection;
			Debug.Assert(instance != null, "Expecting an instance of InputMappingCollection!");
			
			// Read child elements.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element) ReadChildElements(serializationContext, instance, reader);
			
		}
		
		
		
		
		/// <summary>
		/// Handles the inputMappings wrapper: it enters the wrapper, reads its children through
		/// ReadInputMappingCollectionHasInputMappingsInstances, then skips past it. An element with
		/// any other name is left unconsumed, and that is how Read detects an unexpected element.
		/// </summary>
		private static void ReadChildElements(SerializationContext serializationContext, InputMappingCollection element, XmlReader reader)
		{
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// Restore child elements.
				if (string.Compare(reader.LocalName, "inputMappings", StringComparison.CurrentCulture) == 0)
				{
					// An empty inputMappings element adds no mappings. Skipping it still moves the
					// reader past it.
					if (reader.IsEmptyElement)
					{
						// An empty element. We can skip these.
						SerializationUtilities.Skip(reader);
					}
					else
					{
						// Move to first child.
						SerializationUtilities.SkipToFirstChild(reader);
						// Children are read until a node that is not an element is reached, such
						// as the wrapper's end tag. The following Skip then leaves the wrapper.
						ReadInputMappingCollectionHasInputMappingsInstances(serializationContext, element, reader);
						
						// Move back to parent.
						SerializationUtilities.Skip(reader);
					}
				}
			}
			
			return;
		}
		
		
		
		
		
		/// <summary>
		/// Each child is first offered to the InputMapping serializer as an element to embed. If
		/// that serializer declines, the relationship serializer is asked to create a whole
		/// relationship instance, and if both decline the child is skipped. The loop ends at end of
		/// file, at the first node that is not an element, or once a failure is recorded.
		/// </summary>
		private static void ReadInputMappingCollectionHasInputMappingsInstances(SerializationContext serializationContext, InputMappingCollection element, XmlReader reader)
		{
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// Restore child element instance.
				DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(InputMapping.DomainClassId);
				Debug.Assert(serializer != null, "Cannot find serializer for InputMapping!");
				
				// TryCreateInstance returns null when the tag matches neither InputMapping nor one
				// of its registered subclasses, so null here is not yet an error.
				InputMapping childElement = serializer.TryCreateInstance(serializationContext, reader, element.Partition) as InputMapping;
				if(childElement != null )
				{	
					// The child is linked into the collection before its own content is read.
					element.InputMappings.Add(childElement);
					
					
					// The serializer is looked up again by the created child's actual domain
					// class, so a subclass of InputMapping is read by its own serializer rather
					// than the base one.
					serializer = serializationContext.Directory.GetSerializer(childElement.GetDomainClass().Id);
					Debug.Assert(serializer != null, "Cannot find serializer for " +  childElement.GetDomainClass().Name + "!");
					
					// Reading the child is left to its serializer, and the loop depends on that
					// call moving the reader forward.
					serializer.Read(serializationContext, childElement, reader);
				}
				else
				{
					// Kept so that the exact relationship type can be told apart from its
					// subclasses.
					Type relationshipType = typeof(InputMappingCollectionHasInputMappings);
					
					DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(InputMappingCollectionHasInputMappings.DomainClassId) as DomainRelationshipXmlSerializer;
					Debug.Assert(relSerializer != null, "Cannot find serializer for InputMappingCollectionHasInputMappings!");
					
					// Try restore relationship instance.
					InputMappingCollectionHasInputMappings childRel = relSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as InputMappingCollectionHasInputMappings;
					if(childRel != null)
					{
						// The exact relationship type is expected only in short form, so finding
						// it written in full records ExpectingShortFormRelationship. The instance
						// is still attached and read below. A derived relationship type passes
						// without that message.
						if (childRel.GetType() == relationshipType	)
						{
							// We only allow the relationship to be serialized in short form, i.e., <relationship target="..."/>.
							InputMappingDSLSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(InputMappingCollectionHasInputMappings));
						}
					
						// Assign the source to the element being merged into.
						DomainRoleInfo.SetRolePlayer(childRel, InputMappingCollectionHasInputMappings.InputMappingCollectionDomainRoleId, element);
						
						// Restore children of instance.
						serializer = serializationContext.Directory.GetSerializer(childRel.GetDomainClass().Id);
						Debug.Assert(serializer != null, "Cannot find serializer for " +  childRel.GetDomainClass().Name + "!");
						
						// The serializer for the relationship's actual class reads the rest of its
						// content, and the loop relies on that call to advance the reader.
						serializer.Read(serializationContext, childRel, reader);
					}
					else
					{
						// Skip the unrecognized instance.
						SerializationUtilities.Skip(reader);
					}
				}
			}
		}
		
		
		
		#endregion
		
		#endregion
		
		#region Methods for TryCreateInstance
		
		#region TryCreateInstance

		/// <summary>
		/// Deserialization routine to check if this serializer handles the current state and
		/// create an instance if so.
		/// </summary>
		/// <param name="serializationContext">Serialization context (not null).</param>
		/// <param name="reader">Reader to restore state from (not null).</param>
		/// <param name="partition">Partition in which to create instance (not null).</param>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null) throw new ArgumentNullException("partition");
			
			// Preconditions are ok.
			
			ModelElement element = null;
			// Returns null without consuming input when a failure is recorded, the reader is at
			// end of file, or it is not on an element. Callers such as
			// ReadInputMappingCollectionHasInputMappingsInstances treat null as "not handled
			// here".
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// The tag comparison is culture-aware and case-sensitive. A match creates a new
				// empty InputMappingCollection without reading any of its content.
				if (string.Compare(localName, XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					// Simple top level element - we can restore this directly.
					element = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// More complicated - try to locate a serializer for a derived class.
					if (derivedClasses == null) ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClasses != null);
					DomainClassInfo derivedClassInfo = null;
					// The table is built once per serializer instance and then reused. A tag found
					// in it delegates creation to the derived class's serializer, while a tag that
					// is not found, or maps to null, leaves element null.
					if (derivedClasses.TryGetValue(localName, out derivedClassInfo) && derivedClassInfo != null)
					{
						// The serializer registered for a derived class must itself derive from
						// InputMappingCollectionSerializer, because the as cast gives null
						// otherwise.
						InputMappingCollectionSerializer serializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as InputMappingCollectionSerializer;
						Debug.Assert(serializer != null, "Cannot find serializer for " +  derivedClassInfo.Name + "!");
						
						// Restore this instance.
						element = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			
			return element;
		}
		
		/// <summary>
		/// Create an instance of an element.
		/// </summary>
		/// <param name="serializationContext">Serialization context (not null).</param>
		/// <param name="reader">Reader to restore state from (not null).</param>
		/// <param name="partition">Partition in which to create instance (not null).</param>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Creates an instance in the partition with no property assignments. Read fills in its
			// attributes and children afterwards.
			return new InputMappingCollection(partition, new PropertyAssignment[0]);
		}

		#endregion

		#region ConstructDerivedClassesLookupTable

		/// <summary>
		/// Walks the descendants of InputMappingCollection, skips abstract implementation classes,
		/// and records each one whose registered serializer has a non-empty XmlTagName. A duplicate
		/// tag trips the debug assert, and in a release build Dictionary.Add throws
		/// ArgumentException on it.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// Meant to run once: the caller invokes it only while derivedClasses is still null.
			Debug.Assert(derivedClasses == null);
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(InputMappingCollection.DomainClassId);
			Debug.Assert(domainClass != null, "Cannot find DomainClassInfo for ModelRoot!");

			// If AllDescendants returns null, the table stays empty and no derived tag can ever
			// match.
			ReadOnlyCollection<DomainClassInfo> classes = domainClass.AllDescendants;
			if (classes != null)
			{
				foreach (DomainClassInfo descendent in classes)
				{
					Type implementationClass = descendent.ImplementationClass;
					// An abstract class cannot be instantiated, so it gets no entry under its tag.
					if (implementationClass.IsAbstract) continue;

					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(descendent.Id);
					// A descendant with no registered serializer, or with an empty tag, is left
					// out and so can never be matched by tag.
					if (serializer != null)
					{
						string tagName = serializer.XmlTagName;
						if (!string.IsNullOrEmpty(tagName))
						{
							Debug.Assert(!derivedClasses.ContainsKey(tagName));
							derivedClasses.Add(tagName, descendent);
						}
					}
				}
			}
		}
		#endregion
		
		#region TryCreateMonikerInstance
		
		/// <summary>
		/// Mirrors TryCreateInstance for references. A tag equal to MonikerTagName creates the
		/// moniker here, a tag registered for a derived class delegates to that class's serializer,
		/// and anything else returns null. sourceRolePlayer and relDomainClassId identify the
		/// relationship that the reference belongs to.
		/// </summary>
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
			
			// Preconditions are ok.
			
			Moniker moniker = null;
			// As in TryCreateInstance, nothing is consumed and null is returned after a failure,
			// at end of file, or on a node that is not an element.
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				if (string.Compare(localName, MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					// Simple top level moniker - we can restore this directly.
					moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// More complicated - try to locate a serializer for a derived class.
					if (derivedClassMonikers == null) ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClassMonikers != null);
					DomainClassInfo derivedClassInfo = null;
					// The moniker table is built on first use and then reused. A tag that is not
					// found yields a null moniker.
					if (derivedClassMonikers.TryGetValue(localName, out derivedClassInfo) && derivedClassInfo != null)
					{
						InputMappingCollectionSerializer serializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as InputMappingCollectionSerializer;
						Debug.Assert(serializer != null, "Cannot find serializer for " +  derivedClassInfo.Name + "!");
						
						// Restore this instance.
						moniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			
			return moniker;
		}

		/// <summary>
		/// Builds a name-based moniker from the name attribute. The relationship serializer for
		/// relDomainClassId turns that name into a Moniker tied to the source role player and
		/// targeting the InputMappingCollection class in the partition's store.
		/// </summary>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Note this uses the default way for monikerizing a reference. If the meta-class does not provide a name-based way,
			// then you need to override this method to create a moniker another way.
			
			string name = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(MonikerAttributeName));
			// A missing or empty name is reported through MissingMoniker and gives null, so the
			// caller gets no reference for this element.
			if (string.IsNullOrEmpty(name))
			{
				InputMappingDSLSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
				return null;			
			}
			
			// Restore moniker.
			DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
			Debug.Assert(relSerializer != null, "Cannot find serializer for DomainRelationship with Id " + relDomainClassId + "!");
			
			Moniker moniker = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, InputMappingCollection.DomainClassId, name, partition.Store);
			
			// The context's location, and the line and column when the reader implements
			// IXmlLineInfo, are stored on the moniker to record where the reference came from.
			moniker.Location = serializationContext.Location;
			IXmlLineInfo lineInfo = reader as IXmlLineInfo;
			if (lineInfo != null)
			{
				moniker.Line = lineInfo.LineNumber;
				moniker.Column = lineInfo.LinePosition;
			}
			
			return moniker;
		}
		
		/// <summary>
		/// Builds the moniker-tag table in the same way as ConstructDerivedClassesLookupTable,
		/// keyed by each descendant serializer's MonikerTagName. This loop has no abstract-class
		/// check, so any descendant that has a serializer and a non-empty moniker tag gets an
		/// entry.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClassMonikers == null);
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(InputMappingCollection.DomainClassId);
			Debug.Assert(domainClass != null, "Cannot find DomainClassInfo for ModelRoot!");

			ReadOnlyCollection<DomainClassInfo> classes = domainClass.AllDescendants;
			if (classes != null)
			{
				foreach (DomainClassInfo descendent in classes)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(descendent.Id);
					if (serializer != null)
					{
						string monikerTagName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(monikerTagName))
						{
							Debug.Assert(!derivedClassMonikers.ContainsKey(monikerTagName));
							derivedClassMonikers.Add(monikerTagName, descendent);
						}
					}
				}
			}
		}
		#endregion

		#endregion

		#region Methods for Write

		#region WriteMoniker
		
		/// <summary>
		/// Writes a reference to element as an empty moniker element. Its name attribute holds the
		/// text returned by relSerializer.SerializeReference, and CreateMonikerInstance reads that
		/// text back.
		/// </summary>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(writer != null);
			if (writer == null) throw new ArgumentNullException("writer");
			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null) throw new ArgumentNullException("sourceRolePlayer");
			Debug.Assert(relSerializer != null);
			if (relSerializer == null) throw new ArgumentNullException("relSerializer");
			
			// Preconditions are ok.
			
			string name = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
			// The reference text must not be empty, because reading it back treats an empty name
			// as a missing moniker.
			Debug.Assert(!string.IsNullOrEmpty(name));

			writer.WriteStartElement(MonikerTagName);
			writer.WriteAttributeString(MonikerAttributeName, name);
			writer.WriteEndElement();
			return ;
		}
		#endregion
		
		#region Write
		
		
		/// <summary>
		/// Serialization routine called to persist an instance to Xml.
		/// </summary>
		/// <param name="serializationContext">Serialization context (not null).</param>
		/// <param name="element">Element to restore xml state into (if null, create instance from factory).</param>
		/// <param name="writer">Writer to restore state from (not null).</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(writer != null);
			if (writer == null) throw new ArgumentNullException("writer");

            // With settings that name a target namespace, the root tag is written in that
            // namespace. Without settings, or with an empty namespace, the tag is written with no
            // namespace.
            if ((rootElementSettings != null) && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
                writer.WriteStartElement(XmlTagName, rootElementSettings.SchemaTargetNamespace);
            else
                writer.WriteStartElement(XmlTagName);

            // ToString(4) formats all four components, so a Version given here must define build
            // and revision; WriteRootElement supplies a four-part one.
            if ((rootElementSettings != null) && rootElementSettings.Version != null)
                writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			
			WritePropertiesAsAttributes(serializationContext, element, writer);
			// Children are written only if writing the attributes recorded no failure. The end tag
			// below is written either way, so that the element is always closed.
			if (!serializationContext.Result.Failed)
			{

				// Write child elements.
				WriteElements(serializationContext, element, writer);

			}

			// End serializing this element.
			writer.WriteEndElement();
			return ;
		}
		
		#endregion
		
		#region WritePropertiesAsAttributes
		
		/// <summary>
		/// name and applyOnlyIfControllerIsDisconnected are always written. targetPlayers is left
		/// out when its text equals Player1, unless WriteOptionalPropertiesWithDefaultValue is set,
		/// and namespace is left out when it is null or empty. Each step is skipped once a failure
		/// is recorded.
		/// </summary>
		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			InputMappingCollection instance = element as InputMappingCollection;
			Debug.Assert(instance != null, "Expecting an instance of InputMappingCollection");
			
			// We assume that we write out all properties that are never mapped as elements and hence always need to be written.
			// For attributes we additionally assume that they are always optional.
			
			if (!serializationContext.Result.Failed)
			{
				// Name attribute
				String value = instance.Name;
				if (!serializationContext.Result.Failed)
				{
					writer.WriteAttributeString("name", value);
				}
			}
			
			
			if (!serializationContext.Result.Failed)
			{
				// ApplyOnlyIfControllerIsDisconnected attribute
				bool boolValue = instance.ApplyOnlyIfControllerIsDisconnected;
				// GetString turns the bool into its text form and can record a failure, which the
				// check that follows honours before anything is written.
				String value = SerializationUtilities.GetString<bool>(serializationContext,boolValue);
				if (!serializationContext.Result.Failed)
				{
					writer.WriteAttributeString("applyOnlyIfControllerIsDisconnected", value);
				}
			}
			
			
			if (!serializationContext.Result.Failed)
			{
				// TargetPlayers attribute
				Players enumValue = instance.TargetPlayers;
				String value = SerializationUtilities.GetString<Players>(serializationContext, enumValue);
				if (!serializationContext.Result.Failed)
				{
					// When the text from GetString equals Player1 by ordinal comparison and the
					// option is off, CompareOrdinal returns 0 and the attribute is omitted. Any
					// other text, or the option set, writes it.
					if (serializationContext.WriteOptionalPropertiesWithDefaultValue || (String.CompareOrdinal(value, "Player1") != 0))
					{
						writer.WriteAttributeString("targetPlayers", value);
					}
				}
			}
			
			
			if (!serializationContext.Result.Failed)
			{
				// Namespace attribute
				String value = instance.Namespace;
				if (!serializationContext.Result.Failed)
				{
					// An empty or null namespace produces no attribute at all, rather than an
					// empty one.
					if (!string.IsNullOrEmpty(value)) writer.WriteAttributeString("namespace", value);
				}
			}
			
			
			
		}
			
		#endregion
		
		#region WriteElements
		
		/// <summary>
		/// Write any child element serialization.
		/// </summary>
		/// <param name="serializationContext">Serialization context (not null).</param>
		/// <param name="element">Element being restored (not null).</param>
		/// <param name="writer">Writer being read from (not null).</param>
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			InputMappingCollection instance = element as InputMappingCollection;
			Debug.Assert(instance != null, "Expecting an instance of InputMappingCollection!");
			
			// Write child elements.
			if (!serializationContext.Result.Failed) WriteChildElements(serializationContext, instance, writer);
			
		}
		
		
		
		
		/// <summary>
		/// Writes the collection's links to its mappings inside a single inputMappings wrapper, and
		/// writes no wrapper when there are no links. For a link of the exact relationship type,
		/// only the target InputMapping is written, using its own serializer. A link of a derived
		/// relationship type is written whole by that relationship's serializer, matching the two
		/// branches on the read side.
		/// </summary>
		private static void WriteChildElements(SerializationContext serializationContext, InputMappingCollection element, XmlWriter writer)
		{
			ReadOnlyCollection<InputMappingCollectionHasInputMappings> relInstances = InputMappingCollectionHasInputMappings.GetLinksToInputMappings(element);
			if (!serializationContext.Result.Failed && relInstances.Count > 0)
			{
				writer.WriteStartElement("inputMappings");
				Type relationshipType = typeof(InputMappingCollectionHasInputMappings);
				foreach (InputMappingCollectionHasInputMappings rel in relInstances)
				{
					// Stops at the first recorded failure, but the wrapper's end tag below is
					// still written.
					if(serializationContext.Result.Failed) break;
					if (rel.GetType() != relationshipType)
					{
						// Derived relationships are written by their own serializer.
						DomainClassXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(rel.GetDomainClass().Id);
						Debug.Assert(relSerializer != null, "Cannot find serializer for " +  rel.GetDomainClass().Name + "!");
						relSerializer.Write(serializationContext, rel, writer);
					}
					else
					{
						// Only the child element is written. The link itself is implied by
						// nesting, and reading recreates it by adding the child to InputMappings.
						ModelElement childElement = rel.InputMapping;
						DomainClassXmlSerializer childSerializer = serializationContext.Directory.GetSerializer(childElement.GetDomainClass().Id);
						Debug.Assert(childSerializer != null, "Cannot find serializer for " +  childElement.GetDomainClass().Name + "!");
						childSerializer.Write(serializationContext, childElement, writer);
					}
				}
				writer.WriteEndElement();
			}
		}
		

		#endregion
		
		#endregion

		#region Methods for Qualified Names and Monikers

		#region CalculateQualifiedName
		
		/// <summary>
		/// Calculate the absolute qualified name of an element.
		/// </summary>
		/// <param name="directory">Xml Serializer Directory (not null).</param>
		/// <param name="element">Element to calculate qualified name for (not null).</param>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			InputMappingCollection instance = element as InputMappingCollection;
			Debug.Assert(instance != null, "Expecting an instance of InputMappingCollection!");
			
			
			// Name is used as it is, so a null or empty Name gives an empty last segment.
			string name = instance.Name;
			
			string qualifier = null;
			// The qualifier comes from the embedding parent's own serializer, so it can recurse up
			// the embedding chain.
			ModelElement embeddingParent = DomainClassInfo.FindEmbeddingElement(instance);
			if (embeddingParent != null)
			{
				DomainClassXmlSerializer embeddingSerializer = directory.GetSerializer(embeddingParent.GetDomainClass().Id);
				Debug.Assert(embeddingSerializer != null, "Cannot find serializer for " +  embeddingParent.GetDomainClass().Name + "!");
				qualifier = embeddingSerializer.CalculateQualifiedName(directory, embeddingParent);
			}

			// Example with Name Keys: with no qualifier the result is /Keys; with a qualifier Q
			// that IsFullyQualified accepts it is Q/Keys; with any other non-empty Q it is
			// /Q/Keys.
			if (string.IsNullOrEmpty(qualifier))
			{
				return string.Format(CultureInfo.CurrentCulture, "/{0}", name);
			}
			else if (SimpleMonikerResolver.IsFullyQualified(qualifier))
			{
				return string.Format(CultureInfo.CurrentCulture, "{0}/{1}", qualifier, name);
			}
			else
			{
				return string.Format(CultureInfo.CurrentCulture, "/{0}/{1}", qualifier, name);
			}
		}

		#endregion
		
		#region GetMonikerQualifier

		/// <summary>
		/// Get the qualifier for a Moniker.
		/// </summary>
		/// <param name="directory">Xml Serializer Directory (not null).</param>
		/// <param name="element">Element to calculate qualified name for (not null).</param>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			InputMappingCollection instance = element as InputMappingCollection;
			Debug.Assert(instance != null, "Expecting an instance of InputMappingCollection!");
			
			// The qualifier is whatever the embedding parent's serializer returns, which may
			// recurse further. An instance with no embedding parent gets the empty string.
			ModelElement embeddingParent = DomainClassInfo.FindEmbeddingElement(instance);
			if (embeddingParent != null)
			{
				DomainClassXmlSerializer embeddingSerializer = directory.GetSerializer(embeddingParent.GetDomainClass().Id);
				Debug.Assert(embeddingSerializer != null, "Cannot find serializer for " +  embeddingParent.GetDomainClass().Name + "!");
				return embeddingSerializer.GetMonikerQualifier(directory, embeddingParent);
			}
			else
			{
				return string.Empty;
			}
		}
		#endregion
		#endregion
		
		#region Methods for RootElement

		#region ReadRootElement

		/// <summary>
		/// Entry point for the document root: it checks dslVersion, then reads through either a
		/// schema-validating reader or the plain one. Validation is used only when a resolver is
		/// given, the root element has a namespace, and the resolver returns at least one schema.
		/// If several come back, AmbiguousSchema is recorded and the first is used; if none come
		/// back, NoSchema is recorded and the plain reader is used.
		/// </summary>
		public override void ReadRootElement(SerializationContext serializationContext, ModelElement element, XmlReader reader, ISchemaResolver schemaResolver)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null) throw new ArgumentNullException("reader");
			// CheckVersion only records messages. Reading goes on unless one of those messages
			// marks the result as failed.
			CheckVersion(serializationContext, reader);
			if (!serializationContext.Result.Failed)
			{
				if (schemaResolver != null)
				{
					string namespaceUri = reader.NamespaceURI;
					if (!string.IsNullOrEmpty(namespaceUri))
					{
						IList<string> schemas = schemaResolver.ResolveSchema(namespaceUri);
						if (schemas != null && schemas.Count > 0)
						{
							if (schemas.Count > 1)
							{
								InputMappingDSLSerializationBehaviorSerializationMessages.AmbiguousSchema(serializationContext, reader, namespaceUri, schemas[0]);
							}
							
							// The schema set shares the reader's name table, so the validating
							// reader and the outer reader use the same atomised names.
							XmlSchemaSet schemaSet = new XmlSchemaSet(reader.NameTable);
							schemaSet.Add(namespaceUri, schemas[0]);
							
							XmlReaderSettings settings = new XmlReaderSettings();
							settings.ConformanceLevel = ConformanceLevel.Auto;
							settings.ValidationType = ValidationType.Schema;
							settings.Schemas = schemaSet;
							
							// Need a local variable of type InputMappingDSLSerializationBehaviorSchemaValidationCallback to allow the
							// scoping to work properly.
							InputMappingDSLSerializationBehaviorSchemaValidationCallback callback = new InputMappingDSLSerializationBehaviorSchemaValidationCallback(serializationContext);
							// Validation events go to the callback, which records them in the
							// context. An XmlReader validating with no handler throws on
							// validation errors instead.
							settings.ValidationEventHandler += new System.Xml.Schema.ValidationEventHandler(callback.Handler);
							using(XmlReader validatingReader = XmlReader.Create(reader, settings))
							{
								// The reader is set only now because the callback must report
								// against the validating reader, which exists only once
								// XmlReader.Create has returned.
								callback.Reader = validatingReader;
								Read(serializationContext, element, validatingReader);
							}
							// Returning here stops the plain Read below from running a second time
							// over the same element.
							return;
						}
						else
						{
							InputMappingDSLSerializationBehaviorSerializationMessages.NoSchema(serializationContext, reader, namespaceUri);
						}						
					}
				}
				// Otherwise...
				Read(serializationContext, element, reader);
			}
			return;
		}

		/// <summary>
		/// Compares dslVersion with the version this serializer writes. An absent attribute passes
		/// silently, a different version records VersionMismatch, and text that cannot be parsed as
		/// a Version records InvalidPropertyValue.
		/// </summary>
		private static void CheckVersion(SerializationContext serializationContext, XmlReader reader)
		{
			Version version = new Version("1.0.0.0");
			string versionString = reader.GetAttribute("dslVersion");
			if (versionString != null)
			{
				try
				{
					// new Version throws ArgumentException when the component count is wrong or a
					// part is negative, FormatException when a part is not a number, and
					// OverflowException when a part is too large for Int32; each case is caught
					// and reported below.
					Version xmlVersion = new Version(versionString);
					if (xmlVersion != version)
					{
						InputMappingDSLSerializationBehaviorSerializationMessages.VersionMismatch(serializationContext, reader, version, xmlVersion);
					}
				}
				catch (ArgumentException)
				{
					InputMappingDSLSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "dslVersion", typeof(Version), versionString);
				}
				catch (FormatException)
				{
					InputMappingDSLSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "dslVersion", typeof(Version), versionString);
				}
				catch (OverflowException)
				{
					InputMappingDSLSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "dslVersion", typeof(Version), versionString);
				}
			}
		}

		#endregion
		
		#region WriteRootElement

		/// <summary>
		/// Writes the document root with the DSL's schema namespace and a four-part version, the
		/// same version that CheckVersion expects when reading.
		/// </summary>
		public override void WriteRootElement(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null) throw new ArgumentNullException("element");
			Debug.Assert(writer != null);
			if (writer == null) throw new ArgumentNullException("writer");
			RootElementSettings rootSettings = new RootElementSettings();
			rootSettings.SchemaTargetNamespace = "http://schemas.microsoft.com/dsltools/InputMappingDSL";
			rootSettings.Version = new Version("1.0.0.0");
			Write(serializationContext, element, writer, rootSettings);
		}

		#endregion
		#endregion
		
		/// <summary>
		/// Turns schema validation events into serialization messages. ReadRootElement creates one
		/// instance for each validated read, and it holds the context it reports into.
		/// </summary>
		private sealed class InputMappingDSLSerializationBehaviorSchemaValidationCallback
		{
			private readonly SerializationContext serializationContext;
			/// <summary>
			/// Assigned after the validating reader exists. Until then it is null, and Handler
			/// passes it on as it is.
			/// </summary>
			private XmlReader reader;
			
			internal InputMappingDSLSerializationBehaviorSchemaValidationCallback(SerializationContext serializationContext)
			{
				Debug.Assert(serializationContext != null);
				this.serializationContext = serializationContext;
			}

			internal XmlReader Reader
			{
				[DebuggerStepThrough]
				set
				{
					reader = value;
				}
			}

			/// <summary>
			/// Records each validation event through SchemaValidationError with its message text
			/// and the current reader. e.Severity is not consulted, so warnings and errors are
			/// reported the same way.
			/// </summary>
			internal void Handler(object sender, System.Xml.Schema.ValidationEventArgs e)
			{
				Debug.Assert(serializationContext != null);
				if (serializationContext != null) InputMappingDSLSerializationBehaviorSerializationMessages.SchemaValidationError(serializationContext, reader, e.Message);
			}
		}
	}
}
