/*
 * Reads and writes the XML form of an abstract domain class built on the Visual Studio Modeling
 * SDK, but never creates or writes that class's own element: it hands the work to the serializers
 * of its concrete descendants. On read, TryCreateInstance and TryCreateMonikerInstance take the
 * current XML tag, look it up in tag-to-class tables that are built the first time they are
 * needed, and pass creation to the matching derived serializer. ReadElements then reads an
 * optional "subFeatureModelElements" wrapper, and each child of it becomes a reference link from
 * the element, given either as a short-form moniker or as a full relationship element.
 * WriteElements writes the same wrapper from the element's existing links. Reset clears both
 * lookup tables, and moniker qualifiers and qualified names are taken from the serializer of the
 * element's FeatureModel.
 */
using System;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using System.Diagnostics;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace JALMERA.FeatureModelDSL
{
    /// <summary>
    /// XmlSerializer for FeatureModelElement. FeatureModelElement is an abstract base domain class of other domain classes.
    /// </summary>
    public class FeatureModelElementSerializer : DomainClassXmlSerializer
    {        
        /// <summary>
        /// Lookup table of XmlTagName for derived classes
        /// </summary>
        private Dictionary<string, DomainClassInfo> derivedClasses;
        /// <summary>
        /// Maps moniker tag names to concrete descendant classes, separate from derivedClasses
        /// because a moniker tag can differ from an element tag; it stays null until the first
        /// TryCreateMonikerInstance call builds it.
        /// </summary>
        private Dictionary<string, DomainClassInfo> derivedClassMonikers;

        /// <summary>
        /// FeatureModelElementSerializer constructor
        /// </summary>
        public FeatureModelElementSerializer()
        {
        }

        /// <summary>
        /// <see cref="M:Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer.Reset"/>
        /// </summary>
        public override void Reset()
        {
            base.Reset();
            // Clearing both tables makes the next lookup rebuild them from the serializer
            // directory and domain data directory then in use, instead of keeping tables built for
            // an earlier context.
            derivedClasses = null;
            derivedClassMonikers = null;
        }

        /// <summary>
        /// XmlTagName of FeatureModelElement cannot be used to serialize an FeatureModelElement to Xml data file, because FeatureModelElement is abstract. 
        /// </summary>
        public override string XmlTagName
        {
            // Both lookup-table builders skip serializers whose tag name is empty, so this empty
            // value keeps the abstract class from ever being matched by tag.
            [DebuggerStepThrough]
            get { return string.Empty; }
        }
        /// <summary>
        /// MonikerTagName for FeatureModelElement is empty because it is an abstract class. Only instantiatable classes have Moniker serialization defined.
        /// </summary>
        public override string MonikerTagName
        {
            [DebuggerStepThrough]
            get { return string.Empty; }
        }
        /// <summary>
        /// MonikerAttributeName for FeatureModelElement is empty because it is an abstract class. Only instantiatable classes have Moniker serialization defined.
        /// </summary>
        public override string MonikerAttributeName
        {
            [DebuggerStepThrough]
            get { return string.Empty; }
        }
        /// <summary>
        /// FeatureModelElement is an abstract class, so reading it directly is not supported.
        /// </summary>
        /// <param name="serializationContext">Serialization context</param>
        /// <param name="element">FeatureModelElement element in memory that bits are populated to</param>
        /// <param name="reader">Reader that reads from the serialized data</param>
        public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            // Elements are read through the serializer of the concrete class chosen by tag, so
            // reaching this method means that dispatch was bypassed.
            throw new NotSupportedException();
        }
        /// <summary>
        /// <see cref="M:Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer.ReadPropertiesFromAttributes(Microsoft.VisualStudio.Modeling.SerializationContext,Microsoft.VisualStudio.Modeling.ModelElement,System.Xml.XmlReader)"/>
        /// </summary>
        protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            // Pass-through: no attribute-level properties are read at this level beyond what the
            // base serializer reads.
            base.ReadPropertiesFromAttributes(serializationContext, element, reader);
        }

        /// <summary>
        /// <see cref="M:Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer.ReadElements(Microsoft.VisualStudio.Modeling.SerializationContext,Microsoft.VisualStudio.Modeling.ModelElement,System.Xml.XmlReader)"/>
        /// </summary>
        protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
        {
            // The base content is read first, so the wrapper handled below is expected to come
            // after it, in the same order WriteElements writes it.
            base.ReadElements(serializationContext, element, reader);
            FeatureModelElement featureModelElement = element as FeatureModelElement;
            Debug.Assert(featureModelElement != null, "Expecting an instance of FeatureModelElement!");
            // We don't have to skip here as EmbeddingRelationship.Read should have already done this
            if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
                ReadChildElements(serializationContext, featureModelElement, reader);
        }
        
        /// <summary>
        /// Deserialize FeatureModelElement elements
        /// </summary>
        private static void ReadChildElements(SerializationContext serializationContext, FeatureModelElement element, XmlReader reader)
        {
            // The same guard is repeated here, so this helper does nothing on failure, at EOF or
            // when the reader is not on an element.
            if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
            // Only a child named exactly "subFeatureModelElements" is consumed, compared with the
            // current culture and case-sensitively. Any other element is left in place for the
            // caller.
            if (string.Compare(reader.LocalName, "subFeatureModelElements", StringComparison.CurrentCulture) == 0)
            {
                // An empty wrapper such as <subFeatureModelElements/> has no children to read, so
                // a single Skip moves past it.
                if (reader.IsEmptyElement)
                {
                    SerializationUtilities.Skip(reader);
                }
                else
                {
                    // Steps into the wrapper so that the loop below starts on its first link
                    // entry.
                    SerializationUtilities.SkipToFirstChild(reader);
                    #region FeatureModelElement.SubFeatureModelElements (FeatureModelElementReferencesSubFeatureModelElements)
                    ReadFeatureModelElementReferencesSubFeatureModelElementsInstances(serializationContext, element, reader);
                    #endregion

                    // The loop stops on the wrapper's end tag, and this Skip moves past that tag
                    // so the caller continues with the next sibling.
                    SerializationUtilities.Skip(reader);
                }
            }
            }            
        }

        /// <summary>
        /// Deserialize FeatureModelElementReferencesSubFeatureModelElements relationships
        /// </summary>
