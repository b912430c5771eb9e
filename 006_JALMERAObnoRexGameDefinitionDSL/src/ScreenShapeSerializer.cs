using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.Drawing.Design;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace JALMERA.ObnoRex.GameDefinitionDSL
{
	/// <summary>
	/// Handles the XML form of ScreenShape and of references to it; subclasses reuse it through the
	/// lookup tables built on first use.
	/// </summary>
	public class ScreenShapeSerializer : ImageShapeSerializer
	{
		/// <summary>
		/// Both tables are built lazily on the first unknown tag and then kept for the serializer's
		/// lifetime, keyed by tag name.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		#region Constructor
		/// <summary>
		/// Serialization support.
		/// </summary>
		public ScreenShapeSerializer()
		{
		}
		#endregion // Constructor
		#region Overrides

		/// <summary>
		/// Returns the name to use for an Xml tag for this element class
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get
			{
				return "screenShape";
			}
		}

		/// <summary>
		/// Returns the name to use for an Xml tag for this element class moniker.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get
			{
				return "screenShapeMoniker";
			}
		}

		/// <summary>
		/// Returns the attribute name to use for elements using this ModelElement as a moniker scope qualifier.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get
			{
				return "Id";
			}
		}

		/// <summary>
		/// Performs Xml deserialization for an element and its embedded elements.
		/// </summary>
		/// <param name="serializationContext">Contextual information for the root serializer making this call.</param>
		/// <param name="element">Element to deserialize.</param>
		/// <param name="reader">XmlReader to read from.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			#region Assertions
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");
			#endregion // Assertions

			this.ReadPropertiesFromAttributes(serializationContext, element, reader);

			// Read embedded elements
			if (!serializationContext.Result.Failed)
			{
				if (!reader.IsEmptyElement)
				{
					SerializationUtilities.SkipToFirstChild(reader);	// Move to the first child element
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						this.ReadElements(serializationContext, element, reader);
						// ReadElements is expected to consume every child it recognises; if the
						// reader still sits on an element afterwards, that child is unknown, so it
						// is reported and skipped to keep the loop moving instead of spinning on
						// the same node.
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
						{
							//If we get here then there is a child element we don't know how to read
							GameDefinitionDSLSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
			}
			// This runs even when reading failed or the element was empty, so the caller always
			// finds the reader positioned after this element's end tag.
			SerializationUtilities.Skip(reader);	// Move past this element
		}

		/// <summary>
		/// Create an instance of ScreenShape based on the incoming XML element namespace, localName, etc.
		/// This allows derived models to control the path by which models are created in memory
		/// The default DomainModel behavior creates elements based only on the XML tag name
		/// </summary>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			#region Assertions
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null)
				throw new ArgumentNullException("partition");
			#endregion // Assertions

			ModelElement element = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				// An exact tag match creates a plain ScreenShape; any other tag is looked up among
				// the subclasses, so a derived shape read through the base serializer still
				// becomes its own type.
				if (0 == string.Compare(localName, XmlTagName, StringComparison.CurrentCulture))
				{
					// Create the instance with the standard creator method
					element = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Verify that the derived element table has been constructed
					if (null == derivedClasses)
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClasses != null);

					// Create an instance of this domain class
					DomainClassInfo domainClass = null;
					// An unknown tag leaves the element null, which lets the caller treat the node
					// as not belonging to this serializer.
					if (derivedClasses.TryGetValue(localName, out domainClass) && domainClass != null)
					{
						// Find a serializer for this derived type and create an instance
						ScreenShapeSerializer serializer = serializationContext.Directory.GetSerializer(domainClass.Id) as ScreenShapeSerializer;
						Debug.Assert(serializer != null, "Cannot find serializer for " + domainClass.Name + "!");
						element = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return element;
		}

		/// <summary>
		/// Creates an element based on the incoming XML element namespace, localName, etc.
		/// This allows derived models to control the path by which models are created in memory.
		/// The default DomainModel behavior creates elements based only on the XML tag name.
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="reader">XmlReader</param>
		/// <param name="partition">Partition to create the element in</param>
		/// <returns>ModelElement</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// The Id attribute is read raw here, while monikers unescape theirs first; the element
			// Id written by Write is a plain "D" Guid, so no escaping is expected.
			string attrValue = reader.GetAttribute("Id");

			try
			{
				Guid idValue;
				if (string.IsNullOrEmpty(attrValue))
				{
					// A missing Id does not fail the load: a fresh Guid is generated and a warning
					// is reported, so any moniker that pointed at the old identity will no longer
					// resolve to this shape.
					idValue = Guid.NewGuid();
					GameDefinitionDSLSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, idValue);
				}
				else
				{
					idValue = new Guid(attrValue);
				}
				return new ScreenShape(partition,
					new PropertyAssignment(ElementFactory.IdPropertyAssignment, idValue)
				);
			}
			catch (ArgumentNullException)
			{
				GameDefinitionDSLSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), attrValue);
			}
			catch (FormatException)
			{
				GameDefinitionDSLSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), attrValue);
			}
			catch (OverflowException)
			{
				GameDefinitionDSLSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), attrValue);
			}
			// Reached only after an invalid Id was reported; null tells the caller that no element
			// was created.
			return null;
		}

		/// <summary>
		/// Constructs the derived classes look-up table.
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="domainDataDirectory">DomainDataDirectory</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClasses == null);
			// Keys are compared with the current culture, matching the string.Compare used against
			// XmlTagName, so a tag that matches one also matches the other.
			derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo baseDomainClass = domainDataDirectory.GetDomainClass(ScreenShape.DomainClassId);
			Debug.Assert(baseDomainClass != null, "Cannot find DomainClassInfo for ModelRoot!");

			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> allDescendants = baseDomainClass.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo item in allDescendants)
				{
					Type implementationClass = item.ImplementationClass;
					// Abstract subclasses are left out because they cannot be instantiated; the
					// moniker table keeps them, since a reference may name any subclass.
					if (!implementationClass.IsAbstract)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(item.Id);
						if (serializer != null)
						{
							string xmlTag = serializer.XmlTagName;
							if (!string.IsNullOrEmpty(xmlTag))
							{
								// Two subclasses with the same tag would make Add throw in every
								// build; the assert only gives a clearer message while debugging.
								Debug.Assert(!derivedClasses.ContainsKey(xmlTag));
								derivedClasses.Add(xmlTag, item);
							}
						}
					}
				}
			}
		}

		/// <summary>
		/// Create an instance of ScreenShape moniker.
		/// </summary>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			#region Assertions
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
			#endregion //Assertions

			Moniker moniker = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				if (0 == string.Compare(localName, this.MonikerTagName, StringComparison.CurrentCulture))
				{
					// Create the instance with the standard creator method
					moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Verify that the derived element table has been constructed
					if (null == derivedClassMonikers)
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClassMonikers != null);

					// Create an instance of this domain class
					DomainClassInfo domainClass = null;
					// A tag with no entry leaves the moniker null, and the caller decides whether
					// that is an error.
					if (derivedClassMonikers.TryGetValue(localName, out domainClass) && domainClass != null)
					{
						ScreenShapeSerializer serializer = serializationContext.Directory.GetSerializer(domainClass.Id) as ScreenShapeSerializer;
						Debug.Assert(serializer != null, "Cannot find serializer for " + domainClass.Name + "!");
						moniker = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return moniker;
		}

		/// <summary>
		/// Creates a moniker instance.
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="reader">XmlReader</param>
		/// <param name="sourceRolePlayer">ModelElement</param>
		/// <param name="relDomainClassId">Guid</param>
		/// <param name="partition">Partition to create the element in</param>
		/// <returns>Moniker</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// A null attribute is handled by the IsNullOrEmpty check below.
			string rawIdValue = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(this.MonikerAttributeName));
			if (string.IsNullOrEmpty(rawIdValue))
			{
				GameDefinitionDSLSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				// A reference without an Id cannot be resolved later, so it is reported and
				// dropped rather than given a generated Guid the way elements are.
				return null;
			}
			try
			{
				// Parsing and then reformatting with "D" turns any accepted Guid spelling into one
				// canonical string, so the key matches CalculateQualifiedName for the same shape;
				// for example, a braced or upper-case Guid becomes lower-case 8-4-4-4-12 digits
				// with hyphens.
				Guid idValue = new Guid(rawIdValue);
				string stringValue = idValue.ToString("D", System.Globalization.CultureInfo.CurrentCulture);
				// The moniker only records the key; it is resolved against the store later, so a
				// target that does not exist is not detected here.
				Moniker returnMoniker = new Moniker(new MonikerKey(stringValue, relDomainClassId, ScreenShape.DomainClassId, partition.Store), partition.Store);
				returnMoniker.Location = serializationContext.Location;
				// If possible, match the position of the moniker to the associated element
				IXmlLineInfo lineInfo = reader as IXmlLineInfo;
				if (lineInfo != null)
				{
					// Line and column let a resolution error that is reported later point at this
					// reference in the file.
					returnMoniker.Line = lineInfo.LineNumber;
					returnMoniker.Column = lineInfo.LinePosition;
				}
				return returnMoniker;
			}
			catch (FormatException)
			{
				GameDefinitionDSLSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), rawIdValue);
			}
			catch (OverflowException)
			{
				GameDefinitionDSLSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, this.MonikerAttributeName, typeof(Guid), rawIdValue);
			}
			return null;
		}

		/// <summary>
		/// Constructs the derived class monikers lookup table.
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="domainDataDirectory">DomainDataDirectory</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(derivedClassMonikers == null);
			derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo baseDomainClass = domainDataDirectory.GetDomainClass(ScreenShape.DomainClassId);
			Debug.Assert(baseDomainClass != null, "Cannot find DomainClassInfo for ModelRoot!");

			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> allDescendants = baseDomainClass.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo item in allDescendants)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(item.Id);
					if (serializer != null)
					{
						string xmlTag = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(xmlTag))
						{
							Debug.Assert(!derivedClassMonikers.ContainsKey(xmlTag));
							derivedClassMonikers.Add(xmlTag, item);
						}
					}
				}
			}
		}

		/// <summary>
		/// Called when a moniker has to be written.
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="element">ModelElement</param>
		/// <param name="writer">XmlWriter</param>
		/// <param name="sourceRolePlayer">ModelElement</param>
		/// <param name="relSerializer">DomainRelationshipXmlSerializer</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			#region Assertions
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
			#endregion // Assertions

			// The qualified name is the shape's Guid alone, which must stay in step with the
			// parsing in CreateMonikerInstance.
			string qualifiedName = this.CalculateQualifiedName(serializationContext.Directory, element);
			Debug.Assert(!string.IsNullOrEmpty(qualifiedName));
			writer.WriteStartElement(this.MonikerTagName);
			writer.WriteAttributeString(this.MonikerAttributeName, qualifiedName);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Performs Xml serialization for an element.
		/// </summary>
		/// <param name="serializationContext">SerializationContext</param>
		/// <param name="element">The ModelElement to serialize</param>
		/// <param name="writer">Open XmlWriter to write with</param>
		/// <param name="rootElementSettings">SerializationResult</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			#region Assertions
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");
			Debug.Assert(writer != null);
			if (writer == null)
				throw new ArgumentNullException("writer");
			#endregion // Assertions

			// If this element is a root element then it needs its target namespace defined at the start tag.
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(this.XmlTagName);
			
			// Add the current DSL version as an attribute after element start
			if ((rootElementSettings != null) && (rootElementSettings.Version != null))
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			// Id is written before the other attributes; CreateInstance reads it back by name to
			// keep the element's identity across save and load.
			writer.WriteAttributeString("Id", element.Id.ToString("D", System.Globalization.CultureInfo.CurrentCulture));
			this.WritePropertiesAsAttributes(serializationContext, element, writer);
			// Child elements are skipped once writing has failed, but the end tag is still written
			// so the document stays well formed.
			if (!serializationContext.Result.Failed)
			{
				this.WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// Calculate the fully qualified name of this element as appropriate for a moniker reference.
		/// </summary>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region Assertions
			Debug.Assert(directory != null);
			if (directory == null)
				throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");
			#endregion // Assertions

			// A non-ScreenShape argument trips the assert in debug builds and throws a
			// NullReferenceException on the next line in release builds.
			ScreenShape screenShape = element as ScreenShape;
			Debug.Assert(screenShape != null, "Expecting an instance of ScreenShape!");
			return screenShape.Id.ToString("D", System.Globalization.CultureInfo.CurrentCulture);
		}

		/// <summary>
		/// Get the moniker qualifier to use when serializing the ScreenShape name.
		/// Return an empty string, because qualification is not needed.
		/// </summary>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region Assertions
			Debug.Assert(directory != null);
			if (directory == null)
				throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");
			#endregion // Assertions

			// Ids are unique Guids, so a reference needs no enclosing scope to qualify it.
			return string.Empty;
		}
		#endregion // Overrides
	}
}
