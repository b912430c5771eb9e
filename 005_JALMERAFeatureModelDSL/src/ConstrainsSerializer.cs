#pragma warning disable 219, 162

using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Xml;
using System.Xml.Schema;
using System.Windows.Forms;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using EnvDTE;


namespace JALMERA.FeatureModelDSL
{
	/// <summary>
	/// Serializer ConstrainsSerializer for DomainClass Constrains.
	/// </summary>
	/// <remarks>
	/// Derives from DomainRelationshipXmlSerializer rather than DomainClassXmlSerializer since it is a LinkWithRoles.
	/// </remarks>
	public class ConstrainsSerializer : Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer
	{
		#region Constructor, State
		#region ConstrainsSerializer()
		/// <summary>
		/// The ConstrainsSerializer constructor.
		/// </summary>
		public ConstrainsSerializer()
			: base()
		{
		}
		#endregion
		
		#region Reset()
		/// <summary>
		/// Reset the state of the serializer. Derived from DomainClassSerializer.
		/// </summary>
		/// <remarks>
		/// Releases maintained state of the serializer to a state equivalent to the state immediately after its construction.
		/// This is used when an existing existing serializer needs to be reinitialized, for example when detecting a circular reference in SerializationMonikerResolver
		/// and needing to dump partially resolved elements.
		/// </remarks>
		public override void Reset()
		{
			base.Reset();
			// Both lookup tables are cleared so they are rebuilt from the directory the next time
			// they are needed.
			derivedClasses = null;
			derivedClassMonikers = null;
		}
		#endregion
		#endregion

