using Microsoft.VisualStudio.Modeling;
using System;
using System.Diagnostics;
using System.Xml;
using System.Collections.Generic;
namespace JALMERA.ObnoRex.GameDefinitionDSL
{
	#region GameHasScreens relationship serializer classes
	/// <summary>
	/// Serializer for the GameHasScreens link. Reading is supported, with the Game end left as a
	/// placeholder and the Screen end read from the single child element. Writing the link directly
	/// throws, and writing it as a moniker only reports an error.
	/// </summary>
	public class GameHasScreensSerializer : global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer
	{
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;
		// constructor
		public GameHasScreensSerializer()
		{
		}
		/// <summary>
		/// The xml tag name for this element.
		/// </summary>
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return "gameHasScreens"; }
		}
		/// <summary>
		/// The moniker tag name for this element.
		/// </summary>
		public override string MonikerTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return String.Empty; }
		}
		/// <summary>
		/// The name of the moniker.
		/// </summary>
		public override string MonikerAttributeName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return String.Empty; }
		}
		/// <summary>
		/// Read this element.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">New element, null if in IXmlSerializable mode.</param>
		/// <param name="reader">Source to read from.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");
			// Attributes are read before any child, because the reader must still be positioned on
			// the link element's start tag.
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (!serializationContext.Result.Failed)
			{
				// An empty element has no Screen child, so the link cannot be completed and is
				// reported as dangling rather than skipped silently.
				if (!reader.IsEmptyElement)
				{
					SerializationUtilities.SkipToFirstChild(reader);
					// The role player must be the first child. Any later child elements go to
					// ReadElements, and whatever ReadElements leaves unread is reported and
					// skipped one element at a time.
					ReadTargetRolePlayer(serializationContext, element, reader);
					// The loop ends on failure, at end of file, or when the reader reaches the end
					// tag. Each pass must move the reader forward, and the Skip below makes sure
					// of this.
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
						{
							GameDefinitionDSLSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
					GameDefinitionDSLSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "GameHasScreens");
				}
			}
			// This runs even after a failure or an empty element, so that the caller always gets
			// the reader moved past this link element.
			SerializationUtilities.Skip(reader);
		}
		/// <summary>
		/// Serialization method for the TargetRolePlayer relationship role.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">New element, null if in IXmlSerializable mode.</param>
		/// <param name="reader">Source to read from.</param>
		protected virtual void ReadTargetRolePlayer(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");
			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");
			// instance stays null if no child could be created as a Screen. The check after the
			// loop uses this to report a dangling link.
			ModelElement instance = null;
			// Get or Create serializer for the role player
			DomainClassXmlSerializer contextSerializer;
			contextSerializer = serializationContext.Directory.GetSerializer(Screen.DomainClassId);
			Debug.Assert(contextSerializer != null, "Cannot find serializer for Screen!");
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// Each child element that cannot be made into a Screen is reported and skipped.
				// Only the first one that succeeds is used; any children after it are left for the
				// caller's loop.
				instance = contextSerializer.TryCreateInstance(serializationContext, reader, element.Partition);
				if (instance != null)
				{
					// The cast gives null if element is not an ElementLink. This method relies on
					// Read being called only with links created by CreateInstance.
					DomainRoleInfo.SetRolePlayer(element as global::Microsoft.VisualStudio.Modeling.ElementLink, GameHasScreens.ScreenDomainRoleId, instance);
					DomainClassXmlSerializer instanceSerializer = serializationContext.Directory.GetSerializer(instance.GetDomainClass().Id);
					Debug.Assert(instanceSerializer != null, "Cannot find serializer for " + instance.GetDomainClass().Name + "!");
					// The Screen is read with the serializer for its actual class, which may be a
					// subclass, and not with the one found for Screen.
					instanceSerializer.Read(serializationContext, instance, reader);
					break;  // We found valid instance.
				}
				GameDefinitionDSLSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
				SerializationUtilities.Skip(reader);
			}
			if (instance == null)
			{
				GameDefinitionDSLSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "GameHasScreens");
			}
		}
		/// <summary>
		/// This method reads properties from the xml attributes.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">New element, null if in IXmlSerializable mode.</param>
		/// <param name="reader">Source to read from.</param>
		/// <remarks>
		/// If you need to read any property values from xml attributes the call back method generated by this serializer will be overridable. 
		/// This method will be called overriden to read the property from attribute.
		/// </remarks>
		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}
		/// <summary>
		/// This method reads custom elements.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">New element, null if in IXmlSerializable mode.</param>
		/// <param name="reader">Source to read from.</param>
		/// <remarks>
		/// If you need to read any custom element that is not automatically generated by this serializer the call back method generated by this serializer will be overridable. 
		/// This method will be called overriden to read the property from element.
		/// </remarks>
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
		}
		/// <summary>
		/// Try to create an instance from xml.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Source to read from.</param>
		/// <param name="partition">Intended owner.</param>
		/// <returns>Element to add.</returns>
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
			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}
		/// <summary>
		/// Try to create a derived instance from xml.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Source to read from.</param>
		/// <param name="partition">Intended owner.</param>
		/// <returns>Element to add, could be null</returns>
		public override ElementLink TryCreateDerivedInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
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
			return InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
		}
		/// <summary>
		/// When derivedTypesOnly is true, the link's own tag is never matched, so only tags
		/// registered by concrete descendant link types can produce an instance. A tag that matches
		/// nothing gives null and does not report an error; the caller decides what to do.
		/// </summary>
		private ModelElement InternalTryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition, bool derivedTypesOnly)
		{
			ModelElement instance = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string elementName = reader.LocalName;
				// The match is case-sensitive and culture-aware, the same as the lookup table's
				// comparer, so "GameHasScreens" does not match the tag "gameHasScreens".
				if (!derivedTypesOnly && string.Compare(elementName, XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					// Both role players are placeholders at this point. Read fills in the Screen
					// end later, and the Game end is expected to be set by whatever reads this
					// element.
					instance = CreateInstance(serializationContext, reader, partition); // We found the instance.
				}
				else
				{
					// The table is built lazily on first use and then kept for the life of this
					// serializer. Descendant types registered after that point are not seen.
					if (derivedClasses == null)
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClasses != null);
					DomainClassInfo derivedClassInfo = null;
					if (derivedClasses.TryGetValue(elementName, out derivedClassInfo) && derivedClassInfo != null)
					{
						// The cast assumes every derived link type's serializer inherits from this
						// class. If one does not, derivedSerializer is null and the next call
						// throws once the assert is compiled out.
						GameHasScreensSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as GameHasScreensSerializer;
						Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + derivedClassInfo.Name + "!");
						instance = derivedSerializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}
			return instance;
		}
		// create an instance of an element
		/// <summary>
		/// Create an instance of an element link.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Source to read from.</param>
		/// <param name="partition">Element partition.</param>
		/// <returns>Element to add, can be null.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			
			// create the relationship instance by calling the constructor directly
			return new JALMERA.ObnoRex.GameDefinitionDSL.GameHasScreens(
				partition
				, global::Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(GameHasScreens.GameDomainRoleId)
				, global::Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(GameHasScreens.ScreenDomainRoleId)
			); // create the instance by specifying the placeholder data
		}
		// This method is used for get derived classes avaliable to read from passed-in classInfo.
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			// It may be called only once per instance. The caller's null check on derivedClasses
			// keeps that rule.
			Debug.Assert(this.derivedClasses == null);
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo classInfo = domainDataDirectory.GetDomainClass(GameHasScreens.DomainClassId);
			Debug.Assert(classInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> allDerivedClasses = classInfo.AllDescendants;
			if (allDerivedClasses != null)
			{
				foreach (DomainClassInfo derivedClassInfo in allDerivedClasses)
				{
					System.Type implementationClass = derivedClassInfo.ImplementationClass;
					// Abstract descendants are skipped because they cannot be created from XML.
					// Descendants with no serializer or an empty tag are also left out, so their
					// tags are treated as unknown.
					if (!implementationClass.IsAbstract)
					{
						DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
						if (serializer != null)
						{
							string xmlTagName = serializer.XmlTagName;
							if (!string.IsNullOrEmpty(xmlTagName))
							{
								// Two descendants with the same tag would make Add throw an
								// ArgumentException, and this happens even in builds where the
								// assert is compiled out.
								Debug.Assert(!this.derivedClasses.ContainsKey(xmlTagName));
								this.derivedClasses.Add(xmlTagName, derivedClassInfo);
							}
						}
					}
				}
			}
		}
		/// <summary>
		/// Try to create a moniker instance from xml.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Source to read from.</param>
		/// <param name="sourceRolePlayer">Element to specify this moniker from.</param>
		/// <param name="relDomainClassId">Domain class id for containing element role.</param>
		/// <param name="partition">Element partition.</param>
		/// <returns>Moniker</returns>
		/// <remarks>Only applicable when the containing element role behavior is EmbedsOrReferences.</remarks>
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
			Moniker instance = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string elementName = reader.LocalName;
				// MonikerTagName is empty, and LocalName of an element is never empty, so this
				// branch is never taken for this class itself. Only derived monikers can match.
				if (string.Compare(elementName, MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					instance = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition); // We found the instance.
				}
				else
				{
					if (derivedClassMonikers == null)
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClassMonikers != null);
					DomainClassInfo derivedClassInfo = null;
					if (derivedClassMonikers.TryGetValue(elementName, out derivedClassInfo) && derivedClassInfo != null)
					{
						GameHasScreensSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id) as GameHasScreensSerializer;
						Debug.Assert(derivedSerializer != null, "Cannot find serializer for " + derivedClassInfo.Name + "!");
						instance = derivedSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}
			return instance;
		}
		/// <summary>
		/// Create a moniker from xml.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">Source to read from.</param>
		/// <param name="sourceRolePlayer">Element to specify this moniker from.</param>
		/// <param name="relDomainClassId">Domain class id for containing element role.</param>
		/// <param name="partition">Element partition.</param>
		/// <returns>Moniker</returns>
		/// <remarks>Only applicable when the containing element role behavior is EmbedsOrReferences.</remarks>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Monikers of this link cannot be read, so any derived tag that matches in
			// TryCreateMonikerInstance must have its own override of this method.
			throw new System.NotSupportedException();
		}
		/// <summary>
		/// Unlike the element table, this one does not skip abstract descendants. Because
		/// MonikerTagName is empty here, this class adds no entry for itself.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(this.derivedClassMonikers == null);
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo classInfo = domainDataDirectory.GetDomainClass(GameHasScreens.DomainClassId);
			Debug.Assert(classInfo != null, "Cannot find DomainClassInfo for ModelRoot!");
			System.Collections.ObjectModel.ReadOnlyCollection<DomainClassInfo> allDerivedClasses = classInfo.AllDescendants;
			if (allDerivedClasses != null)
			{
				foreach (DomainClassInfo derivedClassInfo in allDerivedClasses)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedClassInfo.Id);
					if (serializer != null)
					{
						string monikerTagName = serializer.MonikerTagName;
						if (!string.IsNullOrEmpty(monikerTagName))
						{
							Debug.Assert(!this.derivedClassMonikers.ContainsKey(monikerTagName));
							this.derivedClassMonikers.Add(monikerTagName, derivedClassInfo);
						}
					}
				}
			}
		}
		/// <summary>
		/// Write a moniker out.
		/// </summary>
		/// <remarks>Only applicable when the containing element role behavior is EmbedsOrReferences.</remarks>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Element to serialize.</param>
		/// <param name="writer">Xml destination.</param>
		/// <param name="sourceRolePlayer">Element to specify this moniker from.</param>
		/// <param name="relSerializer"></param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			// Only an error is added to the context; nothing is written, so the output has no
			// reference for this link.
			GameDefinitionDSLSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "GameHasScreens");
		}
		/// <summary>
		/// Write a model element.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="element">Model element.</param>
		/// <param name="writer">Xml destination.</param>
		/// <param name="rootElementSettings">Options for this element (root level elements only).</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			// The link is never written as a separate element, so a caller that tries this gets an
			// exception.
			throw new System.NotSupportedException();
		}
		/// <summary>
		/// This method writes the property as attribute.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="element">Model element.</param>
		/// <param name="writer">Xml destination.</param>
		/// <remarks>
		/// If you need to write any property values as a attribute the call back method generated by this serializer will be overridable. 
		/// This method will be called overriden to write the property as xml attribute.
		/// </remarks>
		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
		}
		/// <summary>
		/// This method writes custom elements.
		/// </summary>
		/// <param name="serializationContext">Serialization Context.</param>
		/// <param name="element">Model element.</param>
		/// <param name="writer">Xml destination.</param>
		/// <remarks>
		/// If you need to write any custom element that is not automatically generated by this serializer then 
		/// the call back method generated by this serializer will be overridable. 
		/// This method will be called overriden to write the custom element.
		/// </remarks>
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
		}
		// Calculate qualified name.
		/// <summary>
		/// Calculate the qualified name.
		/// </summary>
		/// <param name="directory">Serializer directory.</param>
		/// <param name="element">Element to qualify.</param>
		/// <returns>The qualified name.</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null)
				throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");
			// A non-GameHasScreens element passes the assert only in debug builds. In release
			// builds the next line throws a NullReferenceException.
			GameHasScreens link = element as GameHasScreens;
			Debug.Assert(link != null, "Expecting an instance of GameHasScreens!");
			// The link's name is taken from its Game. For example, a Game that qualifies as
			// "MyGame" makes every one of its screen links qualify as "MyGame". A link with no
			// Game gets an empty string.
			ModelElement rolePlayer = link.Game;
			if (rolePlayer != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(rolePlayer.GetDomainClass().Id);
				Debug.Assert(serializer != null, "Cannot find serializer for " + rolePlayer.GetDomainClass().Name + "!");
				return serializer.CalculateQualifiedName(directory, rolePlayer);
			}
			else
			{
				return String.Empty;
			}
		}
		/// <summary>
		/// Like CalculateQualifiedName, this hands the work to the Game's serializer and returns an
		/// empty string when the link has no Game.
		/// </summary>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null)
				throw new ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");
			GameHasScreens link = element as GameHasScreens;
			Debug.Assert(link != null, "Expecting an instance of GameHasScreens!");
			ModelElement rolePlayer = link.Game;
			if (rolePlayer != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(rolePlayer.GetDomainClass().Id);
				Debug.Assert(serializer != null, "Cannot find serializer for " + rolePlayer.GetDomainClass().Name + "!");
				return serializer.GetMonikerQualifier(directory, rolePlayer);
			}
			else
			{
				return String.Empty;
			}
		}
		/// <summary>
		/// true if id is serialized; false otherwise.
		/// </summary>
		public override bool SerializesId
		{
			// No id attribute is read or written, so the link cannot be looked up by id.
			get { return false; }
		}
		/// <summary>
		/// true is this is prefered full form serializer for the domain class; false otherwise.
		/// </summary>
		public override bool UsesFullForm
		{
			get { return false; }
		}
	}
	#endregion // GameHasScreens relationship serializer class
}
