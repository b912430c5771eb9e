/*
 * Loads and saves a Game model element as XML, with its scalar properties as attributes of a
 * "game" element and its screens as child elements inside a "screens" wrapper. Loading enters
 * through ReadRootElement, which checks the dslVersion attribute and may wrap the reader in a
 * schema-validating reader before Read takes the attributes and then the children. Saving mirrors
 * this: WriteRootElement fixes the namespace and version, and Write emits attributes and then
 * children. Nearly every step checks serializationContext.Result.Failed and skips its work once an
 * earlier step has recorded a failure. Element and moniker creation dispatch on the XML tag name,
 * using lookup tables of derived Game classes that each serializer instance builds lazily on first
 * need.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing;
using System.Globalization;
using System.IO;
using System.Xml;
using System.Xml.Schema;
using System.Xml.Serialization;
using Microsoft.VisualStudio.Modeling;

namespace JALMERA.ObnoRex.GameDefinitionDSL
{
	/// <summary>
	/// Serializer for the Game domain class; it handles the element form, the moniker (reference)
	/// form and root-level reading and writing of a Game.
	/// </summary>
	public class GameSerializer : DomainClassXmlSerializer
	{
		/// <summary>
		/// Maps XML tag names to the non-abstract Game descendants that have a serializer and a
		/// non-empty tag. It stays null until TryCreateInstance meets a tag other than "game", and
		/// is then built once and reused by this instance.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClasses;

		/// <summary>
		/// Maps moniker tag names to Game descendants for TryCreateMonikerInstance, built lazily
		/// like derivedClasses but without excluding abstract classes.
		/// </summary>
		private Dictionary<string, DomainClassInfo> derivedClassMonikers;

		public GameSerializer()
		{
		}

		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get
			{
				// TryCreateInstance matches the current tag against this name, and Write emits it
				// as the element name.
				return "game";
			}
		}

		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get
			{
				// TryCreateMonikerInstance matches this tag, and WriteMoniker emits it around a
				// reference to a Game.
				return "gameMoniker";
			}
		}

		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get
			{
				// The attribute that carries the reference text, both in WriteMoniker and in
				// CreateMonikerInstance.
				return "name";
			}
		}

		/// <summary>
		/// Expects the reader to be on the game start tag and leaves it just past that element, so
		/// the caller can continue with the next sibling.
		/// </summary>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
			{
				throw new System.ArgumentNullException("serializationContext");
			}
			Debug.Assert(element != null);
			if (element == null)
			{
				throw new System.ArgumentNullException("element");
			}
			Debug.Assert(reader != null);
			if (reader == null)
			{
				throw new System.ArgumentNullException("reader");
			}
			// Attributes must be taken before SkipToFirstChild moves off the start tag, because
			// GetAttribute only sees the attributes of the current node.
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (!serializationContext.Result.Failed)
			{
				// A self-closing element such as <game name="G"/> has no children and no end tag,
				// so the child loop is bypassed and only the final Skip runs.
				if (!reader.IsEmptyElement)
				{
					SerializationUtilities.SkipToFirstChild(reader);
					// Each pass lets ReadElements consume what it knows; an element still under
					// the reader afterward was not recognized and is reported and skipped. For
					// children X, screens, screens: X is reported and skipped, the first screens
					// is read on the next pass, and the second screens is then reported as
					// unexpected.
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
			}
			// Runs even after a failure, so the reader still moves off the game element.
			SerializationUtilities.Skip(reader);
		}

		/// <summary>
		/// Every attribute is optional: an absent one leaves the Game property unchanged, and text
		/// that cannot be converted is reported through IgnoredPropertyValue while the property
		/// keeps its current value. Each block checks Failed first, so a recorded failure stops the
		/// attributes that follow.
		/// </summary>
		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Game game = element as Game;
			Debug.Assert(game != null, "Expecting an instance of Game");
			if (!serializationContext.Result.Failed)
			{
				string attribName = reader.GetAttribute("name");
				if (attribName != null)
				{
					string valueOfName;
					// The attribute text is unescaped before TryGetValue converts it to the
					// property type.
					if (SerializationUtilities.TryGetValue<string>(SerializationUtilities.UnescapeXmlString(attribName), out valueOfName))
					{
						game.Name = valueOfName;
					}
					else
					{
						GameDefinitionDSLSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "name", typeof(string), attribName);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				string attribNamespace = reader.GetAttribute("namespace");
				if (attribNamespace != null)
				{
					string valueOfNamespace;
					if (SerializationUtilities.TryGetValue<string>(SerializationUtilities.UnescapeXmlString(attribNamespace), out valueOfNamespace))
					{
						game.Namespace = valueOfNamespace;
					}
					else
					{
						GameDefinitionDSLSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "namespace", typeof(string), attribNamespace);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				string attribDisplayMode = reader.GetAttribute("displayMode");
				if (attribDisplayMode != null)
				{
					DisplayMode valueOfDisplayMode;
					// The enum is parsed from its text name, the same text that GetString produces
					// when the attribute is written.
					if (SerializationUtilities.TryGetValue<DisplayMode>(SerializationUtilities.UnescapeXmlString(attribDisplayMode), out valueOfDisplayMode))
					{
						game.DisplayMode = valueOfDisplayMode;
					}
					else
					{
						GameDefinitionDSLSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "displayMode", typeof(DisplayMode), attribDisplayMode);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				string attribResolution = reader.GetAttribute("resolution");
				if (attribResolution != null)
				{
					System.Drawing.Size valueOfResolution;
					// Parsed from the same text form that WritePropertiesAsAttributes compares
					// against "800,600" to decide whether to omit the attribute.
					if (SerializationUtilities.TryGetValue<System.Drawing.Size>(SerializationUtilities.UnescapeXmlString(attribResolution), out valueOfResolution))
					{
						game.Resolution = valueOfResolution;
					}
					else
					{
						GameDefinitionDSLSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "resolution", typeof(System.Drawing.Size), attribResolution);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				string attribSynopsis = reader.GetAttribute("synopsis");
				if (attribSynopsis != null)
				{
					string valueOfSynopsis;
					if (SerializationUtilities.TryGetValue<string>(SerializationUtilities.UnescapeXmlString(attribSynopsis), out valueOfSynopsis))
					{
						game.Synopsis = valueOfSynopsis;
					}
					else
					{
						GameDefinitionDSLSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "synopsis", typeof(string), attribSynopsis);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				string attribSuggestedRating = reader.GetAttribute("suggestedRating");
				if (attribSuggestedRating != null)
				{
					Rating valueOfSuggestedRating;
					// A missing suggestedRating keeps the Game's current value; on write,
					// "Unrated" is the text that is left out by default.
					if (SerializationUtilities.TryGetValue<Rating>(SerializationUtilities.UnescapeXmlString(attribSuggestedRating), out valueOfSuggestedRating))
					{
						game.SuggestedRating = valueOfSuggestedRating;
					}
					else
					{
						GameDefinitionDSLSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "suggestedRating", typeof(Rating), attribSuggestedRating);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				string attribAudioContentSubDirectory = reader.GetAttribute("audioContentSubDirectory");
				if (attribAudioContentSubDirectory != null)
				{
					string valueOfAudioContentSubDirectory;
					if (SerializationUtilities.TryGetValue<string>(SerializationUtilities.UnescapeXmlString(attribAudioContentSubDirectory), out valueOfAudioContentSubDirectory))
					{
						game.AudioContentSubDirectory = valueOfAudioContentSubDirectory;
					}
					else
					{
						GameDefinitionDSLSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "audioContentSubDirectory", typeof(string), attribAudioContentSubDirectory);
					}
				}
			}
			if (!serializationContext.Result.Failed)
			{
				string attribTextureContentSubDirectory = reader.GetAttribute("textureContentSubDirectory");
				if (attribTextureContentSubDirectory != null)
				{
					string valueOfTextureContentSubDirectory;
					if (SerializationUtilities.TryGetValue<string>(SerializationUtilities.UnescapeXmlString(attribTextureContentSubDirectory), out valueOfTextureContentSubDirectory))
					{
						game.TextureContentSubDirectory = valueOfTextureContentSubDirectory;
						return;
					}
					GameDefinitionDSLSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "textureContentSubDirectory", typeof(string), attribTextureContentSubDirectory);
				}
			}
		}

		/// <summary>
		/// Overridable hook for child elements; this version only checks that the reader is on an
		/// element and then delegates.
		/// </summary>
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			Game game = element as Game;
			Debug.Assert(game != null, "Expecting an instance of Game!");
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				GameSerializer.ReadChildElements(serializationContext, game, reader);
			}
		}

		/// <summary>
		/// Recognizes a "screens" element only at the current position. Any other element is left
		/// under the reader, so the loop in Read reports it as unexpected.
		/// </summary>
		private static void ReadChildElements(SerializationContext serializationContext, Game element, XmlReader reader)
		{
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element && string.Compare(reader.LocalName, "screens", StringComparison.CurrentCulture) == 0)
			{
				// An empty <screens/> is consumed without adding any screen.
				if (reader.IsEmptyElement)
				{
					SerializationUtilities.Skip(reader);
					return;
				}
				// Steps inside the wrapper, reads its children, then Skip moves the reader off the
				// point where the child loop stopped.
				SerializationUtilities.SkipToFirstChild(reader);
				GameSerializer.ReadGameHasScreensInstances(serializationContext, element, reader);
				SerializationUtilities.Skip(reader);
			}
		}

		/// <summary>
		/// Each child is tried first as a Screen in short form (the screen element itself), then as
		/// a GameHasScreens link element in long form. A child that is neither is skipped without a
		/// message.
		/// </summary>
		private static void ReadGameHasScreensInstances(SerializationContext serializationContext, Game element, XmlReader reader)
		{
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// The Screen serializer's TryCreateInstance chooses the class from the tag, so it
				// may return an instance of a class derived from Screen.
				DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(Screen.DomainClassId);
				Debug.Assert(serializer != null, "Cannot find serializer for Screen!");
				Screen screen = serializer.TryCreateInstance(serializationContext, reader, element.Partition) as Screen;
				if (screen != null)
				{
					// The screen joins the game before its content is read, so the link already
					// exists while the screen's serializer runs.
					element.Screens.Add(screen);
					// Reads with the serializer of the class actually created, not the base Screen
					// serializer, so properties specific to a derived class are read too.
					DomainClassXmlSerializer screenSerializer = serializationContext.Directory.GetSerializer(screen.GetDomainClass().Id);
					Debug.Assert(screenSerializer != null, "Cannot find serializer for " + screen.GetDomainClass().Name + "!");
					screenSerializer.Read(serializationContext, screen, reader);
				}
				else
				{
					Type typeOfGameHasScreens = typeof(GameHasScreens);
					DomainRelationshipXmlSerializer domainRelationshipXmlSerializer = serializationContext.Directory.GetSerializer(GameHasScreens.DomainClassId) as DomainRelationshipXmlSerializer;
					Debug.Assert(domainRelationshipXmlSerializer != null, "Cannot find serializer for GameHasScreens!");
					GameHasScreens gameHasScreens = domainRelationshipXmlSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as GameHasScreens;
					if (gameHasScreens != null)
					{
						// A plain GameHasScreens link in long form draws a message, because
						// WriteChildElements writes plain links in short form and only links of
						// derived types as link elements. The link is still read.
						if (gameHasScreens.GetType() == typeOfGameHasScreens)
						{
							GameDefinitionDSLSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(GameHasScreens));
						}
						// Only the game end of the link is set here; the link serializer's Read
						// takes the rest from the element.
						DomainRoleInfo.SetRolePlayer(gameHasScreens, GameHasScreens.GameDomainRoleId, element);
						DomainClassXmlSerializer linkSerializer = serializationContext.Directory.GetSerializer(gameHasScreens.GetDomainClass().Id);
						Debug.Assert(linkSerializer != null, "Cannot find serializer for " + gameHasScreens.GetDomainClass().Name + "!");
						linkSerializer.Read(serializationContext, gameHasScreens, reader);
					}
					else
					{
						SerializationUtilities.Skip(reader);
					}
				}
			}
		}

		/// <summary>
		/// Returns null when the reader is not on an element or the tag is neither "game" nor a
		/// known derived tag. The derived case hands creation to that class's serializer, which
		/// must itself be a GameSerializer because of the cast.
		/// </summary>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
			{
				throw new System.ArgumentNullException("serializationContext");
			}
			Debug.Assert(reader != null);
			if (reader == null)
			{
				throw new System.ArgumentNullException("reader");
			}
			Debug.Assert(partition != null);
			if (partition == null)
			{
				throw new System.ArgumentNullException("partition");
			}
			// None of the branches reads content. The caller reads it afterward with the
			// serializer for the created class.
			ModelElement result = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				if (string.Compare(localName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					result = this.CreateInstance(serializationContext, reader, partition);
					return result;
				}
				// The table is built on first need and then kept on this instance.
				if (this.derivedClasses == null)
				{
					this.ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
				}
				Debug.Assert(this.derivedClasses != null);
				DomainClassInfo domainClassInfo = null;
				if (this.derivedClasses.TryGetValue(localName, out domainClassInfo) && domainClassInfo != null)
				{
					GameSerializer gameSerializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id) as GameSerializer;
					Debug.Assert(gameSerializer != null, "Cannot find serializer for " + domainClassInfo.Name + "!");
					result = gameSerializer.CreateInstance(serializationContext, reader, partition);
				}
			}
			return result;
		}

		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// Creates an empty Game in the target partition; Read sets its properties later.
			return new Game(partition, new PropertyAssignment[0]);
		}

		/// <summary>
		/// Skips descendants that are abstract, have no serializer, or have an empty tag. Two
		/// descendants sharing a tag fail the Debug.Assert in debug builds, and Dictionary.Add
		/// throws ArgumentException on the duplicate key in any build.
		/// </summary>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(this.derivedClasses == null);
			// Uses the same culture-sensitive comparison as the tag check in TryCreateInstance.
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(Game.DomainClassId);
			Debug.Assert(domainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> allDescendants = domainClass.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo current in allDescendants)
				{
					Type implementationClass = current.ImplementationClass;
					if (implementationClass.IsAbstract)
					{
						continue;
					}
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(current.Id);
					if (serializer == null)
					{
						continue;
					}
					string xmlTagName = serializer.XmlTagName;
					if (string.IsNullOrEmpty(xmlTagName))
					{
						continue;
					}
					Debug.Assert(!this.derivedClasses.ContainsKey(xmlTagName));
					this.derivedClasses.Add(xmlTagName, current);
				}
			}
		}

		/// <summary>
		/// Same dispatch as TryCreateInstance, but for reference elements: "gameMoniker" is handled
		/// here, and a derived moniker tag is sent to that class's serializer.
		/// </summary>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, System.Guid relDomainClassId, Partition partition)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
			{
				throw new System.ArgumentNullException("serializationContext");
			}
			Debug.Assert(reader != null);
			if (reader == null)
			{
				throw new System.ArgumentNullException("reader");
			}
			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null)
			{
				throw new System.ArgumentNullException("sourceRolePlayer");
			}
			Debug.Assert(partition != null);
			if (partition == null)
			{
				throw new System.ArgumentNullException("partition");
			}
			Moniker result = null;
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				string localName = reader.LocalName;
				if (string.Compare(localName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					result = this.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					return result;
				}
				if (this.derivedClassMonikers == null)
				{
					this.ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
				}
				Debug.Assert(this.derivedClassMonikers != null);
				DomainClassInfo domainClassInfo = null;
				if (this.derivedClassMonikers.TryGetValue(localName, out domainClassInfo) && domainClassInfo != null)
				{
					GameSerializer gameSerializer = serializationContext.Directory.GetSerializer(domainClassInfo.Id) as GameSerializer;
					Debug.Assert(gameSerializer != null, "Cannot find serializer for " + domainClassInfo.Name + "!");
					result = gameSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
			}
			return result;
		}

		/// <summary>
		/// A missing or empty name attribute gives a MissingMoniker message and a null result.
		/// Otherwise the relationship serializer turns the reference text into a Moniker.
		/// </summary>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, System.Guid relDomainClassId, Partition partition)
		{
			string text = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(this.MonikerAttributeName));
			if (string.IsNullOrEmpty(text))
			{
				GameDefinitionDSLSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}
			DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
			Debug.Assert(relSerializer != null, "Cannot find serializer for DomainRelationship with Id " + relDomainClassId + "!");
			Moniker result = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, Game.DomainClassId, text, partition.Store);
			// Records the file location and, when the reader tracks positions, the line and
			// column, so messages about this reference can point at its place in the source.
			result.Location = serializationContext.Location;
			IXmlLineInfo xmlLineInfo = reader as IXmlLineInfo;
			if (xmlLineInfo != null)
			{
				result.Line = xmlLineInfo.LineNumber;
				result.Column = xmlLineInfo.LinePosition;
			}
			return result;
		}

		/// <summary>
		/// Unlike ConstructDerivedClassesLookupTable, abstract descendants are not excluded; only a
		/// missing serializer or an empty moniker tag skips one.
		/// </summary>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			Debug.Assert(this.derivedClassMonikers == null);
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);
			DomainClassInfo domainClass = domainDataDirectory.GetDomainClass(Game.DomainClassId);
			Debug.Assert(domainClass != null, "Cannot find DomainClassInfo for ModelRoot!");
			ReadOnlyCollection<DomainClassInfo> allDescendants = domainClass.AllDescendants;
			if (allDescendants != null)
			{
				foreach (DomainClassInfo current in allDescendants)
				{
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(current.Id);
					if (serializer == null)
					{
						continue;
					}
					string monikerTagName = serializer.MonikerTagName;
					if (string.IsNullOrEmpty(monikerTagName))
					{
						continue;
					}
					Debug.Assert(!this.derivedClassMonikers.ContainsKey(monikerTagName));
					this.derivedClassMonikers.Add(monikerTagName, current);
				}
			}
		}

		/// <summary>
		/// Writes &lt;gameMoniker name="..."/&gt;, where the relationship serializer produces the
		/// reference text from the source role player and the target Game.
		/// </summary>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
			{
				throw new System.ArgumentNullException("serializationContext");
			}
			Debug.Assert(element != null);
			if (element == null)
			{
				throw new System.ArgumentNullException("element");
			}
			Debug.Assert(writer != null);
			if (writer == null)
			{
				throw new System.ArgumentNullException("writer");
			}
			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null)
			{
				throw new System.ArgumentNullException("sourceRolePlayer");
			}
			Debug.Assert(relSerializer != null);
			if (relSerializer == null)
			{
				throw new System.ArgumentNullException("relSerializer");
			}
			string text = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
			Debug.Assert(!string.IsNullOrEmpty(text));
			writer.WriteStartElement(this.MonikerTagName);
			writer.WriteAttributeString(this.MonikerAttributeName, text);
			writer.WriteEndElement();
		}

		/// <summary>
		/// The start tag is qualified with the schema namespace when one is given. The end tag is
		/// written even after a failure, so the XML stays balanced.
		/// </summary>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
			{
				throw new System.ArgumentNullException("serializationContext");
			}
			Debug.Assert(element != null);
			if (element == null)
			{
				throw new System.ArgumentNullException("element");
			}
			Debug.Assert(writer != null);
			if (writer == null)
			{
				throw new System.ArgumentNullException("writer");
			}
			if (rootElementSettings != null && !string.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
			{
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
			}
			else
			{
				writer.WriteStartElement(this.XmlTagName);
			}
			if (rootElementSettings != null && rootElementSettings.Version != null)
			{
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));
			}
			this.WritePropertiesAsAttributes(serializationContext, element, writer);
			if (!serializationContext.Result.Failed)
			{
				this.WriteElements(serializationContext, element, writer);
			}
			writer.WriteEndElement();
		}

		/// <summary>
		/// The name is always written. Namespace and synopsis appear only when non-empty, and
		/// displayMode always appears. Resolution, rating and the two directories are omitted when
		/// their text equals the default, unless WriteOptionalPropertiesWithDefaultValue is set.
		/// </summary>
		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			Game game = element as Game;
			Debug.Assert(game != null, "Expecting an instance of Game");
			if (!serializationContext.Result.Failed)
			{
				string name = game.Name;
				if (!serializationContext.Result.Failed)
				{
					writer.WriteAttributeString("name", name);
				}
			}
			if (!serializationContext.Result.Failed)
			{
				string @namespace = game.Namespace;
				if (!serializationContext.Result.Failed && !string.IsNullOrEmpty(@namespace))
				{
					writer.WriteAttributeString("namespace", @namespace);
				}
			}
			if (!serializationContext.Result.Failed)
			{
				DisplayMode displayMode = game.DisplayMode;
				string serializedDisplayMode = SerializationUtilities.GetString<DisplayMode>(serializationContext, displayMode);
				if (!serializationContext.Result.Failed)
				{
					writer.WriteAttributeString("displayMode", serializedDisplayMode);
				}
			}
			if (!serializationContext.Result.Failed)
			{
				System.Drawing.Size resolution = game.Resolution;
				string serializedResolution = SerializationUtilities.GetString<System.Drawing.Size>(serializationContext, resolution);
				// A resolution whose text is exactly "800,600" is omitted. Reading then leaves the
				// Game's own default, so the value survives a round trip only if that default has
				// the same text.
				if (!serializationContext.Result.Failed && (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(serializedResolution, "800,600") != 0))
				{
					writer.WriteAttributeString("resolution", serializedResolution);
				}
			}
			if (!serializationContext.Result.Failed)
			{
				string synopsis = game.Synopsis;
				if (!serializationContext.Result.Failed && !string.IsNullOrEmpty(synopsis))
				{
					writer.WriteAttributeString("synopsis", synopsis);
				}
			}
			if (!serializationContext.Result.Failed)
			{
				Rating suggestedRating = game.SuggestedRating;
				string serializedRating = SerializationUtilities.GetString<Rating>(serializationContext, suggestedRating);
				// "Unrated" is omitted by default; every other rating text is written.
				if (!serializationContext.Result.Failed && (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(serializedRating, "Unrated") != 0))
				{
					writer.WriteAttributeString("suggestedRating", serializedRating);
				}
			}
			if (!serializationContext.Result.Failed)
			{
				string audioContentSubDirectory = game.AudioContentSubDirectory;
				// A null directory is never written, even with
				// WriteOptionalPropertiesWithDefaultValue; "Audio" is omitted unless that option
				// is set.
				if (!serializationContext.Result.Failed && audioContentSubDirectory != null && (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(audioContentSubDirectory, "Audio") != 0))
				{
					writer.WriteAttributeString("audioContentSubDirectory", audioContentSubDirectory);
				}
			}
			if (!serializationContext.Result.Failed)
			{
				string textureContentSubDirectory = game.TextureContentSubDirectory;
				// Same rule as the audio directory, with "Textures" as the default text.
				if (!serializationContext.Result.Failed && textureContentSubDirectory != null && (serializationContext.WriteOptionalPropertiesWithDefaultValue || string.CompareOrdinal(textureContentSubDirectory, "Textures") != 0))
				{
					writer.WriteAttributeString("textureContentSubDirectory", textureContentSubDirectory);
				}
			}
		}

		/// <summary>
		/// Overridable hook for child elements; this version delegates to WriteChildElements unless
		/// a failure is already recorded.
		/// </summary>
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			Game game = element as Game;
			Debug.Assert(game != null, "Expecting an instance of Game!");
			if (!serializationContext.Result.Failed)
			{
				GameSerializer.WriteChildElements(serializationContext, game, writer);
			}
		}

		/// <summary>
		/// Writes nothing when there are no links, which reading treats the same as an empty
		/// wrapper. A plain GameHasScreens link is written in short form as the screen element; a
		/// link of a derived type is written by its own serializer, matching what
		/// ReadGameHasScreensInstances expects.
		/// </summary>
		private static void WriteChildElements(SerializationContext serializationContext, Game element, XmlWriter writer)
		{
			ReadOnlyCollection<GameHasScreens> linksToScreens = GameHasScreens.GetLinksToScreens(element);
			if (!serializationContext.Result.Failed && linksToScreens.Count > 0)
			{
				writer.WriteStartElement("screens");
				Type typeOfGameHasScreens = typeof(GameHasScreens);
				using (IEnumerator<GameHasScreens> enumerator = linksToScreens.GetEnumerator())
				{
					while (enumerator.MoveNext())
					{
						GameHasScreens current = enumerator.Current;
						// A failure stops the loop, but the closing tag below still balances the
						// screens element.
						if (serializationContext.Result.Failed)
						{
							break;
						}
						if (current.GetType() != typeOfGameHasScreens)
						{
							DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(current.GetDomainClass().Id);
							Debug.Assert(serializer != null, "Cannot find serializer for " + current.GetDomainClass().Name + "!");
							serializer.Write(serializationContext, current, writer);
						}
						else
						{
							ModelElement screen = current.Screen;
							DomainClassXmlSerializer screenSerializer = serializationContext.Directory.GetSerializer(screen.GetDomainClass().Id);
							Debug.Assert(screenSerializer != null, "Cannot find serializer for " + screen.GetDomainClass().Name + "!");
							screenSerializer.Write(serializationContext, screen, writer);
						}
					}
				}
				writer.WriteEndElement();
			}
		}

		/// <summary>
		/// Builds the name path from the chain of embedding elements. For a game named G: with no
		/// parent, or empty parent text, the result is "/G"; with parent text P it is "P/G" when
		/// the resolver counts P as fully qualified, otherwise "/P/G".
		/// </summary>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null)
			{
				throw new System.ArgumentNullException("directory");
			}
			Debug.Assert(element != null);
			if (element == null)
			{
				throw new System.ArgumentNullException("element");
			}
			Game game = element as Game;
			Debug.Assert(game != null, "Expecting an instance of Game!");
			string name = game.Name;
			string text = null;
			ModelElement modelElement = DomainClassInfo.FindEmbeddingElement(game);
			if (modelElement != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(modelElement.GetDomainClass().Id);
				Debug.Assert(serializer != null, "Cannot find serializer for " + modelElement.GetDomainClass().Name + "!");
				text = serializer.CalculateQualifiedName(directory, modelElement);
			}
			if (string.IsNullOrEmpty(text))
			{
				return string.Format(CultureInfo.CurrentCulture, "/{0}", new object[]
				{
					name
				});
			}
			if (SimpleMonikerResolver.IsFullyQualified(text))
			{
				return string.Format(CultureInfo.CurrentCulture, "{0}/{1}", new object[]
				{
					text,
					name
				});
			}
			return string.Format(CultureInfo.CurrentCulture, "/{0}/{1}", new object[]
			{
				text,
				name
			});
		}

		/// <summary>
		/// The qualifier comes entirely from the embedding parent's serializer; an unembedded game
		/// has an empty qualifier.
		/// </summary>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			Debug.Assert(directory != null);
			if (directory == null)
			{
				throw new System.ArgumentNullException("directory");
			}
			Debug.Assert(element != null);
			if (element == null)
			{
				throw new System.ArgumentNullException("element");
			}
			Game game = element as Game;
			Debug.Assert(game != null, "Expecting an instance of Game!");
			ModelElement modelElement = DomainClassInfo.FindEmbeddingElement(game);
			if (modelElement != null)
			{
				DomainClassXmlSerializer serializer = directory.GetSerializer(modelElement.GetDomainClass().Id);
				Debug.Assert(serializer != null, "Cannot find serializer for " + modelElement.GetDomainClass().Name + "!");
				return serializer.GetMonikerQualifier(directory, modelElement);
			}
			return string.Empty;
		}

		/// <summary>
		/// The reader must be on the root element, since both the version attribute and
		/// NamespaceURI are read from the current node. A failed version check stops reading
		/// entirely.
		/// </summary>
		public override void ReadRootElement(SerializationContext serializationContext, ModelElement element, XmlReader reader, ISchemaResolver schemaResolver)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
			{
				throw new System.ArgumentNullException("serializationContext");
			}
			Debug.Assert(reader != null);
			if (reader == null)
			{
				throw new System.ArgumentNullException("reader");
			}
			GameSerializer.CheckVersion(serializationContext, reader);
			if (!serializationContext.Result.Failed)
			{
				if (schemaResolver != null)
				{
					string namespaceURI = reader.NamespaceURI;
					if (!string.IsNullOrEmpty(namespaceURI))
					{
						// With several schemas for the namespace, AmbiguousSchema is reported and
						// the first one is used; with none, NoSchema is reported and reading
						// continues without validation.
						IList<string> list = schemaResolver.ResolveSchema(namespaceURI);
						if (list != null && list.Count > 0)
						{
							if (list.Count > 1)
							{
								GameDefinitionDSLSerializationBehaviorSerializationMessages.AmbiguousSchema(serializationContext, reader, namespaceURI, list[0]);
							}
							XmlSchemaSet xmlSchemaSet = new XmlSchemaSet(reader.NameTable);
							xmlSchemaSet.Add(namespaceURI, list[0]);
							XmlReaderSettings xmlReaderSettings = new XmlReaderSettings();
							xmlReaderSettings.ConformanceLevel = ConformanceLevel.Auto;
							xmlReaderSettings.ValidationType = ValidationType.Schema;
							xmlReaderSettings.Schemas = xmlSchemaSet;
							// The callback must exist before XmlReader.Create, because its handler
							// is registered in the settings. Its Reader is assigned only once the
							// validating reader exists.
							GameSerializer.GameDefinitionDSLSerializationBehaviorSchemaValidationCallback gameDefinitionDSLSerializationBehaviorSchemaValidationCallback = new GameSerializer.GameDefinitionDSLSerializationBehaviorSchemaValidationCallback(serializationContext);
							xmlReaderSettings.ValidationEventHandler += new ValidationEventHandler(gameDefinitionDSLSerializationBehaviorSchemaValidationCallback.Handler);
							using (XmlReader xmlReader = XmlReader.Create(reader, xmlReaderSettings))
							{
								// Set before Read starts, so every validation message reports the
								// position of the validating reader.
								gameDefinitionDSLSerializationBehaviorSchemaValidationCallback.Reader = xmlReader;
								this.Read(serializationContext, element, xmlReader);
							}
							// Returning here keeps the unvalidated Read below from running, so the
							// document is read only once.
							return;
						}
						else
						{
							GameDefinitionDSLSerializationBehaviorSerializationMessages.NoSchema(serializationContext, reader, namespaceURI);
						}
					}
				}
				this.Read(serializationContext, element, reader);
			}
		}

		private static void CheckVersion(SerializationContext serializationContext, XmlReader reader)
		{
			System.Version version = new System.Version("1.0.0.0");
			string attribute = reader.GetAttribute("dslVersion");
			if (attribute != null)
			{
				// System.Version's constructor throws ArgumentException for too few or negative
				// components, FormatException for non-numeric parts and OverflowException for
				// oversized ones; all three lead to the same message.
				try
				{
					System.Version fileVersion = new System.Version(attribute);
					if (fileVersion != version)
					{
						GameDefinitionDSLSerializationBehaviorSerializationMessages.VersionMismatch(serializationContext, reader, version, fileVersion);
					}
				}
				catch (ArgumentException)
				{
					GameDefinitionDSLSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "dslVersion", typeof(System.Version), attribute);
				}
				catch (FormatException)
				{
					GameDefinitionDSLSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "dslVersion", typeof(System.Version), attribute);
				}
				catch (OverflowException)
				{
					GameDefinitionDSLSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "dslVersion", typeof(System.Version), attribute);
				}
			}
		}

		public override void WriteRootElement(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
			{
				throw new System.ArgumentNullException("serializationContext");
			}
			Debug.Assert(element != null);
			if (element == null)
			{
				throw new System.ArgumentNullException("element");
			}
			Debug.Assert(writer != null);
			if (writer == null)
			{
				throw new System.ArgumentNullException("writer");
			}
			RootElementSettings rootElementSettings = new RootElementSettings();
			rootElementSettings.SchemaTargetNamespace = "http://schemas.microsoft.com/dsltools/GameDefinitionDSL";
			rootElementSettings.Version = new System.Version("1.0.0.0");
			this.Write(serializationContext, element, writer, rootElementSettings);
		}

		/// <summary>
		/// Forwards schema validation events into the serialization context as messages, tagged
		/// with the validating reader's position.
		/// </summary>
		private sealed class GameDefinitionDSLSerializationBehaviorSchemaValidationCallback
		{
			private SerializationContext serializationContext;

			private XmlReader reader;

			internal GameDefinitionDSLSerializationBehaviorSchemaValidationCallback(SerializationContext serializationContext)
			{
				Debug.Assert(serializationContext != null);
				this.serializationContext = serializationContext;
			}

			/// <summary>
			/// Write-only; until it is set, the handler would report events with a null reader.
			/// </summary>
			internal XmlReader Reader
			{
				[DebuggerStepThrough]
				set
				{
					this.reader = value;
				}
			}

			/// <summary>
			/// Severity is not examined, so warnings and errors alike are reported through
			/// SchemaValidationError.
			/// </summary>
			internal void Handler(object sender, ValidationEventArgs e)
			{
				Debug.Assert(this.serializationContext != null);
				if (this.serializationContext != null)
				{
					GameDefinitionDSLSerializationBehaviorSerializationMessages.SchemaValidationError(this.serializationContext, this.reader, e.Message);
				}
			}
		}
	}
}
