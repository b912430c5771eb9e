#pragma warning disable 1591

namespace JALMERA.ObnoRex.GameDefinitionDSL
{
	/// <summary>
	/// Diagram Serializer for GameDefinitionDSLDiagram.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("DslPackage", "1.0")]
	public class GameDefinitionDSLDiagramSerializer : global::Microsoft.VisualStudio.Modeling.Diagrams.DiagramSerializer
	{

		#region Constructor

		/// <summary>
		/// GameDefinitionDSLDiagram Serializer.
		/// </summary>
		public GameDefinitionDSLDiagramSerializer()
			: base()
		{
		}

		#endregion

		#region Instance Members

		/// <summary>
		/// Gets the XML tag for this class.
		/// </summary>
		public override string XmlTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return "gameDefinitionDSLDiagram";
			}
		}

		/// <summary>
		/// Gets the name of the moniker tag for this class.
		/// </summary>
		public override string MonikerTagName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return string.Empty;
			}
		}

		/// <summary>
		/// Gets the name of the moniker attribute for this class.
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
		/// Reads an element (and any contained elements and properties) from Xml format.
		/// </summary>
		/// <param name="serializationContext">The SerializationContext.</param>
		/// <param name="element">The element to read into.</param>
		/// <param name="reader">The Xml reader.</param>
		public override void Read(
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			global::Microsoft.VisualStudio.Modeling.ModelElement element,
			global::System.Xml.XmlReader reader
		)
		{
			#region Contract Enforcement

			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new global::System.ArgumentNullException("serializationContext");

			global::System.Diagnostics.Debug.Assert(element != null);
			if (element == null)
				throw new global::System.ArgumentNullException("element");

			global::System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null)
				throw new global::System.ArgumentNullException("reader");

			#endregion

			//Read in properties from the element's Xml attributes.
			base.ReadPropertiesFromAttributes(serializationContext, element, reader);

			//If not failed, read in child elements.
			if (!serializationContext.Result.Failed)
			{
				//Advance to the first sub-element.
				if (!reader.IsEmptyElement)
				{
					global::Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
					{
						base.ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
						{
							GameDefinitionDSLSerializationBehaviorSerializationMessages.UnexpectedXmlElement(
								serializationContext,
								reader
							);
							global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
						}
					}
				}
			}

			//Done reading - advance reader to next element.
			global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Determines the XmlTagName of this instance (or any of its derived types) and attempts to invoke the corresponding serializer to read it in.  If no matching
		/// XmlTagName is found this returns null.
		/// </summary>
		/// <param name="serializationContext">The SerializationContext.</param>
		/// <param name="reader">The XmlReader to read values from.</param>
		/// <param name="partition">The partition to place the created element in.</param>
		/// <returns>The deserialized ModelElement.</returns>
		public override global::Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			global::System.Xml.XmlReader reader,
			global::Microsoft.VisualStudio.Modeling.Partition partition
		)
		{
			#region Contract Enforcement

			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new global::System.ArgumentNullException("serializationContext");

			global::System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null)
				throw new global::System.ArgumentNullException("reader");

			global::System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null)
				throw new global::System.ArgumentNullException("partition");

			#endregion

			global::Microsoft.VisualStudio.Modeling.ModelElement element = null;
			// If not already Failed
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				string actualXmlTagName = reader.LocalName;
				// If the XmlTagName matches this instance's tag, then create the instance.
				if (string.Compare(actualXmlTagName, this.XmlTagName, global::System.StringComparison.CurrentCulture) == 0)
				{
					element = this.CreateInstance(serializationContext, reader, partition);
				}
				// Otherwise, try to find and use a serializer for a derived type.
				else
				{
					if (derivedClasses == null)
						this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory); // We cannot do this in constructor since serialized XmlTagName is not yet available

					global::System.Diagnostics.Debug.Assert(derivedClasses != null);
					global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass = null;
					if (derivedClasses.TryGetValue(actualXmlTagName, out derivedClass) && derivedClass != null)
					{
						GameDefinitionDSLDiagramSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as GameDefinitionDSLDiagramSerializer;
						global::System.Diagnostics.Debug.Assert(
							derivedClassSerializer != null,
							"Cannot find serializer for " + derivedClass.Name + "!"
						);
						element = derivedClassSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}

			return element;
		}

		/// <summary>
		/// Create an element corresponding to the Xml tag.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">The Xml reader.</param>
		/// <param name="partition">Partition to which the created element will be added.</param>
		/// <returns>ModelElement instance.</returns>
		protected override global::Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			global::System.Xml.XmlReader reader,
			global::Microsoft.VisualStudio.Modeling.Partition partition
		)
		{
			return new GameDefinitionDSLDiagram(partition, new global::Microsoft.VisualStudio.Modeling.PropertyAssignment[0]);
		}

		private System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;

		/// <summary>
		/// Lookup method to find corresponding serializers (for all the derived classes).
		/// </summary>
		private void ConstructDerivedClassesLookupTable(
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory
		)
		{
			System.Diagnostics.Debug.Assert(derivedClasses == null); // The method should only be called once, so this in invariant

			// Create new lookup table
			derivedClasses = new System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);

			// Get a descriptor for this ModelRoot
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo root = domainDataDirectory.GetDomainClass(GameDefinitionDSLDiagram.DomainClassId);
			global::System.Diagnostics.Debug.Assert(
			   root != null,
			   "Cannot find DomainClassInfo for ModelRoot!"
			);

			// Iterate through all the derived classes to populate the lookup table
			global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> descendants = root.AllDescendants;
			if (descendants != null)
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo descendant in descendants)
				{
					global::System.Type implementationClassType = descendant.ImplementationClass;
					if (implementationClassType.IsAbstract) // We don't need anything for abstract classes
						continue;
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer descendantSerializer = serializationContext.Directory.GetSerializer(descendant.Id);
					if (descendantSerializer != null) // if null this might be not the main implementation subclass
					{
						string xmlTagName = descendantSerializer.XmlTagName;
						if (!string.IsNullOrEmpty(xmlTagName))
						{
							System.Diagnostics.Debug.Assert(!derivedClasses.ContainsKey(xmlTagName));
							derivedClasses.Add(xmlTagName, descendant);
						}
					}
				}
		}

		private System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;

		/// <summary>
		/// Tries to create a moniker from the specified XmlReader.  A serializer is selected if the moniker tag matches the MonikerTagName of this class;
		/// otherwise the serializer of a derived class with a matching moniker tag is used.
		/// </summary>
		/// <param name="serializationContext">The current serialization context.</param>
		/// <param name="reader">The XmlReader.</param>
		/// <param name="partition">The partition to place the created element in.</param>
		/// <param name="sourceRolePlayer">The source role player.</param>
		/// <param name="relDomainClassId">The explicit relationship's DomainClass Guid.</param>
		/// <returns>The created Moniker.</returns>
		public override global::Microsoft.VisualStudio.Modeling.Moniker TryCreateMonikerInstance
		(
		   global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
		   global::System.Xml.XmlReader reader,
		   global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer,
		   System.Guid relDomainClassId,
		   global::Microsoft.VisualStudio.Modeling.Partition partition
		)
		{
			#region Contract Enforcement

			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new global::System.ArgumentNullException("serializationContext");

			global::System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null)
				throw new global::System.ArgumentNullException("reader");

			global::System.Diagnostics.Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null)
				throw new global::System.ArgumentNullException("sourceRolePlayer");

			global::System.Diagnostics.Debug.Assert(partition != null);
			if (partition == null)
				throw new global::System.ArgumentNullException("partition");

			#endregion

			global::Microsoft.VisualStudio.Modeling.Moniker moniker = null;
			// If not already Failed
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				string actualMonikerTagName = reader.LocalName;
				// If this is being asked to create a moniker us for this instance, pass it on
				if (string.Compare(actualMonikerTagName, this.MonikerTagName, global::System.StringComparison.CurrentCulture) == 0)
				{
					moniker = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				// Otherwise, try to find and use a serializer for a derived type
				else
				{
					if (derivedClassMonikers == null)
						this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory); // We cannot do this in constructor since serialized MonikerTagName is not yet available

					global::System.Diagnostics.Debug.Assert(derivedClassMonikers != null);
					global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass = null;
					if (derivedClassMonikers.TryGetValue(actualMonikerTagName, out derivedClass) && derivedClass != null)
					{
						GameDefinitionDSLDiagramSerializer derivedClassSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as GameDefinitionDSLDiagramSerializer;
						global::System.Diagnostics.Debug.Assert(
							derivedClassSerializer != null,
							"Cannot find serializer for " + derivedClass.Name + "!"
						);
						moniker = derivedClassSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return moniker;
		}

		/// <summary>
		/// Create a Moniker corresponding to XmlTagName.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="reader">The xml reader.</param>
		/// <param name="sourceRolePlayer">The role player at the source end of the relationship being monikerized.</param>
		/// <param name="relDomainClassId">The explicit relationship's DomainClass Guid.</param>
		/// <param name="partition">Partition to which the created element will be added.</param>
		/// <returns>The Moniker created.</returns>
		protected override global::Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			global::System.Xml.XmlReader reader,
			global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer,
			System.Guid relDomainClassId,
			global::Microsoft.VisualStudio.Modeling.Partition partition
		)
		{
			// This is the top class, and you cannot have a moniker for it, so create an error defensively
			throw new global::System.NotSupportedException();
		}

		/// <summary>
		/// Lookup method to find corresponding serializers (for all the derived classes).
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory
		)
		{
			System.Diagnostics.Debug.Assert(derivedClassMonikers == null); // The method should only be called once, so this in invariant

			// Create new lookup table
			derivedClassMonikers = new System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(global::System.StringComparer.CurrentCulture);

			// Get a descriptor for this ModelRoot
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo root = domainDataDirectory.GetDomainClass(GameDefinitionDSLDiagram.DomainClassId);
			global::System.Diagnostics.Debug.Assert(
			   root != null,
			   "Cannot find DomainClassInfo for ModelRoot!"
			);

			// Iterate through all the derived classes to populate the lookup table
			global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> descendants = root.AllDescendants;
			if (descendants != null)
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo descendant in descendants)
				{
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer descendantSerializer = serializationContext.Directory.GetSerializer(descendant.Id);
					if (descendantSerializer != null) // if null this might be not the main implementation subclass
					{
						string monikerTagName = descendantSerializer.MonikerTagName;
						if (!string.IsNullOrEmpty(monikerTagName))
						{
							System.Diagnostics.Debug.Assert(!derivedClassMonikers.ContainsKey(monikerTagName));
							derivedClassMonikers.Add(monikerTagName, descendant);
						}
					}
				}
		}


		/// <summary>
		/// Serializes a reference in Xml format.
		/// This type cannot be monikerized, so an error is reported instead.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The element to serialize.</param>
		/// <param name="writer">The Xml writer.</param>
		/// <param name="sourceRolePlayer">The role player at the source end of the relationship being monikerized.</param>
		/// <param name="relSerializer">The serializer for the relationship causing monikerization.  This is passed, rather than the true type, because it allows us to avoid additional
		/// lookups when the relationship is an embedding relationship.</param>
		public override void WriteMoniker(
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			global::Microsoft.VisualStudio.Modeling.ModelElement element,
			global::System.Xml.XmlWriter writer,
			global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer,
			global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer
		)
		{
			//We cannot monikerize this type, because this type is embeddded in all models these types are declared, so it makes little sense
			// if some element of other type wants to ref it.
			GameDefinitionDSLSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "GameDefinitionDSLDiagram");
		}

		/// <summary>
		/// Serialize an element (and any contained elements and properties) into Xml format.
		/// </summary>
		/// <param name="serializationContext">The SerializationContext.</param>
		/// <param name="element">The element to serialize.</param>
		/// <param name="writer">The Xml writer.</param>
		/// <param name="rootElementSettings">Settings to be written for the root element. May be null for non-root calls.</param>
		public override void Write(
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			global::Microsoft.VisualStudio.Modeling.ModelElement element,
			global::System.Xml.XmlWriter writer,
			global::Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings
		)
		{
			#region Contract Enforcement

			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new global::System.ArgumentNullException("serializationContext");

			global::System.Diagnostics.Debug.Assert(element != null);
			if (element == null)
				throw new global::System.ArgumentNullException("element");

			global::System.Diagnostics.Debug.Assert(writer != null);
			if (writer == null)
				throw new global::System.ArgumentNullException("writer");

			#endregion

			// Start the element.
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(this.XmlTagName);

			// Write the rootElementSettings attributes out
			if (rootElementSettings != null && rootElementSettings.Version != null)
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));

			// Write properties as attributes.
			base.WritePropertiesAsAttributes(serializationContext, element, writer);

			// If everything still seems fine, continue writing.
			if (!serializationContext.Result.Failed)
			{
				// Write properties & sub-elements as child elements.
				base.WriteElements(serializationContext, element, writer);
			}

			// Close element and return.
			writer.WriteEndElement();
		}

		/// <summary>
		/// Calculates the qualified name of the specified element in the model using the specified directory of serializers.
		/// </summary>
		/// <param name="directory">A DomainXmlSerializerDirectory used by serializers.</param>
		/// <param name="element">The model element to calculate the qualified name for.</param>
		/// <returns>A string qualified name for the specified element; the empty string if no name can be calculated.</returns>
		public override string CalculateQualifiedName(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			#region Contract Enforcement

			global::System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null)
				throw new global::System.ArgumentNullException("directory");

			global::System.Diagnostics.Debug.Assert(element != null);
			if (element == null)
				throw new global::System.ArgumentNullException("element");

			#endregion

			//We need to obtain a qualified name relative to the parent of this model. To do this, we need to
			//   1. Find the element embedding us (to which we are monikerized). There should always be one, since we assume the root of the model is being monikerized.
			//   2. Find the serializer for that element.
			//   3. Have the serializer Calculate the qualified name for that parent.
			//   4. Use it as an offset for our name.

			// Find our embedding parent element - it should always be a ModelRoot (assumption)
			GameDefinitionDSLDiagram gameDefinitionDSLDiagram = element as GameDefinitionDSLDiagram;
			global::System.Diagnostics.Debug.Assert(gameDefinitionDSLDiagram != null, "Expecting an instance of GameDefinitionDSLDiagram!");
			global::Microsoft.VisualStudio.Modeling.ModelElement parentElement = global::Microsoft.VisualStudio.Modeling.DomainClassInfo.FindEmbeddingElement(gameDefinitionDSLDiagram as global::Microsoft.VisualStudio.Modeling.ModelElement);

			// The only noncyclic circumstance when this parent is null is the case of the ModelRoot itself.
			if (parentElement != null)
			{
				// Get serializer for parent class
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer parentSerializer = directory.GetSerializer(parentElement.GetDomainClass().Id);
				global::System.Diagnostics.Debug.Assert(
					parentSerializer != null,
					"Cannot find serializer for " + parentElement.GetDomainClass().Name + "!"
				);
				return parentSerializer.CalculateQualifiedName(directory, parentElement);
			}
			else
				return string.Empty;
		}

		/// <summary>
		/// Determines the offset for monikers referencing one element relative to a root model element.
		/// </summary>
		/// <param name="directory">A DomainXmlSerializerDirectory used by serializers.</param>
		/// <param name="element">The model element to calculate the offset for.</param>
		/// <returns>The string offset to read to the root moniker; the empty string if none was calculated.</returns>
		public override string GetMonikerQualifier
		(
			global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory,
			global::Microsoft.VisualStudio.Modeling.ModelElement element
		)
		{
			#region Contract Enforcement

			global::System.Diagnostics.Debug.Assert(directory != null);
			if (directory == null)
				throw new global::System.ArgumentNullException("directory");

			global::System.Diagnostics.Debug.Assert(element != null);
			if (element == null)
				throw new global::System.ArgumentNullException("element");

			#endregion

			//We need to obtain a qualified name relative to the parent of this model. To do this, we need to
			//   1. Find the element embedding us (to which we are monikerized).
			//   2. Find the serializer for that element.
			//   3. Have the serializer Calculate the qualified name for that parent.
			//   4. Use it as an offset for our name.

			// Find our embedding parent element - it should always be a ModelRoot (assumption)
			GameDefinitionDSLDiagram gameDefinitionDSLDiagram = element as GameDefinitionDSLDiagram;
			global::System.Diagnostics.Debug.Assert(gameDefinitionDSLDiagram != null, "Expecting an instance of GameDefinitionDSLDiagram!");
			global::Microsoft.VisualStudio.Modeling.ModelElement parentElement = global::Microsoft.VisualStudio.Modeling.DomainClassInfo.FindEmbeddingElement(gameDefinitionDSLDiagram as global::Microsoft.VisualStudio.Modeling.ModelElement);

			// The only noncyclic circumstance when this parent is null is the case of the ModelRoot itself.
			if (parentElement != null)
			{
				// Get serializer for parent class
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer parentSerializer = directory.GetSerializer(parentElement.GetDomainClass().Id);
				global::System.Diagnostics.Debug.Assert(
					parentSerializer != null,
					"Cannot find serializer for " + parentElement.GetDomainClass().Name + "!"
				);
				return parentSerializer.GetMonikerQualifier(directory, parentElement);
			}
			else
				return string.Empty;
		}

		/// <summary>
		/// Read a root element, local only, from Xml format.  If a schema can be resolved for the namespace of the root element, the Xml
		/// is validated against it while reading.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The element to read into.</param>
		/// <param name="reader">Xml reader.</param>
		/// <param name="schemaResolver">can provide an XmlSchema corresponding to a namespace.  The result of this is used to validate the Xml.</param>
		public override void ReadRootElement
		(
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			global::Microsoft.VisualStudio.Modeling.ModelElement element,
			global::System.Xml.XmlReader reader,
			global::Microsoft.VisualStudio.Modeling.ISchemaResolver schemaResolver
		)
		{
			#region Contract Enforcement

			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new global::System.ArgumentNullException("serializationContext");

			global::System.Diagnostics.Debug.Assert(reader != null);
			if (reader == null)
				throw new global::System.ArgumentNullException("reader");

			#endregion

			// Check the version - if mis-matched, report an error and stop parsing
			GameDefinitionDSLDiagramSerializer.CheckVersion(serializationContext, reader); // Check this only for the root element.
			if (!serializationContext.Result.Failed)
			{
				if (schemaResolver != null)
				{
					string namespaceName = reader.NamespaceURI;
					if (!string.IsNullOrEmpty(namespaceName))
					{
						global::System.Collections.Generic.IList<string> schemaNames = schemaResolver.ResolveSchema(namespaceName);
						if (schemaNames != null && schemaNames.Count > 0)
						{
							if (schemaNames.Count > 1)
							{
								GameDefinitionDSLSerializationBehaviorSerializationMessages.AmbiguousSchema(serializationContext, reader, namespaceName, schemaNames[0]);
							}
							// Create an xml schema set and add the schema to the set;
							global::System.Xml.Schema.XmlSchemaSet xmlSchemaSet = new global::System.Xml.Schema.XmlSchemaSet(reader.NameTable);
							xmlSchemaSet.Add(namespaceName, schemaNames[0]);
							global::System.Xml.XmlReaderSettings settings = new global::System.Xml.XmlReaderSettings();

							// According to the msdn documentation, to set the schemas the conformance level needs to be set to
							// auto-detect
							settings.ConformanceLevel = global::System.Xml.ConformanceLevel.Auto;
							settings.ValidationType = global::System.Xml.ValidationType.Schema;
							settings.Schemas = xmlSchemaSet;

							// Add the GameDefinitionDSLSerializationBehaviorSchemaValidationCallback delegate so that xml validation exceptions can be caught
							GameDefinitionDSLDiagramSerializer.GameDefinitionDSLSerializationBehaviorSchemaValidationCallback callback = new GameDefinitionDSLDiagramSerializer.GameDefinitionDSLSerializationBehaviorSchemaValidationCallback(serializationContext);
							settings.ValidationEventHandler += new global::System.Xml.Schema.ValidationEventHandler(callback.Handler);

							// Validate the xml document as it is being read using the constraints in the schema.
							using (global::System.Xml.XmlReader validatingReader = global::System.Xml.XmlReader.Create(reader, settings))
							{
								// Save the xml reader in the callback so that the reader
								//  position can be determined when a schema validation error occurs
								callback.Reader = validatingReader;
								this.Read(serializationContext, element, validatingReader);
							}
							return;
						}
						else
						{
							GameDefinitionDSLSerializationBehaviorSerializationMessages.NoSchema(serializationContext, reader, namespaceName);
						}
					}
				}
				this.Read(serializationContext, element, reader);
			}
		}

		#region XML Schema validation support
		private sealed class GameDefinitionDSLSerializationBehaviorSchemaValidationCallback
		{
			private global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext;
			private global::System.Xml.XmlReader reader;
			internal GameDefinitionDSLSerializationBehaviorSchemaValidationCallback(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext)
			{
				System.Diagnostics.Debug.Assert(serializationContext != null);
				this.serializationContext = serializationContext;
			}
			internal global::System.Xml.XmlReader Reader
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				set
				{
					this.reader = value;
				}
			}
			internal void Handler(object sender, global::System.Xml.Schema.ValidationEventArgs e)
			{
				System.Diagnostics.Debug.Assert(this.serializationContext != null);
				if (this.serializationContext != null)
					GameDefinitionDSLSerializationBehaviorSerializationMessages.SchemaValidationError(this.serializationContext, reader, e.Message);
			}
		}
		#endregion
		/// <summary>
		/// Serialize a root element, local only, in Xml format.
		/// </summary>
		/// <param name="serializationContext">The serialization context.</param>
		/// <param name="element">The element to serialize.</param>
		/// <param name="writer">The Xml writer.</param>
		[System.Obsolete("Use Write(SerializationContext, ModelElement, XmlWriter, RootElementSettings) instead.", false)]
		public override void WriteRootElement(
			global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext,
			global::Microsoft.VisualStudio.Modeling.ModelElement element,
			global::System.Xml.XmlWriter writer)
		{
			#region Contract Enforcement

			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new global::System.ArgumentNullException("serializationContext");

			global::System.Diagnostics.Debug.Assert(element != null);
			if (element == null)
				throw new global::System.ArgumentNullException("element");

			global::System.Diagnostics.Debug.Assert(writer != null);
			if (writer == null)
				throw new global::System.ArgumentNullException("writer");

			#endregion

			// Set the RootElementSettings
			global::Microsoft.VisualStudio.Modeling.RootElementSettings settings = new global::Microsoft.VisualStudio.Modeling.RootElementSettings();
			settings.Version = new global::System.Version("1.0.0.0");

			this.Write(serializationContext, element, writer, settings);
		}

		/// <summary>
		/// Check the version - if mis-matched, report an error and stop parsing
		/// </summary>
		private static void CheckVersion(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader)
		{
			System.Version version = new global::System.Version("1.0.0.0");
			string attribVersion = reader.GetAttribute("dslVersion");
			if (attribVersion != null)
			{
				try
				{
					System.Version parsedVersion = new global::System.Version(attribVersion);
					if (parsedVersion != version)
					{
						GameDefinitionDSLSerializationBehaviorSerializationMessages.VersionMismatch(serializationContext, reader, version, parsedVersion);
					}
				}
				catch (global::System.ArgumentException)
				{
					GameDefinitionDSLSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "dslVersion", typeof(System.Version), attribVersion);
				}
				catch (global::System.FormatException)
				{
					GameDefinitionDSLSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "dslVersion", typeof(System.Version), attribVersion);
				}
				catch (global::System.OverflowException)
				{
					GameDefinitionDSLSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "dslVersion", typeof(System.Version), attribVersion);
				}
			}
		}

		#endregion
	}

	#region GameDefinitionDSLSerializationBehaviorBase class

	/// <summary>
	/// Allows all the Diagram Serializers defined to be returned in a directory.  This directory is used by the framework
	/// to get the serializer for a given domain class id.
	/// </summary>
	[System.CodeDom.Compiler.GeneratedCodeAttribute("DslPackage", "1.0")]
	public abstract class GameDefinitionDSLSerializationBehaviorBase : global::Microsoft.VisualStudio.Modeling.DomainXmlSerializationBehavior
	{
		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		protected GameDefinitionDSLSerializationBehaviorBase()
			: base()
		{
		}


		#endregion

		#region Instance Members

		/// <summary>
		/// Gets read only collection of type DomainXmlSerializerDirectoryEntry containing all custom serializers.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		protected virtual global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectoryEntry> CustomSerializerTypes
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return null;
			}
		}

		private static global::System.Collections.Generic.List<global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectoryEntry> serializerTypes;

		/// <summary>
		/// Gets read only collection of type DomainXmlSerializerDirectoryEntry containing all serializers.
		/// </summary>
		[global::System.Diagnostics.DebuggerBrowsable(global::System.Diagnostics.DebuggerBrowsableState.Never)]
		public override global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectoryEntry> AllSerializers
		{
			get
			{
				if (serializerTypes == null)
				{
					System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectoryEntry> custom = this.CustomSerializerTypes;
					int customCount = (custom == null) ? 0 : custom.Count;
					serializerTypes = new global::System.Collections.Generic.List<global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectoryEntry>(14 + customCount);

					// Main model types
					serializerTypes.Add(new global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectoryEntry(JALMERA.ObnoRex.GameDefinitionDSL.Game.DomainClassId, typeof(JALMERA.ObnoRex.GameDefinitionDSL.GameSerializer)));
					serializerTypes.Add(new global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectoryEntry(JALMERA.ObnoRex.GameDefinitionDSL.Screen.DomainClassId, typeof(JALMERA.ObnoRex.GameDefinitionDSL.ScreenSerializer)));
					serializerTypes.Add(new global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectoryEntry(JALMERA.ObnoRex.GameDefinitionDSL.TransitionTrigger.DomainClassId, typeof(JALMERA.ObnoRex.GameDefinitionDSL.TransitionTriggerSerializer)));
					serializerTypes.Add(new global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectoryEntry(JALMERA.ObnoRex.GameDefinitionDSL.ButtonPressedTrigger.DomainClassId, typeof(JALMERA.ObnoRex.GameDefinitionDSL.ButtonPressedTriggerSerializer)));
					serializerTypes.Add(new global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectoryEntry(JALMERA.ObnoRex.GameDefinitionDSL.TimerTrigger.DomainClassId, typeof(JALMERA.ObnoRex.GameDefinitionDSL.TimerTriggerSerializer)));
					serializerTypes.Add(new global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectoryEntry(JALMERA.ObnoRex.GameDefinitionDSL.CustomMethodTrigger.DomainClassId, typeof(JALMERA.ObnoRex.GameDefinitionDSL.CustomMethodTriggerSerializer)));
					serializerTypes.Add(new global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectoryEntry(JALMERA.ObnoRex.GameDefinitionDSL.GameHasScreens.DomainClassId, typeof(JALMERA.ObnoRex.GameDefinitionDSL.GameHasScreensSerializer)));
					serializerTypes.Add(new global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectoryEntry(JALMERA.ObnoRex.GameDefinitionDSL.Transition.DomainClassId, typeof(JALMERA.ObnoRex.GameDefinitionDSL.TransitionSerializer)));
					serializerTypes.Add(new global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectoryEntry(JALMERA.ObnoRex.GameDefinitionDSL.TransitionHasTransitionTrigger.DomainClassId, typeof(JALMERA.ObnoRex.GameDefinitionDSL.TransitionHasTransitionTriggerSerializer)));
					serializerTypes.Add(new global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectoryEntry(JALMERA.ObnoRex.GameDefinitionDSL.Inheritance.DomainClassId, typeof(JALMERA.ObnoRex.GameDefinitionDSL.InheritanceSerializer)));
					serializerTypes.Add(new global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectoryEntry(JALMERA.ObnoRex.GameDefinitionDSL.ScreenShape.DomainClassId, typeof(JALMERA.ObnoRex.GameDefinitionDSL.ScreenShapeSerializer)));
					serializerTypes.Add(new global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectoryEntry(JALMERA.ObnoRex.GameDefinitionDSL.TransitionConnector.DomainClassId, typeof(JALMERA.ObnoRex.GameDefinitionDSL.TransitionConnectorSerializer)));
					serializerTypes.Add(new global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectoryEntry(JALMERA.ObnoRex.GameDefinitionDSL.InheritanceConnector.DomainClassId, typeof(JALMERA.ObnoRex.GameDefinitionDSL.InheritanceConnectorSerializer)));

					// Diagram serializer
					serializerTypes.Add(new global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectoryEntry(JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDiagram.DomainClassId, typeof(JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDiagramSerializer)));

					if (customCount > 0)
					{
						serializerTypes.AddRange(custom);
					}
				}
				return serializerTypes.AsReadOnly();
			}
		}
		#endregion

	}

	#endregion

}
#pragma warning restore 1591