#region FeatureModelElement.SubFeatureModelElements (FeatureModelElementReferencesSubFeatureModelElements)
        private static void ReadFeatureModelElementReferencesSubFeatureModelElementsInstances(SerializationContext serializationContext, FeatureModelElement element, XmlReader reader)
        {
            // Runs once per child of the wrapper and stops when the reader reaches a non-element
            // node (the wrapper's end tag), EOF or a failure. Every branch must move the reader
            // forward, or the loop would read the same node again forever.
            while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                // The serializer for the abstract element class is asked for the moniker, and its
                // TryCreateMonikerInstance passes the request by tag to the right descendant
                // serializer.
                DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(FeatureModelElement.DomainClassId);
                Debug.Assert(targetSerializer != null, "Cannot find serializer for FeatureModelElement!");
                // Short form first: the child is a moniker tag naming the target directly. A null
                // result means the tag is not a known moniker tag.
                Moniker monikerForTarget = targetSerializer.TryCreateMonikerInstance(serializationContext, reader, element, FeatureModelElementReferencesSubFeatureModelElements.DomainClassId, element.Partition);
                if (monikerForTarget != null)
                {
                    // Builds the link with the current element as source and the target given as a
                    // moniker, not as a loaded element.
                    new FeatureModelElementReferencesSubFeatureModelElements(element.Partition, new RoleAssignment(FeatureModelElementReferencesSubFeatureModelElements.SourceFeatureModelElementDomainRoleId, element), new RoleAssignment(FeatureModelElementReferencesSubFeatureModelElements.TargetFeatureModelElementDomainRoleId, monikerForTarget));
                    // Moves past the moniker element so the next iteration sees the following
                    // sibling.
                    SerializationUtilities.Skip(reader);
                }
                else
                {
                    Type expectedType = typeof(FeatureModelElementReferencesSubFeatureModelElements);
                    // Long form: the child may be a full relationship element. The relationship
                    // serializer's TryCreateInstance returns null when it does not recognise the
                    // tag.
                    DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(FeatureModelElementReferencesSubFeatureModelElements.DomainClassId) as DomainRelationshipXmlSerializer;
                    Debug.Assert(relSerializer != null, "Cannot find serializer for FeatureModelElementReferencesSubFeatureModelElements!");
                    FeatureModelElementReferencesSubFeatureModelElements elementInstance = relSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as FeatureModelElementReferencesSubFeatureModelElements;

                    if (elementInstance != null)
                    {
                        // The exact base link type is written in short form by WriteChildElements,
                        // so finding it in full form reports an ExpectingShortFormRelationship
                        // message. Reading then carries on, and the link is still loaded.
                        if (elementInstance.GetType() == expectedType)
                        {
                            FeatureModelDSLSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(FeatureModelElementReferencesSubFeatureModelElements));
                        }

                        // The entry sits inside the source element's wrapper, so the source role
                        // is set to that element before the rest of the relationship is read.
                        DomainRoleInfo.SetRolePlayer(elementInstance, FeatureModelElementReferencesSubFeatureModelElements.SourceFeatureModelElementDomainRoleId, element);

                        // We've found a serializer for FeatureModelElementReferencesSubFeatureModelElements. Call Read one more time to recursively deserialize the relationship
                        DomainClassXmlSerializer relInstanceSerializer = serializationContext.Directory.GetSerializer(elementInstance.GetDomainClass().Id);
                        // Looks up the serializer by the instance's actual domain class, so a
                        // derived link type is read by its own serializer.
                        Debug.Assert(relInstanceSerializer != null, "Cannot find serializer for " + elementInstance.GetDomainClass().Name + "!");
                        relInstanceSerializer.Read(serializationContext, elementInstance, reader);
                        // No need to call Skip() after Read(). We should already be at the end of relationship element
                    }
                    else
                    {
                        // Skipping unknown relationship or element
                        SerializationUtilities.Skip(reader);
                    }

                    // FeatureModelElementReferencesSubFeatureModelElements.TryCreateInstance either skips the unknown Xml data or call Read(). We shouldn't have to call Skip here
                }
            }
        }
