/*
 * Converts Alternative model elements, with their integer min and max properties, to and from XML
 * elements, and to and from Id-based reference elements (monikers). Reading goes through
 * TryCreateInstance, which picks this serializer or the one registered for a descendant class by
 * the element's tag; CreateInstance then builds the element from its Id, and Read fills in its
 * attributes and child elements. References take a parallel path, TryCreateMonikerInstance then
 * CreateMonikerInstance, which produces a Moniker keyed by the normalized Guid; WriteMoniker emits
 * the same Guid that CalculateQualifiedName returns. Two tag-to-class tables are built lazily on
 * first need and kept until Reset. Most steps check serializationContext.Result.Failed and add no
 * further work once an earlier step has reported a failure.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Globalization;
using System.IO;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace JALMERA.FeatureModelDSL
{
    /// <summary>
    /// Serializes and deserializes instances of Alternative in the FeatureModelDSL domain model.
    /// </summary>
    public class AlternativeSerializer : FeatureModelElementSerializer
    {
        /// <summary>
        /// Maps the XML tag names of non-abstract descendant classes to their domain class info; it
        /// stays null until TryCreateInstance first meets a tag other than this class's own, and is
        /// then filled by ConstructDerivedClassesLookupTable.
        /// </summary>
        private Dictionary<string, DomainClassInfo> derivedClasses;
        /// <summary>
        /// Same kind of table keyed by moniker tag names and filled by
        /// ConstructDerivedClassMonikersLookupTable; unlike the element table it is not filtered by
        /// IsAbstract.
        /// </summary>
        private Dictionary<string, DomainClassInfo> derivedClassMonikers;
        /// <summary>
        /// Constructs AlternativeSerializer
        /// </summary>
        public AlternativeSerializer() { }

        /// <summary>
        /// Resets the serializer state.
        /// </summary>
        /// <remarks>This can be used to implement a serializer cache to efficiently re-use serializers from a cache of fully constructed serializers.</remarks>
        public override void Reset()
        {
            base.Reset();
            // Clearing both tables makes a reused serializer rebuild them from the directory and
            // partition passed with its next call.
            this.derivedClasses = null;
            this.derivedClassMonikers = null;
        }

        /// <summary>
        /// XML Schema tag name corresponding to 'Feature Models.Alternative' domain class.
        /// </summary>
        public override string XmlTagName
        {
            // This tag is used both when writing the element and when TryCreateInstance decides
            // whether the reader sits on an Alternative itself rather than on a descendant.
            [DebuggerStepThrough]
            get { return "alternative"; }
        }

        /// <summary>
        /// XML Schema tag name corresponding to 'Feature Models.Alternative' domain class.
        /// </summary>
        public override string MonikerTagName
        {
            // Written by WriteMoniker and matched in TryCreateMonikerInstance to recognize a
            // reference to an Alternative.
            [DebuggerStepThrough]
            get { return "alternativeMoniker"; }
        }

        /// <summary>
        /// The name of the XML attribute used to uniquely correlate and cross-reference individual xml elements.
        /// </summary>
        public override string MonikerAttributeName
        {
            // WriteMoniker writes the Guid under this attribute name and CreateMonikerInstance
            // reads it back under the same name.
            [DebuggerStepThrough]
            get { return "Id"; }
        }

        /// <summary>
        /// Main method for deserializing an instance of JALMERA.FeatureModelDSL.Alternative class.
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="element">The optional existing element.</param>
        /// <param name="reader">Xml reader from which to deserialize.</param>
        public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            // Each argument is asserted in debug builds and also rejected with
            // ArgumentNullException, so release builds fail early too.
            Debug.Assert(serializationContext != null);
            if (serializationContext == null)
            {
                throw new ArgumentNullException("serializationContext");
            }
            Debug.Assert(element != null);
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }
            Debug.Assert(reader != null);
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }
            
            // Attributes are read first, while the reader is still on the start tag; after
            // SkipToFirstChild moves into the content they can no longer be read from this
            // element.
            this.ReadPropertiesFromAttributes(serializationContext, element, reader);
            if(!serializationContext.Result.Failed)
            {
                // An empty element such as <alternative min="0" /> has no content, so all child
                // reading is skipped.
                if(!reader.IsEmptyElement)
                {
                    SerializationUtilities.SkipToFirstChild(reader);
                    // Extension data is read right after moving to the first child, before the
                    // regular child elements.
                    FeatureModelDSLSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);

                    // The base class consumes the child elements it recognizes; the element it
                    // stops on is reported as unexpected and skipped. One unknown child therefore
                    // doesn't end the loop, and recognized siblings after it are still read.
                    while(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
                    {
                        base.ReadElements(serializationContext, element, reader);
                        if(!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
                        {
                            FeatureModelDSLSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
                            SerializationUtilities.Skip(reader);
                        }
                    }
                }
            }
	        // Runs even after a failure or for an empty element, moving the reader past this
	        // element so the caller continues at what follows.
	        SerializationUtilities.Skip(reader);
	    }

        /// <summary>
        /// Deserialize properties from attributes and assigns deserialized value to corresponding properties of domain element.
        /// </summary>
        /// <param name="serializationContext" >Serialization context.</param>
        /// <param name="element" >The element to deserialize.</param>
        /// <param name="reader" >The xml reader.</param>
        protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            // The base class reads the attributes it owns before min and max are handled here.
            base.ReadPropertiesFromAttributes(serializationContext, element, reader);
            Alternative instanceOfAlternative = element as Alternative;

            Debug.Assert(instanceOfAlternative != null, "Expecting an instance of Alternative");
            // Each attribute is guarded by the failure flag, so a failure reported while reading
            // one stops the rest.
            if (!serializationContext.Result.Failed)
            {
			    string attValue = FeatureModelDSLSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "min");
                // A missing attribute leaves Min at the value the element already has; only
                // attributes that are present are applied.
                if (attValue != null)
                {
			        int typedValue;
			        // A value that doesn't parse as an int, for example min="many", is reported as
			        // ignored and Min keeps its current value; the read itself goes on.
			        if(SerializationUtilities.TryGetValue<int>(serializationContext, attValue, out typedValue))
				    {
					    instanceOfAlternative.Min = typedValue;
				    }
				    else
				    {
					    FeatureModelDSLSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "min", typeof(int), attValue);
				    }
                }
            }
            if (!serializationContext.Result.Failed)
            {
			    // Same handling as min: an absent max leaves Max unchanged, and an unparsable one
			    // is reported and ignored.
			    string attValue = FeatureModelDSLSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, "max");
                if (attValue != null)
                {
			        int typedValue;
			        if(SerializationUtilities.TryGetValue<int>(serializationContext, attValue, out typedValue))
				    {
					    instanceOfAlternative.Max = typedValue;
				    }
				    else
				    {
					    FeatureModelDSLSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "max", typeof(int), attValue);
				    }
                }
            }
        }
       
        /// <summary>
        /// Try and create an instance of the 'Feature Models.Alternative' model class.
        /// </summary>
        public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            Debug.Assert(serializationContext != null);
            if (serializationContext == null)
            {
                throw new ArgumentNullException("serializationContext");
            }
            Debug.Assert(reader != null);
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }
            Debug.Assert(partition != null);
            if (partition == null)
            {
                throw new ArgumentNullException("partition");
            }

            // Stays null, and null is returned, when the context has already failed, the reader is
            // not on an element, or the tag is neither this class's tag nor any known
            // descendant's.
            ModelElement rootElement = null;

            if (!serializationContext.Result.Failed)
            {
                if (!reader.EOF && reader.NodeType == XmlNodeType.Element)
                {
                    String localName = reader.LocalName;
                    // An exact tag match, compared under the current culture, means the element is
                    // an Alternative itself.
                    if (String.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
                    {
                        rootElement =  this.CreateInstance(serializationContext, reader, partition);
                    }
                    else
                    {
                        // The descendant table is built only on the first tag mismatch and reused
                        // for later calls.
                        if (this.derivedClasses == null)
                        {
                            this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
                        }
                        Debug.Assert(this.derivedClasses != null);

                        DomainClassInfo derivedClass = null;
                        if (this.derivedClasses.TryGetValue(localName, out derivedClass) && derivedClass != null)
                        {
                            // Creation is delegated to the descendant's own serializer so the
                            // element gets that descendant's concrete type; the cast expects that
                            // serializer to derive from AlternativeSerializer.
                            AlternativeSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as AlternativeSerializer;
                            Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
                            rootElement = derivedSerializer.CreateInstance(serializationContext, reader, partition);
                        }
                    }
                }
            }

            return rootElement;
        }

        /// <summary>
        /// Create an instance of feature_models.dsl.Alternative
        /// </summary>
        protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            // The Id attribute supplies the Guid that becomes the new element's identity, so
            // references carrying the same Guid can match it.
            string idAttr = reader.GetAttribute("Id");
            Guid id;
            try
            {
		        // A missing or empty Id is not fatal: a fresh Guid is generated and a MissingId
		        // message records it, so the element still loads, but under a new identity.
		        if(String.IsNullOrEmpty(idAttr))
		        {
			        id = Guid.NewGuid();
			        FeatureModelDSLSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, id);
		        }
		        else
		        {
			        // Text that isn't a valid Guid, such as "abc", throws FormatException and is
			        // handled by the catch blocks below.
			        id = new Guid(idAttr);
		        }
                // The Guid is passed as the Id property assignment at construction, so the element
                // exists in the partition with that identity from the start.
                return new Alternative(partition, new PropertyAssignment(ElementFactory.IdPropertyAssignment, id));
	        }
            catch(ArgumentNullException)
	        {
		        FeatureModelDSLSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idAttr);
	        }
	        catch (FormatException)
	        {
		        FeatureModelDSLSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idAttr);
	        }
	        catch (OverflowException)
	        {
		        FeatureModelDSLSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), idAttr);
            }
            // Reached only after an Id error was reported; the caller receives no element.
            return null;
	    }

        /// <summary>
        /// Fills derivedClasses from the descendants of Alternative in the domain data directory,
        /// keyed by the XML tag of each descendant's serializer.
        /// </summary>
        private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            Debug.Assert(this.derivedClasses == null);
            this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

            DomainClassInfo rootClassInfo = domainDataDirectory.GetDomainClass(Alternative.DomainClassId);
	        Debug.Assert(rootClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
	
	        ReadOnlyCollection<DomainClassInfo> derivedClassInfos = rootClassInfo.AllDescendants;
	        if (derivedClassInfos != null)
	        {
		        foreach (DomainClassInfo derivedClassInfo in derivedClassInfos)
		        {
			        Type derivedClass = derivedClassInfo.ImplementationClass;
                    // Abstract classes are left out, so their tags never lead to an attempt to
                    // create an instance.
                    if (!derivedClass.IsAbstract)
                    {
			            DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
			            // Descendants with no registered serializer, or with an empty tag, are
			            // skipped, so no tag maps to them.
			            if (derivedClassSerializer != null)
			            {
                            string derivedClassTagName = derivedClassSerializer.XmlTagName;
                            if(!String.IsNullOrEmpty(derivedClassTagName))
                            {
                                // Dictionary.Add throws on a duplicate key, so two descendants
                                // sharing one tag would make the table build fail; tags must be
                                // unique across descendants.
                                Debug.Assert(!this.derivedClasses.ContainsKey(derivedClassTagName));
                                this.derivedClasses.Add(derivedClassTagName, derivedClassInfo);
                            }
                        }
                    }
		        }
	        }
        }

        /// <summary>
        /// Main method for deserializing an instance of JALMERA.FeatureModelDSL.AlternativeMoniker class.
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="reader">Xml reader from which to deserialize.</param>
        /// <param name="sourceRolePlayer">Containing element (source of the relationship).</param>
        /// <param name="relDomainClassId">Containing relationship.</param>
        /// <param name="partition">Default partition.</param>
        public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
        {
            Debug.Assert(serializationContext != null);
            if (serializationContext == null)
            {
                throw new ArgumentNullException("serializationContext");
            }
            Debug.Assert(reader != null);
            if (reader == null)
            {
                throw new ArgumentNullException("reader");
            }
            Debug.Assert(sourceRolePlayer != null);
            if (sourceRolePlayer == null)
            {
                throw new ArgumentNullException("sourceRolePlayer");
            }
            Debug.Assert(partition != null);
            if (partition == null)
            {
                throw new ArgumentNullException("partition");
            }

            // Stays null when the context has failed, the reader is not on an element, or the tag
            // is neither alternativeMoniker nor a known descendant moniker tag.
            Moniker rootMoniker = null;

            if (!serializationContext.Result.Failed)
            {
                if (!reader.EOF && reader.NodeType == XmlNodeType.Element)
                {
                    String localName = reader.LocalName;
                    if (String.Compare(localName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
                    {
                        // The relationship class Guid is passed along, so the moniker is keyed to
                        // the relationship that holds the reference.
                        rootMoniker = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
                    }
                    else
                    {
                        // Built lazily like the element table and kept until Reset.
                        if (this.derivedClassMonikers == null)
                        {
                            this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
                        }
                        Debug.Assert(this.derivedClassMonikers != null);

                        DomainClassInfo derivedClass = null;
                        if (this.derivedClassMonikers.TryGetValue(localName, out derivedClass) && derivedClass != null)
                        {
                            // As in TryCreateInstance, a descendant's moniker tag is handed to
                            // that descendant's serializer.
                            AlternativeSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as AlternativeSerializer;
                            Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
                            rootMoniker = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
                        }
                    }
                }
            }

            return rootMoniker;
        }

        /// <summary>
        /// Find an existing element.
        /// </summary>
        protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
        {
		    // The referenced element isn't loaded at this point, so the referring element,
		    // sourceRolePlayer, is passed as the element context for reading the attribute.
		    string idAttr = FeatureModelDSLSerializationHelper.Instance.ReadAttribute(serializationContext, sourceRolePlayer, reader, this.MonikerAttributeName);
		    // When the Id is missing, MissingMoniker reports it and no moniker is returned for
		    // this reference.
		    if (String.IsNullOrEmpty(idAttr))
		    {
			    FeatureModelDSLSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, MonikerAttributeName);
                return null;
            }
		    try
		    {
                // Parsing and then reformatting in "D" form normalizes the text. An Id written
                // with braces or in uppercase hex yields the same 36-character, lowercase,
                // hyphenated key that WriteMoniker emits.
                Guid id = new Guid(idAttr);
			    idAttr = id.ToString("D", CultureInfo.CurrentCulture);
                // The key combines the normalized Id, the relationship class and Alternative's
                // class id; this method builds the moniker but does not look the target up in the
                // store.
                Moniker moniker = new Moniker(new MonikerKey(idAttr, relDomainClassId, Alternative.DomainClassId, partition.Store), partition.Store);
                // Location, line and column record where in the file the reference appeared; line
                // and column are set only when the reader implements IXmlLineInfo, and otherwise
                // keep their defaults.
                moniker.Location = serializationContext.Location;
                IXmlLineInfo lineInfo = reader as IXmlLineInfo;
                if (lineInfo != null)
                {
                    moniker.Line = lineInfo.LineNumber;
                    moniker.Column = lineInfo.LinePosition;
                }
                return moniker;
		    }
		    catch (FormatException)
		    {
			    // An unparsable Id is reported with its raw text and yields no moniker.
			    FeatureModelDSLSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), idAttr);
                return null;
	        }
	        catch (OverflowException)
	        {
		        FeatureModelDSLSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, MonikerAttributeName, typeof(Guid), idAttr);
                return null;
            }
        }

        /// <summary>
        /// Mirrors ConstructDerivedClassesLookupTable but keys by moniker tag and does not filter
        /// out abstract classes, so a reference tag can map to any descendant that has a
        /// serializer.
        /// </summary>
        private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            Debug.Assert(this.derivedClassMonikers == null);
            this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

            DomainClassInfo rootClassInfo = domainDataDirectory.GetDomainClass(Alternative.DomainClassId);
	        Debug.Assert(rootClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
	
	        ReadOnlyCollection<DomainClassInfo> derivedClassInfos = rootClassInfo.AllDescendants;
	        if (derivedClassInfos != null)
	        {
		        foreach (DomainClassInfo derivedClassInfo in derivedClassInfos)
		        {
			        DomainClassXmlSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
                    if(derivedClassSerializer != null)
			        {
                        string derivedClassTagName = derivedClassSerializer.MonikerTagName;
                        if(!String.IsNullOrEmpty(derivedClassTagName))
                        {
                            Debug.Assert(!this.derivedClassMonikers.ContainsKey(derivedClassTagName));
                            this.derivedClassMonikers.Add(derivedClassTagName, derivedClassInfo);
                        }
                    }
		        }
	        }
	    }

	    /// <summary>
        /// Main method for serializing an instance of JALMERA.FeatureModelDSL.AlternativeMoniker class.
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="element">The element being serialized.</param>
        /// <param name="writer">Xml writer to use for serialization.</param>
        /// <param name="sourceRolePlayer">Containing element (source of the relationship).</param>
        /// <param name="relSerializer">Containing relationship serializer.</param>
        public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
        {
            Debug.Assert(serializationContext != null);
            if (serializationContext == null)
            {
                throw new ArgumentNullException("serializationContext");
            }
            Debug.Assert(element != null);
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }
            Debug.Assert(writer != null);
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }
            Debug.Assert(sourceRolePlayer != null);
            if (sourceRolePlayer == null)
            {
                throw new ArgumentNullException("sourceRolePlayer");
            }
            Debug.Assert(relSerializer != null);
            if (relSerializer == null)
            {
                throw new ArgumentNullException("relSerializer");
            }

            // The qualified name is the element's Guid in "D" form, which is the text
            // CreateMonikerInstance parses back.
            string qName = this.CalculateQualifiedName(serializationContext.Directory, element);
            Debug.Assert(!String.IsNullOrEmpty(qName));
	
	        // Produces <alternativeMoniker Id="..." />, an empty element carrying only the
	        // reference Guid.
	        writer.WriteStartElement(this.MonikerTagName);
            FeatureModelDSLSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, this.MonikerAttributeName, qName);
            writer.WriteEndElement();
        }

	    /// <summary>
        /// Main method for serializing an instance of JALMERA.FeatureModelDSL.Alternative domain class.
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="element">The element being serialized.</param>
        /// <param name="writer">Xml writer to use for serialization.</param>
        public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
        {
            Debug.Assert(serializationContext != null);
            if (serializationContext == null)
            {
                throw new ArgumentNullException("serializationContext");
            }
            Debug.Assert(element != null);
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }
            Debug.Assert(writer != null);
            if (writer == null)
            {
                throw new ArgumentNullException("writer");
            }
            // With a target namespace, the element is written in that namespace and the domain
            // model namespace declarations are added to it.
            if (rootElementSettings != null && !String.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
            {
                writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
                SerializationUtilities.WriteDomainModelNamespaces(serializationContext.Directory, writer, rootElementSettings.SchemaTargetNamespace);
            }
            else
            {
                writer.WriteStartElement(this.XmlTagName);
            }
            
            if (rootElementSettings != null && rootElementSettings.Version != null)
            {
                writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
            }
            // The Id is written in "D" form, the same text CreateInstance parses into the
            // element's Guid when reading it back.
            writer.WriteAttributeString("Id", element.Id.ToString("D", CultureInfo.CurrentCulture));
            
            // Attributes are written before extensions and child elements because XmlWriter cannot
            // add attributes to an element once its content has started.
            this.WritePropertiesAsAttributes(serializationContext, element, writer);

            // Extensions are written only when root settings were supplied.
            if (rootElementSettings != null && !serializationContext.Result.Failed)
            {
                FeatureModelDSLSerializationHelper.Instance.WriteExtensions(serializationContext, element, writer);
            }
            if (!serializationContext.Result.Failed)
            {
                base.WriteElements(serializationContext, element, writer);
            }
            // The element is closed even if the context failed partway, so every start tag written
            // here gets its end tag.
            writer.WriteEndElement();
        }

        /// <summary>
        /// Serialize domain properties by writing them to xml attributes on the current xml element.
        /// </summary>
        /// <param name="serializationContext">Serialization context.</param>
        /// <param name="element">The element being serialized.</param>
        /// <param name="writer">Xml writer to use for serialization.</param>
        protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
        {
	        // The base attributes are written first, then min and max.
	        base.WritePropertiesAsAttributes(serializationContext, element, writer);
	        Alternative instanceOfAlternative = element as Alternative;
	
	        Debug.Assert(instanceOfAlternative != null, "Expecting an instance of Alternative");
	        if(!serializationContext.Result.Failed)
	        {
		        int typedValue = instanceOfAlternative.Min;
		        // The conversion is checked afterwards: if it set the context's failed state, no
		        // min attribute is written.
		        String stringValue = SerializationUtilities.GetString<int>(serializationContext, typedValue);
		        if(!serializationContext.Result.Failed)
		        {
			        // "1" is treated as the default. A Min of 1 is omitted unless the context asks
			        // for default values, while a Min of 0 is written as min="0". On read, an
			        // omitted min leaves the element's value as constructed.
			        if (serializationContext.WriteOptionalPropertiesWithDefaultValue || String.CompareOrdinal(stringValue, "1") != 0)
			        {
				        FeatureModelDSLSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "min", stringValue);
			        }
		        }
	        }
	        if(!serializationContext.Result.Failed)
	        {
		        int typedValue = instanceOfAlternative.Max;
		        String stringValue = SerializationUtilities.GetString<int>(serializationContext, typedValue);
		        if(!serializationContext.Result.Failed)
		        {
			        // Same default rule for Max: max="1" is left out unless
			        // WriteOptionalPropertiesWithDefaultValue is set.
			        if (serializationContext.WriteOptionalPropertiesWithDefaultValue || String.CompareOrdinal(stringValue, "1") != 0)
			        {
				        FeatureModelDSLSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "max", stringValue);
			        }
		        }
	        }
        }

        /// <summary>
        /// Calculate the qualified name for a model element.
        /// </summary>
        /// <param name="directory">Serialization properties.</param>
        /// <param name="element">Element to find.</param>
        /// <returns>Qualified name.</returns>
        public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            Debug.Assert(directory != null);
            if (directory == null)
            {
                throw new ArgumentNullException("directory");
            }
            Debug.Assert(element != null);
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

		    // The qualified name is the Guid alone, with no path or name part.
		    Alternative alternative = element as Alternative;
		    Debug.Assert(alternative != null, "Expecting an instance of Alternative!");
		    return alternative.Id.ToString("D", CultureInfo.CurrentCulture);
	    }

        /// <summary>
        /// Get the qualifier for a moniker.
        /// </summary>
        /// <param name="directory">Serialization properties</param>
        /// <param name="element">Element to find.</param>
        /// <returns>Qualifier.</returns>
        public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            Debug.Assert(directory != null);
            if (directory == null)
            {
                throw new ArgumentNullException("directory");
            }
            Debug.Assert(element != null);
            if (element == null)
            {
                throw new ArgumentNullException("element");
            }

            // The qualifier is empty: Alternative references are identified by their Guid only.
            return string.Empty;
        }
    }
}