		#region Properties
		#region XmlTagName
		/// <summary>
		/// Returns the XML tag name for this custom serializer.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return @"constrains"; }
		}
		#endregion
		#region MonikerTagName
		/// <summary>
		/// Not supported - Constrains is a LinkWithRoles.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get { return String.Empty; }
		}
		#endregion

		#region MonikerAttributeName
		/// <summary>
		/// Not supported - Constrains is a LinkWithRoles.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return String.Empty; }
		}
		#endregion
		#endregion

		#region Read and sub-routines
		#region Read()
		/// <summary>
		/// ConstrainsSerializer for DomainRelationship Constrains.
		/// </summary>
		/// <remarks>
		/// Overrides DomainRelationshipXmlSerializer.Read.
		/// </remarks>
		/// <param name="serializationContext">The SerializationContext for the XmlSerializer.</param>
		/// <param name="element">Existing model element for read.  For Link elements incorporating existing domain relationship instances.</param>
		/// <param name="reader">XmlReader positioned on the element to be read.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) { throw new ArgumentNullException("serializationContext"); }
			Debug.Assert(element != null);
			if (element == null) { throw new ArgumentNullException("element"); }
			Debug.Assert(reader != null);
			if (reader == null) { throw new ArgumentNullException("reader"); }

			// Attributes are read before the reader moves into the children, because they belong
			// to the <constrains> start tag itself.
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (!serializationContext.Result.Failed)
			{
				if (!reader.IsEmptyElement)
				{
					// Moves the reader onto the first child element; extensions are read first and
					// the target role player second, and the loop below depends on that order.
					SerializationUtilities.SkipToFirstChild(reader);

					// Read extensions. Replace with custom call if required.
					FeatureModelDSLSerializationHelper.Instance.ReadExtensions(serializationContext, element, reader);

					// Read roles.
					ReadTargetRolePlayer(serializationContext, element, reader);

					// After the target role player, any remaining child elements go to
					// ReadElements; whatever that leaves unread is reported and skipped one
					// element per pass, so an unknown child cannot stall the loop.
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						// Read properties as elements.
						ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
						{
							FeatureModelDSLSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					} // Element
				}
				else
				{
					// An empty <constrains/> element has no child to name the target feature, so
					// the link is reported as dangling instead of being left with a placeholder
					// target.
					FeatureModelDSLSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "Constrains");
				}
			}
			// Always runs, even after a failure or an empty element, so the reader ends up past
			// this <constrains> element and the caller's loop continues with the next sibling
			// rather than re-reading the same node.
			SerializationUtilities.Skip(reader);
		}
		#endregion
		
		#region ReadTargetRolePlayer()
		/// <summary>
		/// Reads the target role player from the given stream.
		/// </summary>
		/// <param name="serializationContext">The SerializationContext for the XmlSerializer.</param>
		/// <param name="element">Existing model element for read.  For Link elements incorporating existing domain relationship instances.</param>
		/// <param name="reader">XmlReader positioned on the element to be read.</param>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) { throw new ArgumentNullException("serializationContext"); }
			Debug.Assert(element != null);
			if (element == null) { throw new ArgumentNullException("element"); }
			Debug.Assert(reader != null);
			if (reader == null) { throw new ArgumentNullException("reader"); }
			
			Moniker roleMoniker = null;
			// The serializer registered for Feature is used because the target role player is
			// always a Feature.
			DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(Feature.DomainClassId);
			Debug.Assert(serializer != null, "Cannot find serializer for Feature!");
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// The feature serializer tries to read the current child as a moniker for the
				// target feature, with the link's source feature as the context for resolving
				// relative names. The first child it accepts becomes the target, and later
				// children are left for Read.
				roleMoniker = serializer.TryCreateMonikerInstance(serializationContext, reader, ((Constrains)element).SourceFeature, Constrains.DomainClassId, element.Partition);
				if (roleMoniker != null)
				{
					// Only the moniker is recorded here; the target feature is bound when monikers
					// are resolved after loading, which is why CreateInstance gives this role a
					// placeholder.
					DomainRoleInfo.SetRolePlayerMoniker(element as ElementLink, Constrains.TargetFeatureDomainRoleId, roleMoniker);
					// Skips the moniker element, so the reader sits on the next sibling when
					// control returns to Read.
					SerializationUtilities.Skip(reader);
					break;
				}
				else
				{
					// Children that are not a feature moniker are reported and skipped until one
					// is found or the children run out.
					FeatureModelDSLSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					SerializationUtilities.Skip(reader);
				}
			} // Element

			// Stays null if no child was a feature moniker, including when there were no child
			// elements at all.
			if (roleMoniker == null)
			{
				FeatureModelDSLSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "Constrains");
			}
		}
		#endregion
		

		#region ReadPropertiesFromAttributes()
		/// <summary>
		/// Reads the fields from attributes for this class.
		/// </summary>
		/// <param name="serializationContext">The SerializationContext for the XmlSerializer.</param>
		/// <param name="element">Existing model element for read.  For Link elements incorporating existing domain relationship instances.</param>
		/// <param name="reader">XmlReader positioned on the element to be read.</param>
		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);

			//Read all Attributes as properties
			Constrains instance = element as Constrains;
			Debug.Assert(instance != null, "Expecting an instance of Constrains");

			if (!serializationContext.Result.Failed)
			{
				string attr;
				// Read property constraint.
				attr = FeatureModelDSLSerializationHelper.Instance.ReadAttribute(serializationContext, element, reader, @"constraint");
				// A missing constraint attribute leaves the property unchanged;
				// WritePropertiesAsAttributes leaves out the value "Requires" unless optional
				// defaults are requested.
				if (attr != null)
				{
					string constraintValue;
					// A value that cannot be converted to string is reported and the property
					// keeps its current value, so loading continues.
					if (SerializationUtilities.TryGetValue<string>(serializationContext, attr, out constraintValue))
					{
						instance.Constraint = constraintValue;
					}
					else
					{
						FeatureModelDSLSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, @"constraint", typeof(string), attr);
					}
				}
			}
		}
		#endregion

		#region ReadElements()
		/// <summary>
		/// Reads the fields from elements for this class.
		/// </summary>
		/// <param name="serializationContext">The SerializationContext for the XmlSerializer.</param>
		/// <param name="element">Existing model element for read.  For Link elements incorporating existing domain relationship instances.</param>
		/// <param name="reader">XmlReader positioned on the element to be read.</param>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			base.ReadElements(serializationContext, element, reader);

			// No content to read for this class.
		}
		#endregion

		#region TryCreateInstance()
		/// <summary>
		/// Tries and creates a new instance of Constrains.
		/// </summary>
		/// <remarks>
		/// Returns null if creation failed.
		/// </remarks>
		/// <param name="serializationContext">The SerializationContext for the XmlSerializer.</param>
		/// <param name="reader">XmlReader positioned on the element to be read.</param>
		/// <param name="partition">The partition to create the instance in.</param>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) { throw new ArgumentNullException("serializationContext"); }
			Debug.Assert(reader != null);
			if (reader == null) { throw new ArgumentNullException("reader"); }
			Debug.Assert(partition != null);
			if (partition == null) { throw new ArgumentNullException("partition"); }

			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}
		#endregion

		#region TryCreateDerivedInstance()
		/// <summary>
		/// Tries and creates a instance of one of the classes deriving from Constrains.
		/// </summary>
		/// <remarks>
		/// Returns null if creation failed, or class is not a subclass of Constrains.
		/// </remarks>
		/// <param name="serializationContext">The SerializationContext for the XmlSerializer.</param>
		/// <param name="reader">XmlReader positioned on the element to be read.</param>
		/// <param name="partition">Partition to create the model element in.</param>
		/// <returns>An instance of one of the classes deriving from Constrains, or else null</returns>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) { throw new ArgumentNullException("serializationContext"); }
			Debug.Assert(reader != null);
			if (reader == null) { throw new ArgumentNullException("reader"); }
			Debug.Assert(partition != null);
			if (partition == null) { throw new ArgumentNullException("partition"); }

			return ((InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink));
		}
		#endregion

		#region InternalTryCreateInstance()
		/// <summary>
		/// Tries and creates a new instance of Constrains.
		/// </summary>
		/// <remarks>
		/// Recognizes all classes deriving from this. Returns null if creation failed.
		/// </remarks>
		/// <param name="serializationContext">The SerializationContext for the XmlSerializer.</param>
		/// <param name="reader">XmlReader positioned on the element to be read.</param>
		/// <param name="partition">The partition to create the instance in.</param>
		/// <param name="derivedTypesOnly">Tries and creates a instance of one of the classes deriving from Constrains if this is true.</param>
		/// <returns>An instance of Constrains or else null.</returns>
		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement instance = null;

			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string elementName = reader.LocalName;
				// When derivedTypesOnly is true, the "constrains" tag is not matched here, so only
				// tags of subclasses listed in the lookup table can produce an instance.
				if (!derivedTypesOnly && string.Compare(elementName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					// check to see if the elementName is the elementName for this type.
					instance = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// looks for custom element name
					if (this.derivedClasses == null)
					{
						// The lookup table is built on first use and cached until Reset clears it.
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					Debug.Assert(this.derivedClasses != null);
					DomainClassInfo derivedClass = null;
					// An element name that is neither "constrains" nor a registered subclass tag
					// gives null, and the caller decides how to report it.
					if (this.derivedClasses.TryGetValue(elementName, out derivedClass) && derivedClass != null)
					{
						ConstrainsSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as ConstrainsSerializer;
						Debug.Assert(serializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						// The subclass's own serializer creates the element, so its CreateInstance
						// override is used.
						instance = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return instance;
		}
		#endregion

		#region CreateInstance()
		/// <summary>
		/// Creates an instance of Constrains.
		/// </summary>
		/// <param name="serializationContext">The SerializationContext for the XmlSerializer.</param>
		/// <param name="reader">XmlReader positioned on the element to be read.</param>
		/// <param name="partition">The partition to create the instance in.</param>
		/// <returns>The instance of Constrains that was created.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Both role players start as placeholders; the target is set later from its moniker by
			// ReadTargetRolePlayer.
			return new Constrains(partition,
				RoleAssignment.CreatePlaceholderRoleAssignment(Constrains.SourceFeatureDomainRoleId),
				RoleAssignment.CreatePlaceholderRoleAssignment(Constrains.TargetFeatureDomainRoleId));
		}
		#endregion

		#region ConstructDerivedClassesLookupTable()
		/// <summary>
		/// Constructs the derivedClasses lookup table from XML tag names to DomainClassInfo.
		/// </summary>
		/// <param name="serializationContext">The SerializationContext for the XmlSerializer.</param>
		/// <param name="domainDataDirectory">DomainDataDirectory to use.</param>
		/// <remarks>
		/// Only non-abstract derived classes with a serializer and a non-empty XML tag name are added.
		/// </remarks>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(this.derivedClasses == null);
			// Tag lookups use culture-sensitive comparison, the same as the "constrains" tag check
			// in InternalTryCreateInstance.
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			
			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(Constrains.DomainClassId);
			Debug.Assert(domainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> allDescendants = domainClassInfo.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo derivedClassInfo in allDescendants)
				{
					Type implementationClass = derivedClassInfo.ImplementationClass;
					// Abstract subclasses are left out because they cannot be instantiated from
					// XML.
					if (!implementationClass.IsAbstract)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
						if (serializer != null)
						{
							string derivedXmlTagName = serializer.XmlTagName;
							// Subclasses with an empty tag name cannot be matched to an element,
							// so they are not added.
							if (!string.IsNullOrEmpty(derivedXmlTagName))
							{
								// Two subclasses with the same tag trip this assert in debug
								// builds; in release builds Add throws.
								Debug.Assert(!this.derivedClasses.ContainsKey(derivedXmlTagName));
								this.derivedClasses.Add(derivedXmlTagName, derivedClassInfo);
							}
						}
					}
				}
			}
		}
		#endregion
		#endregion

		#region TryCreateMonikerInstance() and sub-routines

		#region TryCreateMonikerInstance()

		/// <summary>
		/// Not supported - Constrains is a LinkWithRoles.
		/// </summary>
		/// <param name="serializationContext">The SerializationContext for the XmlSerializer.</param>
		/// <param name="reader">XmlReader positioned on the element to be read.</param>
		/// <param name="sourceRolePlayer">The source end of the relationship.</param>
		/// <param name="relDomainClassId">The Domain class Id of the relationship instance.</param>
		/// <param name="partition">The partition to create the instance in.</param>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) { throw new ArgumentNullException("serializationContext"); }
			Debug.Assert(reader != null);
			if (reader == null) { throw new ArgumentNullException("reader"); }
			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null) { throw new ArgumentNullException("sourceRolePlayer"); }
			Debug.Assert(partition != null);
			if (partition == null) { throw new ArgumentNullException("partition"); }
			
			Moniker instance = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string elementName = reader.LocalName;
				// MonikerTagName is empty for this link, so this branch is taken only when the
				// element name is empty too; otherwise only subclass moniker tags can match.
				if (string.Compare(elementName, MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					// check to see if the elementName is the elementName for this type.
					instance = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// looks for custom element name
					if (derivedClassMonikers == null)
					{
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					}
					Debug.Assert(derivedClassMonikers != null);
					DomainClassInfo derivedClass = null;
					if (derivedClassMonikers.TryGetValue(elementName, out derivedClass) && derivedClass != null)
					{
						ConstrainsSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as ConstrainsSerializer;
						Debug.Assert(serializer != null, "Cannot find serializer for " + derivedClass.Name + "!");
						instance = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return instance;
		}
		#endregion
		#region CreateMonikerInstance()
		/// <summary>
		/// Not supported - Constrains is a LinkWithRoles.
		/// </summary>
		/// <param name="serializationContext">The SerializationContext for the XmlSerializer.</param>
		/// <param name="reader">XmlReader positioned on the element to be read.</param>
		/// <param name="sourceRolePlayer">The source end of the relationship.</param>
		/// <param name="relDomainClassId">The Domain class Id of the relationship instance.</param>
		/// <param name="partition">The partition to create the instance in.</param>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Links of this type are never referred to by moniker, so creating one is refused.
			throw new NotSupportedException();
		}
		#endregion
		#region ConstructDerivedClassMonikersLookupTable()

		/// <summary>
		/// Constructs the derivedClassMonikers hashtable from monikerElementNames to Type.
		/// </summary>
		/// <param name="serializationContext">The SerializationContext for the XmlSerializer.</param>
		/// <param name="domainDataDirectory">DomainDataDirectory to use.</param>
		/// <remarks>
		/// Builds a lookup table mapping from derived class monikerElementNames to ModelClassInfos.
		/// </remarks>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClassMonikers == null);
			derivedClassMonikers = new Dictionary<string,DomainClassInfo>(StringComparer.CurrentCulture);
			
			DomainClassInfo domainClassInfo = domainDataDirectory.GetDomainClass(Constrains.DomainClassId);
			Debug.Assert(domainClassInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> allDescendants = domainClassInfo.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo derivedClassInfo in allDescendants)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
					if (serializer != null)
					{
						string derivedMonikerTagName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(derivedMonikerTagName))
						{
							Debug.Assert(!derivedClassMonikers.ContainsKey(derivedMonikerTagName));
							derivedClassMonikers.Add(derivedMonikerTagName, derivedClassInfo);
						}
					}
				}
			}
		}
		#endregion
		#endregion

		#region Write and sub-routines
		#region WriteMoniker()
		/// <summary>
		/// Write an Empty element as the Constrains doesn't have any additional identifier other than roles.
		/// </summary>
		/// <param name="serializationContext">The SerializationContext for the XmlSerializer.</param>
		/// <param name="element">The class to be serialized.</param>
		/// <param name="writer">XmlWriter to write serialized output to.</param>
		/// <param name="sourceRolePlayer">Source end of the link.</param>
		/// <param name="relSerializer">DomainRelationship serializer.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Links of this type cannot be referenced by moniker, so writing one reports an error
			// in the context and writes nothing.
			FeatureModelDSLSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "Constrains");
		}
		#endregion

		#region Write()
		/// <summary>
		/// ConstrainsSerializer for DomainRelationship Constrains.
		/// </summary>
		/// <param name="serializationContext">The SerializationContext for the XmlSerializer.</param>
		/// <param name="element">The class to be serialized.</param>
		/// <param name="writer">XmlWriter to write serialized output to.</param>
		/// <param name="rootElementSettings">XML serialization settings for the root element.</param>
		/// <remarks>
		/// Overrides DomainRelationshipXmlSerializer.Write.
		/// </remarks>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) { throw new ArgumentNullException("serializationContext"); }
			Debug.Assert(element != null);
			if (element == null) { throw new ArgumentNullException("element"); }
			Debug.Assert(writer != null);
			if (writer == null) { throw new ArgumentNullException("writer"); }
			
			// The namespace and domain model namespace declarations are written only when this
			// link is the root element and a target namespace is given.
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
				writer.WriteAttributeString(@"dslVersion", rootElementSettings.Version.ToString(4));
			
			WritePropertiesAsAttributes(serializationContext, element, writer);
			
			// Extensions are written only when this link is the root element, not when it is
			// written as a child of its source feature.
			if(rootElementSettings != null && !serializationContext.Result.Failed)
				// Write extensions. Replace with custom call if required.
				FeatureModelDSLSerializationHelper.Instance.WriteExtensions(serializationContext,element,writer);

			Constrains instance = element as Constrains;
			Debug.Assert(instance != null, "Expecting an instance of Constrains!");
			
			ModelElement targetRolePlayer = instance.TargetFeature;
			// Writes the target feature as a moniker inside this element, with the source feature
			// as the context; Read expects the moniker to follow any extensions.
			DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(targetRolePlayer.GetDomainClass().Id);
			Debug.Assert(serializer != null, "Cannot find serializer for " + targetRolePlayer.GetDomainClass().Name + "!");
			serializer.WriteMoniker(serializationContext, targetRolePlayer, writer, instance.SourceFeature, this);

			// Nothing else is written after a failure, but the end tag is still written so the XML
			// stays well formed.
			if (!serializationContext.Result.Failed)
			{
				WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}
		
		#region WritePropertiesAsAttributes()
		/// <summary>
		/// Writes the fields as attributes for this class.
		/// </summary>
		/// <param name="serializationContext">The SerializationContext for the XmlSerializer.</param>
		/// <param name="element">The class to be serialized.</param>
		/// <param name="writer">XmlWriter to write serialized output to.</param>
		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WritePropertiesAsAttributes(serializationContext, element, writer);

			Constrains instance = element as Constrains;
			Debug.Assert(instance != null, "Expecting an instance of Constrains");

			if(!serializationContext.Result.Failed)
			{
				string value;
				// Write property Constraint.
				value = instance.Constraint;
				if (!serializationContext.Result.Failed)
				{
					// "Requires" is treated as the default value and left out of the file unless
					// the context asks for optional properties with default values. A null value
					// is never written.
					if((value != null) && (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(value, "Requires") != 0))
					{
						FeatureModelDSLSerializationHelper.Instance.WriteAttributeString(serializationContext, element, writer, "constraint", value);
					}
				}
			}
		}
		#endregion
		
		#region WriteElements()
		/// <summary>
		/// Write the read-only element contents of this class.
		/// </summary>
		/// <param name="serializationContext">The <see cref="Microsoft.VisualStudio.Modeling.SerializationContext"/> for the XmlSerializer.</param>
		/// <param name="element">The class to be serialized.</param>
		/// <param name="writer">XmlWriter to write serialized output to.</param>
		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			base.WriteElements(serializationContext, element, writer);
			// No elements to write.
		}
		#endregion
		#endregion
		#endregion

		#region Id Serialization and Qualified Name routines
		#region CalculateQualifiedName()
		/// <summary>
		/// Calculates the fully qualified moniker from a class's qualified moniker + "/" + Id.
		/// </summary>
		/// <param name="directory">DomainDataDirectory to use.</param>
		/// <param name="element"> instance.</param>
		/// <returns>The fully qualified moniker.</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) { throw new ArgumentNullException("directory"); }
			Debug.Assert(element != null);
			if (element == null) { throw new ArgumentNullException("element"); }
			Constrains instance = element as Constrains;
			Debug.Assert(instance != null, "Expecting an instance of Constrains!");

			// The link has no qualified name of its own, so it takes the one of its source
			// feature; with no source feature the name is empty.
			ModelElement sourceRolePlayer = instance.SourceFeature;
			if (sourceRolePlayer != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(sourceRolePlayer.GetDomainClass().Id);
				Debug.Assert(serializer != null, "Cannot find serializer for " + sourceRolePlayer.GetDomainClass().Name + "!");
				return serializer.CalculateQualifiedName(directory, sourceRolePlayer);
			}
			else
			{
				return String.Empty;
			}
		}
		#endregion

		#region GetMonikerQualifier()
		/// <summary>
		/// Determines the relative moniker qualifier from the source role player.
		/// </summary>
		/// <param name="directory">DomainDataDirectory to use.</param>
		/// <param name="element">To deserialize.</param>
		/// <returns>The relative moniker qualifier.</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null) { throw new ArgumentNullException("directory"); }
			Debug.Assert(element != null);
			if (element == null) { throw new ArgumentNullException("element"); }
			Constrains instance = element as Constrains;
			Debug.Assert(instance != null, "Expecting an instance of Constrains!");

			// The link is serialized only under its source feature, so it takes the qualifier from
			// that feature. With no source feature the qualifier is empty.
			ModelElement sourceRolePlayer = instance.SourceFeature;
			if (sourceRolePlayer != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(sourceRolePlayer.GetDomainClass().Id);
				Debug.Assert(serializer != null, "Cannot find serializer for " + sourceRolePlayer.GetDomainClass().Name + "!");
				return serializer.GetMonikerQualifier(directory, sourceRolePlayer);
			}
			else
			{
				return String.Empty;
			}
		}
		#endregion
		
		#region MonikerizeReference()
		/// <summary>
		/// Monikerizes a serialized reference.
		/// </summary>
		/// <remarks>
		/// Monikerize the serialized reference using the Id of the source party as the context as appropriate.
		/// Constrains is a LinkWithRoles - It is included as a child of source only. Therefore the source is always the context.
		/// </remarks>
		/// <param name="serializationContext">Serialization context to use.</param>
		/// <param name="sourceElement">Source element.</param>
		/// <param name="domainClassId">The domain model class for the required element.</param>
		/// <param name="monikerString">The reference to monikerize.</param>
		/// <param name="store">The store that the new moniker will refer to.  The store is required when it is not yet set on the serializationContext.</param>
		/// <returns>A moniker.</returns>
		public override Moniker MonikerizeReference(SerializationContext serializationContext, ModelElement sourceElement, Guid domainClassId, string monikerString, Store store)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) { throw new ArgumentNullException("serializationContext"); }
			Debug.Assert(sourceElement != null);
			if (sourceElement == null) { throw new ArgumentNullException("sourceElement"); }
			Debug.Assert(sourceElement is Feature, "Expecting an instance of Feature!");
			Debug.Assert(!String.IsNullOrEmpty(monikerString));
			if (String.IsNullOrEmpty(monikerString)) { throw new ArgumentNullException("monikerString"); }
			Debug.Assert(store != null);
			if (store == null) { throw new ArgumentNullException("store"); }

			MonikerKey monikerKey = null;
			// A relative moniker is qualified with the source feature's qualifier. For example,
			// qualifier "A" and moniker "B" give the key "A/B".
			if ( SimpleMonikerResolver.IsFullyQualified(monikerString) )
			{
				monikerKey = new MonikerKey(monikerString, Constrains.DomainClassId, domainClassId, store);
			}
			else
			{
				DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
				Debug.Assert(serializer != null, "Cannot find serializer for " + sourceElement.GetDomainClass().Name + "!");
				string contextMoniker = serializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);
				monikerKey = new MonikerKey(string.Format(System.Globalization.CultureInfo.CurrentCulture, @"{0}/{1}", contextMoniker, monikerString), Constrains.DomainClassId, domainClassId, store);
			}

			return new Moniker(monikerKey, store);
		}
		#endregion

		#region SerializeReference()
		/// <summary>
		/// Serializes a reference from an element to another element.
		/// </summary>
		/// <param name="serializationContext">Serialization context to use.</param>
		/// <param name="sourceElement">The source element.</param>
		/// <param name="targetElement">The reference to be serialized.</param>
		/// <returns>A string representation.</returns>
		public override string SerializeReference(SerializationContext serializationContext, ModelElement sourceElement, ModelElement targetElement)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null) { throw new ArgumentNullException("serializationContext"); }
			Debug.Assert(sourceElement != null);
			if (sourceElement == null) { throw new ArgumentNullException("sourceElement"); }
			Debug.Assert(sourceElement is Feature, "Expecting an instance of Feature!");
			Debug.Assert(targetElement != null);
			if (targetElement == null) { throw new ArgumentNullException("targetElement"); }
			Debug.Assert(targetElement is Feature, "Expecting an instance of Feature!");

			DomainClassXmlSerializer targetElementSerializer = serializationContext.Directory.GetSerializer(targetElement.GetDomainClass().Id);
			Debug.Assert(targetElementSerializer != null, "Cannot find serializer for " + targetElement.GetDomainClass().Name + "!");
			string qualifiedName = targetElementSerializer.CalculateQualifiedName(serializationContext.Directory, targetElement);
			string targetElementMonikerQualifier = targetElementSerializer.GetMonikerQualifier(serializationContext.Directory, targetElement);
			// If both features have the same non-empty qualifier, the reference is shortened to
			// the part after "qualifier/". For example, with qualifier "A" and qualified name
			// "A/B" the result is "B", unless "B" would itself count as fully qualified.
			if (!string.IsNullOrEmpty(targetElementMonikerQualifier))
			{
				//Shorten if possible (if contexts match).
				DomainClassXmlSerializer sourceSerializer = serializationContext.Directory.GetSerializer(sourceElement.GetDomainClass().Id);
				Debug.Assert(sourceSerializer != null, "Cannot find serializer for " + sourceElement.GetDomainClass().Name + "!");
				string sourceSerializerMonikerQualifier = sourceSerializer.GetMonikerQualifier(serializationContext.Directory, sourceElement);
				if (string.Compare(targetElementMonikerQualifier, sourceSerializerMonikerQualifier, StringComparison.CurrentCulture) == 0)
				{
					Debug.Assert(qualifiedName.StartsWith(targetElementMonikerQualifier + @"/", StringComparison.CurrentCulture));
					string relatedName = qualifiedName.Substring(targetElementMonikerQualifier.Length + 1);
					if (!SimpleMonikerResolver.IsFullyQualified(relatedName))
						qualifiedName = relatedName;
				}
			}
			return qualifiedName;
		}
		#endregion
		
		#region SerializesId
		/// <summary>
		/// Determine if this serializer serializes the id.
		/// </summary>
		/// <remarks>
		/// When true and serializing, the serializer will attempt serialize the ID attribute of the Constrains.
		/// Not supported - Constrains is not serialized as a child of any other class.
		/// </remarks>
		public override bool SerializesId
		{
			get
			{
				// No ID attribute is written for this link.
				return false;
			}
		}
		#endregion

		#region UsesFullForm
		/// <summary>
		/// Determine if this serializer uses the full serialized reference format.
		/// </summary>
		/// <remarks>
		/// When true and serializing moniker type references all references of this model class will be serialized in the fully qualified manner.
		/// Returns true to indicate that it always uses a the complete reference type.
		/// Monikerization will always use the full serialized form (regardless of context).
		/// If required custom subclass this class and return false to obtain the serialized reference resolution normal state.  The contract for serialized references will remain unchanged
		/// and will produce short (relative references mostly) representations of serialized references when in the same context.)
		/// </remarks>
		public override bool UsesFullForm
		{
			get
			{
				return true;
			}
		}
		#endregion
		#endregion

		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
	}
}