#endregion

        
        /// <summary>
        /// <see cref="M:Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer.TryCreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext,System.Xml.XmlReader,Microsoft.VisualStudio.Modeling.Partition)"/>
        /// </summary>
        public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            Debug.Assert(serializationContext != null);
            // Each argument is checked twice: the assert stops debug builds, and the throw also
            // stops release builds.
            if (serializationContext == null)
                throw new ArgumentNullException("serializationContext");
            Debug.Assert(reader != null);
            if (reader == null)
                throw new ArgumentNullException("reader");
            Debug.Assert(partition != null);
            if (partition == null)
                throw new ArgumentNullException("partition");
            // Stays null on an earlier failure, at EOF, when the reader is not on an element, or
            // when the tag has no entry in the table.
            ModelElement createdElement = null;                        
            if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {                
                string tagName = reader.LocalName;
                // The table is built once for each serializer instance, from the partition's
                // domain data directory, and is then reused until Reset clears it.
                if (this.derivedClasses == null)
                    ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
                Debug.Assert(this.derivedClasses != null);
                DomainClassInfo derivedClass = null;	
                // For example, if the tag belongs to a concrete descendant, that descendant's
                // serializer creates the element. An unknown tag finds no entry and leaves the
                // result null.
                if (this.derivedClasses.TryGetValue(tagName, out derivedClass) && derivedClass != null)
                {
                    // The derived serializer has to be a FeatureModelElementSerializer because
                    // CreateInstance is protected. Otherwise the cast gives null and the call
                    // below throws a NullReferenceException.
                    FeatureModelElementSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as FeatureModelElementSerializer;
                    Debug.Assert(serializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
                    createdElement = serializer.CreateInstance(serializationContext, reader, partition);
                }
            }
            return createdElement;
        }

        /// <summary>
        /// Cannot create an instance of an abstract class, so this is not supported
        /// </summary>
        protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
        {
            // Creation is always passed on in TryCreateInstance, so this is reached only if that
            // dispatch is bypassed.
            throw new NotSupportedException();
        }

        /// <summary>
        /// Walks every descendant of the abstract class and keeps a descendant only if it is
        /// non-abstract, has a serializer and has a non-empty XmlTagName. For example, an abstract
        /// intermediate class is left out, while two concrete classes with tags "x" and "y" give
        /// two entries.
        /// </summary>
        private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            Debug.Assert(this.derivedClasses == null);
            // StringComparer.CurrentCulture is case-sensitive, so a tag that differs only in
            // letter case from a table key finds no match.
            this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
            DomainClassInfo klass = domainDataDirectory.GetDomainClass(FeatureModelElement.DomainClassId);
            Debug.Assert(klass != null, "Cannot find DomainClassInfo for ModelRoot!");
            ReadOnlyCollection<DomainClassInfo> descendants = klass.AllDescendants;
            if (descendants != null)
            {
                foreach(DomainClassInfo derivedClass in descendants)
                {
                    Type implementationClass = derivedClass.ImplementationClass;
                    // Abstract descendants are skipped because their serializers cannot create
                    // instances, in the same way this class's CreateInstance throws.
                    if (!implementationClass.IsAbstract)
                    {
                        DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
                        if (serializer != null)
                        {
                            string tagName = serializer.XmlTagName;
                            if (!string.IsNullOrEmpty(tagName))
                            {
                                // Two descendants with the same tag trip the assert in debug
                                // builds. In every build, Dictionary.Add then throws
                                // ArgumentException.
                                Debug.Assert(!this.derivedClasses.ContainsKey(tagName));
                                this.derivedClasses.Add(tagName, derivedClass);
                            }
                        }
                    }
                }
            }
        }

        /// <summary>
        /// <see cref="M:Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer.TryCreateMonikerInstance(Microsoft.VisualStudio.Modeling.SerializationContext,System.Xml.XmlReader,Microsoft.VisualStudio.Modeling.ModelElement,System.Guid,Microsoft.VisualStudio.Modeling.Partition)"/>
        /// </summary>
        public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
        {
            Debug.Assert(serializationContext != null);
            // The same argument checks as TryCreateInstance, with sourceRolePlayer checked as
            // well.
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
            Moniker createdMoniker = null;
            if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
            {
                string tagName = reader.LocalName;
                // Built on the first moniker lookup, independent of the element-tag table.
                if (this.derivedClassMonikers == null)
                    ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
                Debug.Assert(this.derivedClassMonikers != null);
                DomainClassInfo derivedClass = null;
                // An unknown moniker tag, or a failure or a non-element reader position, leaves
                // the result null, and the caller then tries the full relationship form.
                if (this.derivedClassMonikers.TryGetValue(tagName, out derivedClass) && derivedClass != null)
                {
                    FeatureModelElementSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as FeatureModelElementSerializer;
                    Debug.Assert(serializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
                    // The descendant's serializer reads the moniker, passing on the source element
                    // and the relationship id.
                    createdMoniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
                }
            }
            return createdMoniker;
        }

        /// <summary>
        /// Use polymorphism instead. It should not reach here.
        /// </summary>
        protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
        {
            // Moniker creation is always passed on in TryCreateMonikerInstance, so this is reached
            // only if that dispatch is bypassed.
            throw new NotSupportedException();
        }
        
        /// <summary>
        /// Works like the element table, but it does not check IsAbstract: a descendant is left out
        /// only when it has no serializer or an empty MonikerTagName.
        /// </summary>
        private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
        {
            Debug.Assert(this.derivedClassMonikers == null);
            this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
            DomainClassInfo klass = domainDataDirectory.GetDomainClass(FeatureModelElement.DomainClassId);
            Debug.Assert(klass != null, "Cannot find DomainClassInfo for ModelRoot!");
            ReadOnlyCollection<DomainClassInfo> descendants = klass.AllDescendants;
            if (descendants != null)
            {
                foreach (DomainClassInfo derivedClass in descendants)
                {
                    DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
                    if (serializer != null)
                    {
                        string tagName = serializer.MonikerTagName;
                        if (!string.IsNullOrEmpty(tagName))
                        {
                            // A duplicate moniker tag trips the assert in debug builds, and Add
                            // throws ArgumentException in any build.
                            Debug.Assert(!this.derivedClassMonikers.ContainsKey(tagName));
                            this.derivedClassMonikers.Add(tagName, derivedClass);
                        }
                    }
                }
            }
        }

        /// <summary>
        /// <see cref="M:Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer.WriteMoniker(Microsoft.VisualStudio.Modeling.SerializationContext,Microsoft.VisualStudio.Modeling.ModelElement,System.Xml.XmlWriter,Microsoft.VisualStudio.Modeling.ModelElement,Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer)"/>
        /// </summary>
        public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
        {
            // WriteChildElements looks up the serializer by the target's actual domain class, so
            // this runs only when that lookup returns this serializer. It then reports
            // CannotMonikerizeElement instead of writing anything.
            FeatureModelDSLSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "FeatureModelElement");
        }

        /// <summary>
        /// FeatureModelElement is an abstract class, so this method is not implemented
        /// </summary>
        public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
        {
            throw new NotSupportedException();
        }

        /// <summary>
        /// <see cref="M:Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer.WritePropertiesAsAttributes(Microsoft.VisualStudio.Modeling.SerializationContext,Microsoft.VisualStudio.Modeling.ModelElement,System.Xml.XmlWriter)"/>
        /// </summary>
        protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
        {            
            // Pass-through: no extra attributes are written at this level.
            base.WritePropertiesAsAttributes(serializationContext, element, writer);
        }

        /// <summary>
        /// <see cref="M:Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer.WriteElements(Microsoft.VisualStudio.Modeling.SerializationContext,Microsoft.VisualStudio.Modeling.ModelElement,System.Xml.XmlWriter)"/>
        /// </summary>
        protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
        {            
            // The base content is written before the wrapper, matching ReadElements, which reads
            // the wrapper after base.ReadElements.
            base.WriteElements(serializationContext, element, writer);
            FeatureModelElement featureModelElement = element as FeatureModelElement;
            Debug.Assert(featureModelElement != null, "Expecting an instance of FeatureModelElement!");
            // Nothing more is written once the context has failed.
            if (!serializationContext.Result.Failed)
                WriteChildElements(serializationContext, featureModelElement, writer);
        }

        /// <summary>
        /// Serialize FeatureModelElement elements
        /// </summary>
        private static void WriteChildElements(SerializationContext serializationContext, FeatureModelElement element, XmlWriter writer)
        {
            #region FeatureModelElement.SubFeatureModelElements (JALMERA.FeatureModelDSL.FeatureModelElementReferencesSubFeatureModelElements)
            // Gets the links in which this element plays the source role.
            ReadOnlyCollection<FeatureModelElementReferencesSubFeatureModelElements> targetLinks = FeatureModelElementReferencesSubFeatureModelElements.GetLinksToSubFeatureModelElements(element);
            // No wrapper is written when there are no links. The reader treats a missing wrapper
            // as no links, so the round trip stays the same.
            if (!serializationContext.Result.Failed && targetLinks.Count > 0)
            {
                DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(FeatureModelElementReferencesSubFeatureModelElements.DomainClassId) as DomainRelationshipXmlSerializer;
                Debug.Assert(relSerializer != null, "Cannot find serializer for FeatureModelElementReferencesSubFeatureModelElements!");
                // This name must match the string that ReadChildElements compares against.
                writer.WriteStartElement("subFeatureModelElements");
                Type expectedType = typeof(FeatureModelElementReferencesSubFeatureModelElements);
                foreach (FeatureModelElementReferencesSubFeatureModelElements link in targetLinks)
                {
                    if (serializationContext.Result.Failed)
                    {
                        // Stops on failure but still reaches WriteEndElement below, so the wrapper
                        // stays closed.
                        break;
                    }
                    // A subtype of the link is written in full by its own serializer, while the
                    // exact base type is written as a moniker to its target. This is the short
                    // form that the reader tries first.
                    if (link.GetType() != expectedType)
                    {
                        DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(link.GetDomainClass().Id);
                        Debug.Assert(serializer != null, "Cannot find serializer for " + link.GetDomainClass().Name + "!");
                        serializer.Write(serializationContext, link, writer);
                    }
                    else
                    {
                        // In short form only the target is written, since the source is given by
                        // the wrapper's enclosing element.
                        ModelElement targetElement = link.TargetFeatureModelElement;
                        DomainClassXmlSerializer targetSerializer = serializationContext.Directory.GetSerializer(targetElement.GetDomainClass().Id);
                        Debug.Assert(targetSerializer != null, "Cannot find serializer for " + targetElement.GetDomainClass().Name + "!");
                        targetSerializer.WriteMoniker(serializationContext, targetElement, writer, element, relSerializer);
                    }
                }
                // Closes the wrapper opened above.
                writer.WriteEndElement();
            }
            #endregion
        }

        /// <summary>
        /// Path qualifier for Moniker is the Name property of root element in Xml serialized data
        /// </summary>
        public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            // Gets the qualified name from the serializer of the element's FeatureModel. For
            // example, an element inside model M gets whatever M's serializer returns for M.
            Debug.Assert(directory != null);
            if (directory == null)
                throw new ArgumentNullException("directory");
            Debug.Assert(element != null);
            if (element == null)
                throw new ArgumentNullException("element");
            FeatureModelElement featureModelElement = element as FeatureModelElement;
            Debug.Assert(featureModelElement != null, "Expecting an instance of FeatureModelElement!");

            ModelElement targetModelElement = featureModelElement.FeatureModel;
            if (targetModelElement != null)
            {
                DomainClassXmlSerializer serializer = directory.GetSerializer(targetModelElement.GetDomainClass().Id);
                Debug.Assert(serializer != null, "Cannot find serializer for " + targetModelElement.GetDomainClass().Name + "!");
                return serializer.CalculateQualifiedName(directory, targetModelElement);
            }
            // An element with no FeatureModel gets an empty qualified name.
            return string.Empty;
        }

        /// <summary>
        /// <see cref="M:Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer.GetMonikerQualifier(Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory,Microsoft.VisualStudio.Modeling.ModelElement)"/>
        /// </summary>
        public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
        {
            // Works the same way as CalculateQualifiedName, but asks the FeatureModel's serializer
            // for its moniker qualifier.
            Debug.Assert(directory != null);
            if (directory == null)
                throw new ArgumentNullException("directory");
            Debug.Assert(element != null);
            if (element == null)
                throw new ArgumentNullException("element");
            FeatureModelElement featureModelElement = element as FeatureModelElement;
            Debug.Assert(featureModelElement != null, "Expecting an instance of FeatureModelElement!");

            ModelElement targetModelElement = featureModelElement.FeatureModel;
            if (targetModelElement != null)
            {
                DomainClassXmlSerializer serializer = directory.GetSerializer(targetModelElement.GetDomainClass().Id);
                Debug.Assert(serializer != null, "Cannot find serializer for " + targetModelElement.GetDomainClass().Name + "!");
                return serializer.GetMonikerQualifier(directory, targetModelElement);
            }
            // An element with no FeatureModel gets an empty moniker qualifier.
            return string.Empty;
        }
    }
}
