namespace JALMERA.ObnoRex.GameDefinitionDSL
{
	using System;
	using System.Xml;
	using System.Diagnostics;
	using System.Globalization;
	using System.Collections.Generic;
	using System.Collections.ObjectModel;
	
	using Microsoft.VisualStudio.Modeling;

	/// <summary>
	/// Serializer for Screen.
	/// </summary>
	public class ScreenSerializer : DomainClassXmlSerializer
	{
		#region Data Members
		private Dictionary<string, DomainClassInfo> derivedClasses;
		private Dictionary<string, DomainClassInfo> derivedClassMonikers; 
		#endregion // Data Members

		#region Constructor
		/// <summary>
		/// ScreenSerializer Constructor
		/// </summary>
		public ScreenSerializer()
		{
		}
		#endregion // Constructor

		#region Overriden properties
		/// <summary>
		/// Name of XML element for this type.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return "screen"; }
		}
		/// <summary>
		/// Name of XML element for this type's moniker.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get { return "screenMoniker"; }
		}
		/// <summary>
		/// Name of XML attribute for this type's moniker's attribute.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get { return "name"; }
		}
		#endregion // Overriden properties

		#region protected sealed Methods

		/// <summary>
		/// Deserialize.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Instance of Screen being deserialized.</param>
		/// <param name="reader">XmlReader.</param>
		public override void Read(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			#region Contract Enforcement
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");
		
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");
			
			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");
			#endregion // Contract Enforcement
		
			#region Read Attributes as Element's Properties
			// Attributes must be read before moving to the children, because the reader loses
			// access to this element's attributes once it steps inside.
			this.ReadPropertiesFromAttributes(serializationContext, element, reader);
			#endregion // Read Attributes as Element's Properties

			#region Read Sub-Elements
			// An empty element such as <screen name="x"/> has no children to step into. The final
			// Skip alone moves past it.
			if (!serializationContext.Result.Failed && !reader.IsEmptyElement)
			{
				SerializationUtilities.SkipToFirstChild(reader);

				// The loop stops on the first failure, at the end of input, or at the closing tag
				// of this element.
				while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
				{
					// ReadElements returns when it reaches a tag it does not handle. The check
					// below then reports that tag and skips it, so an unknown child costs one
					// message instead of stopping the load.
					ReadElements(serializationContext, element, reader);
					// now, if we haven't read anything, report error.
					if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
					{
						GameDefinitionDSLSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
						// Skipping the unknown element keeps the loop moving; without it the same
						// element would be reported forever.
						SerializationUtilities.Skip(reader); // try to recover from error.
					}
				}
			}
			#endregion // Read Sub-Elements

			// position the reader at the next element.
			SerializationUtilities.Skip(reader);
		}
		#endregion // protected sealed Methods

		#region protected virtual Properties
		/// <summary>
		/// Reads properties from serialized attributes
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Instance of Screen being deserialized.</param>
		/// <param name="reader">XmlReader.</param>
		protected virtual void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// A failed cast is only asserted, so in release builds a non-Screen element fails with
			// a NullReferenceException at the first property assignment.
			Screen screen = element as Screen;
			Debug.Assert(screen != null, "Expecting an instance of Screen");
		
			#region attribute name (property name, name in xml)
			if (!serializationContext.Result.Failed)
			{
				// An absent attribute leaves the property at the value the new Screen already
				// holds. This is what lets Write omit default-valued attributes.
				string attribute = reader.GetAttribute("name");
				if (attribute != null)
				{
					string value;
					// A value that cannot be converted is reported as ignored, and the property
					// keeps its current value. Reading continues unless the message marks the
					// result as failed.
					if (SerializationUtilities.TryGetValue(SerializationUtilities.UnescapeXmlString(attribute), out value))
					{
						screen.Name = value;
					}
					else
					{
						GameDefinitionDSLSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "name", typeof(String), attribute);
					}
				}
			}
			#endregion

			#region attribute musicAssetName (property name, name in xml)
			if (!serializationContext.Result.Failed)
			{
				string attribute = reader.GetAttribute("musicAssetName");
				if (attribute != null)
				{
					string value;
					if (SerializationUtilities.TryGetValue(SerializationUtilities.UnescapeXmlString(attribute), out value))
					{
						screen.MusicAssetName = value;
					}
					else
					{
						GameDefinitionDSLSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "musicAssetName", typeof(String), attribute);
					}
				}
			}
			#endregion

			#region attribute backgroundAssetName (property name, name in xml)
			if (!serializationContext.Result.Failed)
			{
				string attribute = reader.GetAttribute("backgroundAssetName");
				if (attribute != null)
				{
					string value;
					if (SerializationUtilities.TryGetValue(SerializationUtilities.UnescapeXmlString(attribute), out value))
					{
						screen.BackgroundAssetName = value;
					}
					else
					{
						GameDefinitionDSLSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "backgroundAssetName", typeof(String), attribute);
					}
				}
			}
			#endregion

			#region attribute playMusicInLoop (property name, name in xml)
			if (!serializationContext.Result.Failed)
			{
				string attribute = reader.GetAttribute("playMusicInLoop");
				if (attribute != null)
				{
					bool value;
					// Only a text that converts to a bool is applied. Anything else is logged and
					// skipped, leaving the existing flag.
					if (SerializationUtilities.TryGetValue(SerializationUtilities.UnescapeXmlString(attribute), out value))
					{
						screen.PlayMusicInLoop = value;
					}
					else
					{
						GameDefinitionDSLSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "playMusicInLoop", typeof(Boolean), attribute);
					}
				}
			}
			#endregion

			#region attribute musicBehavior (property name, name in xml)
			if (!serializationContext.Result.Failed)
			{
				string attribute = reader.GetAttribute("musicBehavior");
				if (attribute != null)
				{
					MusicBehavior value;
					// The enum text must match a MusicBehavior member for the conversion to
					// succeed. Otherwise the value is ignored, as above.
					if (SerializationUtilities.TryGetValue(SerializationUtilities.UnescapeXmlString(attribute), out value))
					{
						screen.MusicBehavior = value;
					}
					else
					{
						GameDefinitionDSLSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "musicBehavior", typeof(MusicBehavior), attribute);
					}
				}
			}
			#endregion

			#region attribute flowRole (property name, name in xml)
			if (!serializationContext.Result.Failed)
			{
				string attribute = reader.GetAttribute("flowRole");
				if (attribute != null)
				{
					FlowRole value;
					if (SerializationUtilities.TryGetValue(SerializationUtilities.UnescapeXmlString(attribute), out value))
					{
						screen.FlowRole = value;
					}
					else
					{
						GameDefinitionDSLSerializationBehaviorSerializationMessages.IgnoredPropertyValue(serializationContext, reader, "flowRole", typeof(FlowRole), attribute);
					}
				}
			}
			#endregion

		}
		#endregion // protected virtual Properties

		#region protected virtual Methods
		/// <summary>
		/// Reads elements for <paramref name="element"/> in <paramref name="reader"/>.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Instance of Screen being deserialized.</param>
		/// <param name="reader">XmlReader.</param>
		protected virtual void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			// Ensure the element we were passed is the right type.
			Screen screen = element as Screen;
			Debug.Assert(screen != null, "Expecting an instance of Screen!");
		
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
				ReadChildElements(serializationContext, screen, reader);
		}

		/// <summary>
		/// Reads child element from <paramref name="reader"/> for Screen <paramref name="element"/>.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Screen given.</param>
		/// <param name="reader">Xml reader given.</param>
		private static void ReadChildElements(SerializationContext serializationContext, Screen element, XmlReader reader )
		{
			// targetScreens
			// There can be multiple stuff 
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// find out what is the current element.
				switch (reader.LocalName)
				{
					// Each recognised child consumes its whole subtree and then continues. Any
					// other tag falls to the break, handing control back to Read for error
					// reporting.
					case "targetScreens":
						// This is an IList property and its being serialized as a container so read its children as list items.
						if (!reader.IsEmptyElement)
						{
							// The container holds Transition items, not Screen data, so the reader
							// must be on its first child before the items are read. The Skip
							// afterwards leaves the container's end tag.
							SerializationUtilities.SkipToFirstChild( reader );
							ReadTransitionInstances( serializationContext, element, reader );
							SerializationUtilities.Skip( reader ); // manually move to the next element
						}
						else
						{
							SerializationUtilities.Skip( reader ); // manually move to the next element
						}
						continue ;

					// A base container holds at most one link; see ReadInheritanceInstance for how
					// duplicates are ignored.
					case "base":
						// This is an element role and its being serialized as a container, so read its contained
						// instance.
						if (!reader.IsEmptyElement)
						{
							SerializationUtilities.SkipToFirstChild( reader );
							ReadInheritanceInstance( serializationContext, element, reader );
							SerializationUtilities.Skip( reader ); // manually move to the next element
						}
						else
						{
							SerializationUtilities.Skip( reader ); // manually move to the next element
						}
						continue ;

				}	// switch (reader.LocalName)				
				break ;
			}
		}
		
		/// <summary>
		/// Reads the targetScreens elements and instantiates Transition elements from the <paramref name="reader"/> and
		/// sets <paramref name="element"/>'s targetScreens property accordingly.</paramref>
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Instance of Screen.</param>
		/// <param name="reader">Xml reader.</param>
		private static void ReadTransitionInstances(SerializationContext serializationContext, Screen element, XmlReader reader)
		{
			// Each iteration consumes exactly one child: either a full Transition element, read by
			// its serializer, or a moniker or unknown element that is skipped explicitly.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(Transition.DomainClassId);
				Debug.Assert(serializer != null, "Cannot find serializer for Transition!");
				// This yields null when the tag is not a Transition tag (or a derived one). The
				// element is then tried as a moniker.
				Transition transition = serializer.TryCreateInstance(serializationContext, reader, element.Partition) as Transition;
				if (transition != null)
				{
					
					// Set the linkage to element
					DomainRoleInfo.SetRolePlayer(transition, Transition.SourceScreenDomainRoleId, element);

					// read in the instance.
					serializer = serializationContext.Directory.GetSerializer(transition.GetDomainClass().Id);
					Debug.Assert(serializer != null, "Cannot find serializer for " + transition.GetDomainClass().Name + "!");
					serializer.Read(serializationContext, transition, reader);
				}
				else
				{
					// OK then this is a moniker to already existing Transition
					serializer = serializationContext.Directory.GetSerializer(Screen.DomainClassId);
					Debug.Assert(serializer != null, "Cannot find serializer for Screen!");
					// The Screen serializer resolves the moniker in the context of the Transition
					// relationship, which supplies any qualifier for the name.
					Moniker moniker = serializer.TryCreateMonikerInstance(serializationContext, reader, element, Transition.DomainClassId, element.Partition);
					if (moniker != null)
					{
						// A short-form reference is still accepted, but a warning is issued
						// because transitions are expected in full form. The link is created
						// anyway so the model stays complete.
						GameDefinitionDSLSerializationBehaviorSerializationMessages.ExpectingFullFormRelationship(serializationContext, reader, typeof(Transition));
						// we're linking to a existing instance - simply link
						new Transition( element.Partition, 
							new RoleAssignment(Transition.SourceScreenDomainRoleId, element),
							new RoleAssignment(Transition.TargetScreenDomainRoleId, moniker));
						SerializationUtilities.Skip( reader ); // manually move to the next element
					}
					else
					{
						// An element that is neither a Transition nor a screen moniker is dropped
						// without a message.
						SerializationUtilities.Skip( reader ); // manually move to the next element
						// ignore the error
					}
				}
			}
		}
		
		/// <summary>
		/// Reads base elements and instantiates a Inheritance instance from the <paramref name="reader"/> and sets <paramref name="element"/>'s 
		/// base property accordingly.</paramref>
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Instance of Screen.</param>
		/// <param name="reader">Xml reader.</param>
		private static void ReadInheritanceInstance(SerializationContext serializationContext, Screen element, XmlReader reader)
		{
			// we only want to allow to set the link if the link doesnt already exist
			if (DomainRoleInfo.GetElementLinks<Inheritance>(element, Inheritance.SourceScreenDomainRoleId).Count > 0)
			{
				// Link has already been set, move the reader forward to the next element
				SerializationUtilities.Skip( reader ); // manually move to the next element
				// The reader has already skipped past the child, so returning here keeps
				// positioning consistent with the caller's final Skip.
				return ;
			}

			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// First, see if it's a binary relationship.
				DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(Screen.DomainClassId);
				Debug.Assert(serializer != null, "Cannot find serializer for Screen!");
				// The short moniker form is tried first, because it is the form written for a
				// plain Inheritance link.
				Moniker moniker = serializer.TryCreateMonikerInstance(serializationContext, reader, element, Inheritance.DomainClassId, element.Partition);
				if (moniker != null)
				{
					// we're linking to a existing instance - simply link
					new Inheritance(element.Partition,
						new RoleAssignment(Inheritance.SourceScreenDomainRoleId, element),
						new RoleAssignment(Inheritance.TargetScreenDomainRoleId, moniker));
					SerializationUtilities.Skip( reader ); // manually move to the next element
					// Only the first valid child of base is used; any further children are left to
					// the caller's Skip.
					return ;
				}

				Type relType = typeof(Inheritance);
				// Ok, its not a binary relationship - create an instance.
				DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(Inheritance.DomainClassId) as DomainRelationshipXmlSerializer;
				Debug.Assert(relSerializer != null, "Cannot find serializer for Inheritance!");
				// Only reached when the child is not a screen moniker. A full relationship element
				// is then attempted.
				Inheritance relInstance = relSerializer.TryCreateInstance(serializationContext, reader, element.Partition) as Inheritance;
				if (relInstance != null)
				{
					// This is the full-tag version, issue an informative warning
					if (relInstance.GetType() == relType)
					{
						GameDefinitionDSLSerializationBehaviorSerializationMessages.ExpectingShortFormRelationship(serializationContext, reader, typeof(Inheritance));
					}
					// Set the linkage to element
					DomainRoleInfo.SetRolePlayer(relInstance, Inheritance.SourceScreenDomainRoleId, element);

					// read in the instance.
					serializer = serializationContext.Directory.GetSerializer(relInstance.GetDomainClass().Id);
					Debug.Assert(serializer != null, "Cannot find serializer for " + relInstance.GetDomainClass().Name + "!");
					serializer.Read(serializationContext, relInstance, reader);
					// One full link completes the base; returning avoids creating a second
					// Inheritance.
					return ;
				}
				// ignore the element
				SerializationUtilities.Skip( reader ); // manually move to the next element
			}
		}	
		#endregion // protected virtual Methods

		#region Polymorphic Serializers Methods

		/// <summary>
		/// Tries to create an instance of this class recursively looking up in sub class for Screen.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader.</param>
		/// <param name="partition">Partition where element would be stored.</param>
		/// <returns>An instance of the serialized element, null if not able to create an instance.</returns>
		public override ModelElement TryCreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			#region Contract Enforcement
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");

			Debug.Assert(reader != null);
			if (reader == null)
				throw new ArgumentNullException("reader");
		
			Debug.Assert(partition != null);
			if (partition == null)
				throw new ArgumentNullException("partition");
			#endregion
		
			// local variable to store the element created (if any) and to return.
			ModelElement element = null; // element being created if any

			// Make sure we're on an element
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// Find out if we should serialized ourselves.
				string xmlTagName = reader.LocalName;
				// The comparison is culture-sensitive and case-sensitive, so "Screen" does not
				// match "screen".
				if (string.Compare(xmlTagName, this.XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					// If so, create an instance of this (Screen).
					element = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Is it one of our descendants? 
					// - construct the lookup table if necessary
					if (this.derivedClasses == null)
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(this.derivedClasses != null);

					// - Do we have such class?
					DomainClassInfo domainClass = null ;
					// A tag unknown both here and in the table returns null. Callers treat that
					// null as "not a screen element" rather than as an error.
					if (this.derivedClasses.TryGetValue(xmlTagName, out domainClass) && domainClass != null)
					{
						// Get the serializer for it and delegate the call to it.
						ScreenSerializer serializer = serializationContext.Directory.GetSerializer(domainClass.Id) as ScreenSerializer;
						Debug.Assert(serializer != null, "Cannot find serializer for " + domainClass.Name + "!");
						// Only CreateInstance is delegated; the caller still invokes Read on the
						// returned element, choosing the serializer by its domain class.
						element = serializer.CreateInstance(serializationContext, reader, partition);						
					}
				}
			}
			return element;
		}

		/// <summary>
		/// Creates an instance of Screen whose type represented by this serializer from the xml element.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">Xml reader positioned at an element representing a Screen.</param>
		/// <param name="partition">Partition where the element would be stored.</param>
		/// <returns>An instance of the model element just created.</returns>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			// The reader is not consulted here; attributes are applied later by Read.
			return new Screen(partition);
		}

		/// <summary>
		/// Constructs a lookup table for derived DomainClass by their serializers XmlTagName
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">Domain Data directory.</param>
		private void ConstructDerivedClassesLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			#region Contract Enforcement
			Debug.Assert(this.derivedClasses == null);
			#endregion
		
			// Create the lookup table.
			this.derivedClasses = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			// Find out the derived classes by looking into the corresponding DomainClassInfo.
			DomainClassInfo classInfo = domainDataDirectory.GetDomainClass(Screen.DomainClassId);
			Debug.Assert(classInfo != null, "Cannot find DomainClassInfo for ModelRoot!");

			// The magic bullet to loop thru your derived classes.
			ReadOnlyCollection<DomainClassInfo> descendants = classInfo.AllDescendants;
			if (descendants != null)
			{
				// Foreach derived class, its not abstract (i.e. can be serialized) and its not Screen itself, create the lookup entry.
				foreach ( DomainClassInfo derivedClass in descendants )
				{
					// Skip if it's abstract.
					Type derivedType = derivedClass.ImplementationClass;
					// Abstract classes cannot be instantiated, so they get no tag entry here. The
					// moniker table below has no such filter, because references may name any
					// class.
					if (!derivedType.IsAbstract)
					{
						DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
						if (derivedSerializer != null)
						{
							string derivedTagName = derivedSerializer.XmlTagName;
							if (!String.IsNullOrEmpty(derivedTagName))
							{
								// Two descendants sharing a tag name trip this assert in debug
								// builds. In release builds, Add throws an ArgumentException for
								// the duplicate.
								Debug.Assert(!this.derivedClasses.ContainsKey(derivedTagName));
								this.derivedClasses.Add(derivedTagName, derivedClass);
							}
						}
					}
				}
			}
		}
		#endregion // Polymorphic Serializers Methods

		#region Monikerized items Methods

		/// <summary>
		/// Tries to create a Moniker to an already serialized element by its moniker name recursively looking up in sub class.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader">XmlReader.</param>
		/// <param name="sourceRolePlayer">Source rolePlayer, provides the qualifier to resolve the moniker.</param>
		/// <param name="relDomainClassId">Relationship Id that is being serialized in a specialized role, used
		/// to get a serializer to resolve the moniker.</param>
		/// <param name="partition">Partition where element would be stored.</param>
		/// <returns>A moniker to an already existing element, null if not able to create an instance.</returns>
		public override Moniker TryCreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			#region Contract Enforcement

			Debug.Assert(serializationContext != null);
			if(serializationContext == null)
				throw new ArgumentNullException("serializationContext");

			Debug.Assert(reader != null);
			if(reader == null)
				throw new ArgumentNullException("reader");
		
			Debug.Assert(sourceRolePlayer != null);
			if(sourceRolePlayer == null)
				throw new ArgumentNullException("sourceRolePlayer");
		
			Debug.Assert(partition != null);
			if(partition == null)
				throw new ArgumentNullException("partition");
			#endregion
		
			// local variable to store the moniker created (if any) and to return.
			Moniker moniker = null; // moniker being created if any

			// Make sure we're on an element
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				// Find out if we should connect ourselves (here Screen itself).
				string monikerTagName = reader.LocalName;
				// This is the same culture-sensitive, case-sensitive match as for element tags,
				// but against "screenMoniker".
				if (string.Compare(monikerTagName, this.MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					// If so, create an instance moniker of this (Screen).
					moniker = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Is it one of our descendants? 
					// - construct the lookup table if necessary
					if (this.derivedClassMonikers == null)
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(this.derivedClassMonikers != null);
					
					// - Do we have such class?
					DomainClassInfo monikerDomainClass = null;
					// An unknown moniker tag returns null; the caller decides whether that is an
					// error or a skip.
					if (this.derivedClassMonikers.TryGetValue(monikerTagName, out monikerDomainClass) && monikerDomainClass != null)
					{
						// Get the serializer for it and delegate the call to it.
						ScreenSerializer monikerSerializer = serializationContext.Directory.GetSerializer(monikerDomainClass.Id) as ScreenSerializer;
						Debug.Assert(monikerSerializer != null, "Cannot find serializer for " + monikerDomainClass.Name + "!");
						moniker = monikerSerializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);						
					}
				}
			}
			return moniker;
		}

		/// <summary>
		/// Creates an instance moniker of Screen whose type represented by this serializer from the xml element.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="reader">Xml reader positioned at a moniker element representing a Screen.</param>
		/// <param name="sourceRolePlayer">Source rolePlayer, provides the qualifier to resolve the moniker.</param>
		/// <param name="relDomainClassId">Relationship Id that is being serialized in a specialized role, used
		/// to get a serializer to resolve the moniker.</param>
		/// <param name="partition">Partition where the element would be stored.</param>
		/// <returns>An instance of the moniker just created.</returns>
		protected override Moniker CreateMonikerInstance(SerializationContext serializationContext, XmlReader reader, ModelElement sourceRolePlayer, Guid relDomainClassId, Partition partition)
		{
			// Get the name of the Moniker.
			string monikerName = SerializationUtilities.UnescapeXmlString(reader.GetAttribute(this.MonikerAttributeName));
			// A missing or empty name attribute is reported, and null is returned, so callers fall
			// through to their skip handling.
			if (String.IsNullOrEmpty(monikerName))
			{
				GameDefinitionDSLSerializationBehaviorSerializationMessages.MissingMoniker(serializationContext, reader, this.MonikerAttributeName);
				return null;
			}

			// Ask the serializer for the relationship to see if the model stores any qualifier info for its roleplayer.
			DomainRelationshipXmlSerializer relSerializer = serializationContext.Directory.GetSerializer(relDomainClassId) as DomainRelationshipXmlSerializer;
			Debug.Assert(relSerializer != null, "Cannot find serializer for DomainRelationship with Id " + relDomainClassId + "!");

			// The relationship serializer turns the raw name into a moniker, adding a qualifier
			// from the source role player where the model uses one. It is resolved to a Screen
			// later.
			Moniker moniker = relSerializer.MonikerizeReference(serializationContext, sourceRolePlayer, Screen.DomainClassId, monikerName, partition.Store);
			// The location and line are stored so that an unresolved reference can be reported at
			// its place in the file.
			moniker.Location = serializationContext.Location;
			IXmlLineInfo lineInfo = reader as IXmlLineInfo  ;
			// Line and column are set only when the reader exposes IXmlLineInfo; otherwise they
			// keep their defaults.
			if (lineInfo != null)
			{
				moniker.Line = lineInfo.LineNumber;
				moniker.Column = lineInfo.LinePosition;
			}
			return moniker;
		}

		/// <summary>
		/// Constructs a lookup table for derived DomainClass's moniker by their serializers MonikerTagName
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">Domain Data directory.</param>
		private void ConstructDerivedClassMonikersLookupTable(SerializationContext serializationContext, DomainDataDirectory domainDataDirectory)
		{
			#region Contract Enforcement
			// This method must run only once per instance; TryCreateMonikerInstance guarantees
			// that by checking for null first.
			Debug.Assert(this.derivedClassMonikers == null);
			#endregion
		
			// Create the lookup table.
			this.derivedClassMonikers = new Dictionary<string, DomainClassInfo>(StringComparer.CurrentCulture);

			// Find out the derived classes by looking into the corresponding DomainClassInfo.
			DomainClassInfo classInfo = domainDataDirectory.GetDomainClass(Screen.DomainClassId);
			Debug.Assert(classInfo != null, "Cannot find DomainClassInfo for ModelRoot!");

			// The magic bullet to loop thru your derived classes.
			ReadOnlyCollection<DomainClassInfo> descendants = classInfo.AllDescendants;
			if (descendants != null)
			{
				// Foreach derived class that has a serializer with a moniker tag name, create the lookup entry.
				foreach ( DomainClassInfo derivedClass in descendants )
				{
					DomainClassXmlSerializer derivedSerializer = serializationContext.Directory.GetSerializer(derivedClass.Id);
					if (derivedSerializer != null)
					{
						string derivedTagName = derivedSerializer.MonikerTagName;
						if (!String.IsNullOrEmpty(derivedTagName))
						{
							// The duplicate rule is the same as for element tags: an assert in
							// debug, and an exception from Add in release.
							Debug.Assert(!this.derivedClassMonikers.ContainsKey(derivedTagName));
							this.derivedClassMonikers.Add(derivedTagName, derivedClass);
						}
					}
				}
			}
		}
		#endregion // Monikerized items Methods

		#region Serialization Methods
		/// <summary>
		/// Serialize a moniker to an instance of Screen.
		/// </summary>
		/// <param name="serializationContext">Serialization context</param>
		/// <param name="element">Instance of Screen given.</param>
		/// <param name="writer">XmlWriter.</param>
		/// <param name="sourceRolePlayer">Source rolePlayer, provides the qualifier to resolve the moniker.</param>
		/// <param name="relSerializer">Relationship serializer, needed to get the name of the moniker.</param>
		public override void WriteMoniker(SerializationContext serializationContext, ModelElement element, XmlWriter writer, ModelElement sourceRolePlayer, DomainRelationshipXmlSerializer relSerializer)
		{
			#region Contract Enforcement
			Debug.Assert(serializationContext != null);
			if(serializationContext == null)
				throw new ArgumentNullException("serializationContext");

			Debug.Assert(element != null);
			if(element == null)
				throw new ArgumentNullException("element");

			Debug.Assert(writer != null);
			if(writer == null)
				throw new ArgumentNullException("writer");
		
			Debug.Assert(sourceRolePlayer != null);
			if(sourceRolePlayer == null)
				throw new ArgumentNullException("sourceRolePlayer");
		
			Debug.Assert(relSerializer != null);
			if(relSerializer == null)
				throw new ArgumentNullException("relSerializer");
			#endregion
	  
			// The relationship serializer supplies the reference text, so the written name matches
			// what MonikerizeReference expects to resolve on load.
			string monikerName = relSerializer.SerializeReference(serializationContext, sourceRolePlayer, element);
			Debug.Assert(!String.IsNullOrEmpty(monikerName));
			// The output has the form <screenMoniker name="..."/>, with the tag and attribute
			// names taken from the overridable properties so subclasses write their own.
			writer.WriteStartElement(this.MonikerTagName);
			writer.WriteAttributeString(this.MonikerAttributeName, monikerName);
			writer.WriteEndElement();
		}

		/// <summary>
		/// Serialize a fully qualified instance of Screen.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Instance of Screen.</param>
		/// <param name="writer">XmlWriter.</param>
		/// <param name="rootElementSettings">Root Element Settings.</param>
		public override void Write(SerializationContext serializationContext, ModelElement element, XmlWriter writer, RootElementSettings rootElementSettings)
		{
			#region Contract Enforcement
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new ArgumentNullException("serializationContext");

			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");

			Debug.Assert(writer != null);
			if (writer == null)
				throw new ArgumentNullException("writer");
			#endregion
		
			#region Start Element Tag (Scope)
			// A namespace is applied only when root settings supply one; nested screens are
			// written without one.
			if (rootElementSettings != null && !String.IsNullOrEmpty(rootElementSettings.SchemaTargetNamespace))
				writer.WriteStartElement(this.XmlTagName, rootElementSettings.SchemaTargetNamespace);
			else
				writer.WriteStartElement(this.XmlTagName);
		
			if (rootElementSettings != null && rootElementSettings.Version != null)
				// write MinVersion
				writer.WriteAttributeString("dslVersion", rootElementSettings.Version.ToString(4));

			#endregion // Start Element Tag

			#region Write Element's Properties as Element's Attributes
			WritePropertiesAsAttributes(serializationContext, element, writer);
			#endregion // Write Element's Properties as Element's Attributes
		
			#region Write Sub-Elements
			// Attribute writing may have failed the context. Children are then left out, but the
			// end tag is still written so the XML stays well formed.
			if (!serializationContext.Result.Failed)
			{
				WriteElements(serializationContext, element, writer);
			}
			#endregion

			#region End Element Tag
			writer.WriteEndElement();
			#endregion
		}

		/// <summary>
		/// Write element's properties to the serialized element as its attribute.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Instance of Screen given.</param>
		/// <param name="writer">XmlWriter.</param>
		protected virtual void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			Screen screen = element as Screen;
			Debug.Assert(screen != null, "Expecting an instance of Screen");
		
			#region attribute name (property name, name in xml, datatype String)
			if (!serializationContext.Result.Failed)
			{
				// The name is always written, unlike the asset names, because it is the key used
				// by monikers to find this screen.
				string value = screen.Name;
				if ( !serializationContext.Result.Failed )
				{
					writer.WriteAttributeString("name", value);
				}
			}
			#endregion

			#region attribute musicAssetName (property name, name in xml, datatype String)
			if (!serializationContext.Result.Failed)
			{
				string value = screen.MusicAssetName;
				if ( !serializationContext.Result.Failed )
				{
				// Null and empty asset names are both omitted, so an empty string reads back as
				// whatever value a new Screen holds.
				if (!string.IsNullOrEmpty(value))
					writer.WriteAttributeString("musicAssetName", value);
				}
			}
			#endregion

			#region attribute backgroundAssetName (property name, name in xml, datatype String)
			if (!serializationContext.Result.Failed)
			{
				string value = screen.BackgroundAssetName;
				if ( !serializationContext.Result.Failed )
				{
				if (!string.IsNullOrEmpty(value))
					writer.WriteAttributeString("backgroundAssetName", value);
				}
			}
			#endregion

			#region attribute playMusicInLoop (property name, name in xml, datatype Boolean)
			if (!serializationContext.Result.Failed)
			{
				bool value = screen.PlayMusicInLoop;
				string valueString = SerializationUtilities.GetString(serializationContext, value);
				if ( !serializationContext.Result.Failed )
				{
				// The value "true" is left out unless the context asks for defaults. Loading
				// relies on an absent playMusicInLoop meaning true, so this literal must match the
				// property's default.
				if (serializationContext.WriteOptionalPropertiesWithDefaultValue || 
						(String.Compare(valueString, "true", StringComparison.Ordinal) !=  0))
						{
						writer.WriteAttributeString("playMusicInLoop" , valueString);
					}
				}
			}
			#endregion

			#region attribute musicBehavior (property name, name in xml, datatype MusicBehavior)
			if (!serializationContext.Result.Failed)
			{
				MusicBehavior value = screen.MusicBehavior;
				string valueString = SerializationUtilities.GetString(serializationContext, value);
				if ( !serializationContext.Result.Failed )
				{
				// KeepPlayingCurrent is omitted as the default, and that literal must match
				// MusicBehavior's default value for round-tripping to hold.
				if (serializationContext.WriteOptionalPropertiesWithDefaultValue || 
						(String.Compare(valueString, "KeepPlayingCurrent", StringComparison.Ordinal) !=  0))
						{
						writer.WriteAttributeString("musicBehavior" , valueString);
					}
				}
			}
			#endregion

			#region attribute flowRole (property name, name in xml, datatype FlowRole)
			if (!serializationContext.Result.Failed)
			{
				FlowRole value = screen.FlowRole;
				string valueString = SerializationUtilities.GetString(serializationContext, value);
				if ( !serializationContext.Result.Failed )
				{
				// Regular is omitted as the default flow role, and it must equal the FlowRole
				// default for the same reason.
				if (serializationContext.WriteOptionalPropertiesWithDefaultValue || 
						(String.Compare(valueString, "Regular", StringComparison.Ordinal) !=  0))
						{
						writer.WriteAttributeString("flowRole" , valueString);
					}
				}
			}
			#endregion

		}
		/// <summary>
		/// Writes elements to the serialized element.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Instance of Screen given.</param>
		/// <param name="writer">XmlWriter.</param>
		protected virtual void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			// Ensure the element we were passed is the right type.
			Screen screen = element as Screen;
			Debug.Assert(screen != null, "Expecting an instance of Screen!");
			
			if (!serializationContext.Result.Failed)
					WriteChildElements(serializationContext, screen, writer);
		}

		/// <summary>
		/// Writes child element from <paramref name="element"/> for Screen <paramref name="element"/>.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Screen given.</param>
		/// <param name="writer">XmlWriter</param>
		private static void WriteChildElements(SerializationContext serializationContext, Screen element, XmlWriter writer)
		{
			// "targetScreens" element
			// Serialized as an <targetScreens> container
			
		
			ReadOnlyCollection<Transition> targetScreensLinkList = Transition.GetLinksToTargetScreens(element);
			
			// The targetScreens container is written only when at least one transition exists; the
			// reader handles its absence as no transitions.
			if (!serializationContext.Result.Failed && targetScreensLinkList.Count > 0)
			{

				writer.WriteStartElement("targetScreens");

				// Write out each property
				foreach (Transition targetScreensItem in targetScreensLinkList)
				{
					// The loop stops at the first failure, but the container end tag below is
					// still written.
					if ( serializationContext.Result.Failed ) break ;
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(targetScreensItem.GetDomainClass().Id);
					Debug.Assert(serializer != null, "Cannot find serializer for " + targetScreensItem.GetDomainClass().Name + "!");
					// Each transition is written in full by the serializer for its concrete class,
					// matching the full form that ReadTransitionInstances expects.
					serializer.Write(serializationContext, targetScreensItem, writer);
				}
				writer.WriteEndElement();
			}

			// "base" element
			// Serialized as a monikerized element if its in a modelRoot, a full-element otherwise.
		
			Inheritance baseLink = Inheritance.GetLinkToBase(element);
			
			// At most one base link is written, which matches the reader's single-link rule.
			if (!serializationContext.Result.Failed && baseLink != null)
			{
				DomainRelationshipXmlSerializer relXmlSerializer = serializationContext.Directory.GetSerializer(Inheritance.DomainClassId) as DomainRelationshipXmlSerializer ;
				Debug.Assert(relXmlSerializer != null, "Cannot find serializer for Inheritance!");

				writer.WriteStartElement("base");

				Type exactType = typeof(Inheritance);
				// Subclasses of Inheritance may carry extra data, so they are written in full. A
				// plain Inheritance holds only its target and is written as a short moniker.
				if (baseLink.GetType() != exactType)
				{
					// Its got derived type - serialize it.
					DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(baseLink.GetDomainClass().Id);
					Debug.Assert(serializer != null, "Cannot find serializer for " + baseLink.GetDomainClass().Name + "!");
					serializer.Write(serializationContext, baseLink, writer);
				}
				else
				{
					// Write a moniker to it.
					ModelElement monikerTarget = baseLink.TargetScreen;
					DomainClassXmlSerializer monikerSerializer = serializationContext.Directory.GetSerializer(monikerTarget.GetDomainClass().Id);
					Debug.Assert(monikerSerializer != null, "Cannot find serializer for " + monikerTarget.GetDomainClass().Name + "!");
					// The moniker is written by the target's own serializer, so a derived screen
					// uses its own moniker tag.
					monikerSerializer.WriteMoniker(serializationContext, monikerTarget, writer, element, relXmlSerializer);
				}
				writer.WriteEndElement();
			}
		}

		#endregion

		#region Qualified name generation and Qualifier Lookup
		/// <summary>
		/// Calculates a qualified (XPath) name from <paramref name="element"/> for its serialized Moniker.
		/// </summary>
		/// <param name="directory">Serializer directory.</param>
		/// <param name="element">Instance of Screen to calculate the qualified name for.</param>
		/// <returns>Qualified name for Screen.</returns>
		public override string CalculateQualifiedName(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region Contract Enforcement
			Debug.Assert(directory != null);
			if (directory == null)
				throw new ArgumentNullException("directory");
		
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");
			#endregion

			Screen screen = element as Screen;
			Debug.Assert(screen != null, "Expecting an instance of Screen!");

			// our own name...
			string thisName = screen.Name;

			// our qualifier
			string qualifier = null;
			
			// let the ordinary math determine it
			ModelElement container = screen.Game;
			
			if (container != null)
			{ 
				 DomainClassXmlSerializer qualifierSerializer = directory.GetSerializer(container.GetDomainClass().Id) ;
				 Debug.Assert(qualifierSerializer != null, "Cannot find serializer for " + container.GetDomainClass().Name + "!");
				 qualifier = qualifierSerializer.CalculateQualifiedName(directory, container);
			}
			

			// has container provide a qualifier?
			if (String.IsNullOrEmpty(qualifier))
				return string.Format(CultureInfo.CurrentCulture, Moniker.PathDelimiterString + "{0}", thisName);
			else if (SimpleMonikerResolver.IsFullyQualified(qualifier))
				return string.Format(CultureInfo.CurrentCulture, "{0}" + Moniker.PathDelimiterString + "{1}", qualifier, thisName);
			else
				return string.Format(CultureInfo.CurrentCulture, Moniker.PathDelimiterString + "{0}" + Moniker.PathDelimiterString + "{1}", qualifier, thisName);
			

		}

		/// <summary>
		/// Calculates a string that can be used to find an element by its name.
		/// </summary>
		/// <param name="directory">Serializer directory.</param>
		/// <param name="element">Instance of Screen to calculate the name for.</param>
		/// <returns>Qualifier string.</returns>
		public override string GetMonikerQualifier(DomainXmlSerializerDirectory directory, ModelElement element)
		{
			#region Contract Enforcement
			Debug.Assert(directory != null);
			if (directory == null)
				throw new ArgumentNullException("directory");
		
			Debug.Assert(element != null);
			if (element == null)
				throw new ArgumentNullException("element");
			#endregion

			Screen screen = element as Screen;
			Debug.Assert(screen != null, "Expecting an instance of Screen!");

			// let the container calculate the qualifier.
			ModelElement container = screen.Game;
			// The qualifier comes from the owning Game's serializer, so all screens in one game
			// share it. Without a Game the qualifier is empty.
			if (container != null)
			{ 
			 DomainClassXmlSerializer qualifierSerializer = directory.GetSerializer(container.GetDomainClass().Id) ;
			 Debug.Assert(qualifierSerializer != null, "Cannot find serializer for " + container.GetDomainClass().Name + "!");
			 return qualifierSerializer.GetMonikerQualifier(directory, container);
			}
			else
				return string.Empty;
		}
		#endregion // Qualified name generation and Qualifier Lookup
	
	}
}
