using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.Xml;
using Microsoft.VisualStudio.Modeling;

namespace JALMERA.ObnoRex.InputMappingDSL
{
	#region Relationship Serializers
	/// <summary>
	/// The XML serialization routine for <see cref="InputMappingCollectionHasInputMappings">InputMappingCollectionHasInputMappings relationship</see>.
	/// </summary>
	public class InputMappingCollectionHasInputMappingsSerializer : global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer
	{
		#region Constructor, Private storage
		/// <summary>
		/// InputMappingCollectionHasInputMappingsSerializer Constructor.
		/// </summary>
		public InputMappingCollectionHasInputMappingsSerializer() : base() {}
		/// <summary>
		/// Both tables are built on first use and then kept for the serializer's lifetime; they map
		/// tag names of concrete derived link classes to their class info.
		/// </summary>
		private Dictionary<System.String, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClasses;
		private Dictionary<System.String, Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedClassMonikers;
		#endregion

		#region XmlTagName / MonikerTagName / MonikerAttributeName
		/// <summary>
		/// Xml tag name of the <see cref="InputMappingCollectionHasInputMappings">InputMappingCollectionHasInputMappings relationship</see>.
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get
			{
				return "inputMappingCollectionHasInputMappings";
			}
		}

		/// <summary>
		/// Xml moniker tag name of the <see cref="InputMappingCollectionHasInputMappings">InputMappingCollectionHasInputMappings relationship</see>.
		/// </summary>
		public override string MonikerTagName
		{
			[DebuggerStepThrough]
			get
			{
				return String.Empty;
			}
		}

		/// <summary>
		/// Moniker attribute tag name of the <see cref="InputMappingCollectionHasInputMappings">InputMappingCollectionHasInputMappings relationship</see>.
		/// </summary>
		public override string MonikerAttributeName
		{
			[DebuggerStepThrough]
			get
			{
				return String.Empty;
			}
		}
		#endregion

		#region Public Read method
		/// <summary>
		/// Method that should read out an XML relationship element 
		/// and merge the contents with a provided <see cref="ElementLink">ElementLink</see> instance.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">Model element to be deserialized.</param>
		/// <param name="reader"><see cref="global::System.Xml.XmlReader">XmlReader</see> to load the element from.</param>
		public override void Read(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
			#region Check pre-conditions
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new global::System.ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null)
				throw new global::System.ArgumentNullException("element");
			Debug.Assert(reader != null);
			if (reader == null)
				throw new global::System.ArgumentNullException("reader");
			#endregion

			#region Read element
			ReadPropertiesFromAttributes(serializationContext, element, reader);
			if (!serializationContext.Result.Failed)
			{
				if (!reader.IsEmptyElement)
				{
					// Inner elements represent RolePlayers
					global::Microsoft.VisualStudio.Modeling.SerializationUtilities.SkipToFirstChild(reader);
					ReadTargetRolePlayer(serializationContext, element, reader);
					// After the first child has been taken as the target role player, any further
					// child element is read by ReadElements and, if it leaves the reader on an
					// element, reported as unexpected and skipped, so a stray child never ends the
					// loop early.
					while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
					{
						ReadElements(serializationContext, element, reader);
						if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
						{
							InputMappingDSLSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
							global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
						}
					}
				}
				else
				{
					// An empty relationship element carries no role player, so the link would be
					// left without its InputMapping end; this is reported rather than thrown.
					InputMappingDSLSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "InputMappingCollectionHasInputMappings");
				}
			}
			// Always runs, even after a failed read or an empty element, so the reader ends past
			// this relationship element and the parent can go on with its next sibling.
			global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
			#endregion
		}

		/// <summary>
		/// Method that should attempt to read an XMLElement into a model element from a relationship element within an XML file.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The element being deserialised.</param>
		/// <param name="reader"><see cref="global::System.Xml.XmlReader">XmlReader</see> to load the element from. If no element could be created, the reader will not be moved.</param>
		protected virtual void ReadTargetRolePlayer(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
			#region Check preconditions
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new global::System.ArgumentNullException("serializationContext");
			Debug.Assert(element != null);
			if (element == null)
				throw new global::System.ArgumentNullException("element");
			Debug.Assert(reader != null);
			if (reader == null)
				throw new global::System.ArgumentNullException("reader");
			#endregion

			// Try to load the RolePlayer
			global::Microsoft.VisualStudio.Modeling.ModelElement targetRolePlayer = null;
			// Find the serializer for the role elements
			global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(global::JALMERA.ObnoRex.InputMappingDSL.InputMapping.DomainClassId);
			Debug.Assert(serializer != null, "Cannot find serializer for InputMapping!");
			// Children the InputMapping serializer cannot create are reported and skipped one at a
			// time until one matches; the first match wins and the loop stops at the break.
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				targetRolePlayer = serializer.TryCreateInstance(serializationContext, reader, element.Partition);
				if (targetRolePlayer != null)
				{
					// The role player is attached to the link before its own content is read, so
					// the link is complete even if reading the element's body later fails.
					global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(element as global::Microsoft.VisualStudio.Modeling.ElementLink, global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollectionHasInputMappings.InputMappingDomainRoleId, targetRolePlayer);

					// Find the specialized serializer of the element
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer elemSerializer = serializationContext.Directory.GetSerializer(targetRolePlayer.GetDomainClass().Id);
					Debug.Assert(elemSerializer != null, "Cannot find serializer for " + targetRolePlayer.GetDomainClass().Name + "!");
					// The most specific serializer for the created element's class reads its
					// content, so a subclass of InputMapping keeps its own attributes and
					// children.
					elemSerializer.Read(serializationContext, targetRolePlayer, reader);
					break;
				}
				else
				{
					InputMappingDSLSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
					global::Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
				}
			}
			// Still null here means no child could be created, whether the children were all
			// unexpected or there were none, so the link is left dangling and reported.
			if (targetRolePlayer == null)
			{
				InputMappingDSLSerializationBehaviorSerializationMessages.DanglingRelationship(serializationContext, reader, "InputMappingCollectionHasInputMappings");
			}
		}

		/// <summary>
		/// Method that should read out an XML relationship property attributes 
		/// and merge the contents with a provided <see cref="ModelElement">ModelElement</see> instance.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The element being deserialized.</param>
		/// <param name="reader"><see cref="global::System.Xml.XmlReader">XmlReader</see> to load the element from. If no element could be created, the reader will not be moved.</param>
		protected virtual void ReadPropertiesFromAttributes(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
		}

		/// <summary>
		/// Method that should read out an XML relationship inner elements 
		/// and merge the contents with a provided <see cref="ElementLink">ElementLink</see> instance.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">The element being deserialized.</param>
		/// <param name="reader"><see cref="global::System.Xml.XmlReader">XmlReader</see> to load the element from. If no element could be created, the reader will not be moved.</param>
		protected virtual void ReadElements(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlReader reader)
		{
		}
		#endregion

		#region Create Instance

		#region Public Create method
		/// <summary>
		/// Method that should attempt to instantiate and deserialise a concrete <see cref="ElementLink"><i>non-derived</i></see>
		/// ElementLink instance from a relationship element within an XML file.
		/// The method should return <c>null</c> if no element can be created.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader"><see cref="global::System.Xml.XmlReader">XmlReader</see> to load the element from. If no element could be created, the reader will not be moved.</param>
		/// <param name="partition">Partition where the element should be created.</param>
		/// <returns>The created ElementLink instance; <c>null</c> if the element could not be created.</returns>
		public override global::Microsoft.VisualStudio.Modeling.ModelElement TryCreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			#region Check pre-conditions
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new global::System.ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null)
				throw new global::System.ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null)
				throw new global::System.ArgumentNullException("partition");
			#endregion

			return InternalTryCreateInstance(serializationContext, reader, partition, false);
		}

		/// <summary>
		/// Method that should attempt to instantiate and deserialise a <see cref="ElementLink">derived</see> ElementLink instance from a relationship element within an XML file.
		/// The method should return <c>null</c> if no element can be created.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader"><see cref="global::System.Xml.XmlReader">XmlReader</see> to load the element from. If no element could be created, the reader will not be moved.</param>
		/// <param name="partition">Partition where the element should be created.</param>
		/// <returns>The created ElementLink instance; <c>null</c> if the element could not be created.</returns>
		public override ElementLink TryCreateDerivedInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			#region Check pre-conditions
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new global::System.ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null)
				throw new global::System.ArgumentNullException("reader");
			Debug.Assert(partition != null);
			if (partition == null)
				throw new global::System.ArgumentNullException("partition");
			#endregion

			return InternalTryCreateInstance(serializationContext, reader, partition, true) as ElementLink;
		}
		#endregion

		#region Private TryCreate/Construct methods
		private global::Microsoft.VisualStudio.Modeling.ModelElement InternalTryCreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition, bool derivedTypesOnly)
		{
			global::Microsoft.VisualStudio.Modeling.ModelElement elem = null;

			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				string currentQualifiedName = reader.LocalName;
				// The compare is culture-sensitive, and the lookup table uses the same comparer,
				// so a tag is matched the same way in both places.
				if (!derivedTypesOnly && String.Compare(currentQualifiedName, XmlTagName, StringComparison.CurrentCulture) == 0)
				{
					// Found the current tag
					elem = CreateInstance(serializationContext, reader, partition);
				}
				else
				{
					// Ensure cache of derived relationship classes is initialized here.
					if (derivedClasses == null)
						ConstructDerivedClassesLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClasses != null);

					// Try to find relationship in cache
					global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedRootClass = null;
					// A tag not found in the table yields null and the reader does not move,
					// letting the caller try another serializer.
					if (derivedClasses.TryGetValue(currentQualifiedName, out derivedRootClass) && derivedRootClass != null)
					{
						// Find serializer of derived class
						InputMappingCollectionHasInputMappingsSerializer serializer = serializationContext.Directory.GetSerializer(derivedRootClass.Id) as InputMappingCollectionHasInputMappingsSerializer;
						Debug.Assert(serializer != null, "Cannot find serializer for " + derivedRootClass.Name + "!");

						// Create the derived type
						elem = serializer.CreateInstance(serializationContext, reader, partition);
					}
				}
			}

			return elem;
		}

		/// <summary>
		/// Creates an new instance of the <see cref="ElementLink">relationship</see>.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader"><see cref="global::System.Xml.XmlReader">XmlReader</see> to load the element from. If no element could be created, the reader will not be moved.</param>
		/// <param name="partition">Partition where the element should be created.</param>
		protected override ModelElement CreateInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.Partition partition)
		{
			// Create an instance of the relationship
			Partition p = partition;
			// Both ends start as placeholders; the InputMapping end is filled in by
			// ReadTargetRolePlayer, while the collection end is left for the caller to set.
			return new global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollectionHasInputMappings(p, new global::Microsoft.VisualStudio.Modeling.RoleAssignment[]{global::Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollectionHasInputMappings.InputMappingCollectionDomainRoleId), global::Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollectionHasInputMappings.InputMappingDomainRoleId)});
		}
		#endregion

		#region Construct Derived instance Lookup Table
		/// <summary>
		/// Construct a lookup dictionary from any XML element that represents a
		/// derived class, to the DomainClassInfo for that said class.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">Directory for domain information.</param>
		/// <remarks>Normally, there is no need to construct this table,
		/// CreateInstance() will always work.</remarks>
		private void ConstructDerivedClassesLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			#region Check preconditions - the lookup table is not yet constructed
			Debug.Assert(derivedClasses == null);
			#endregion

			// Create Dictionary<,> table used for fast lookups
			derivedClasses = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(StringComparer.CurrentCulture);

			// Get hold of the DomainClassInfo for this relationship class.
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo ci = domainDataDirectory.GetDomainClass(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollectionHasInputMappings.DomainClassId);
			Debug.Assert(ci != null, "Cannot find DomainClassInfo for ModelRoot!");

			// Now, construct a lookup dictionary for quicker match on derived relationship classes
			// This ensures that we deserialize an element to the right type, without an if/ cast spaghetti,
			// for cases when we a single 'transaction type' that represented base and several derived types.
			// This enables us to write specialized relationship serializers if desired.
			global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedRels = ci.AllDescendants;
			if (derivedRels != null)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedCi in derivedRels)
				{
					global::System.Type elementType = derivedCi.ImplementationClass;
					// Only concrete classes go in the table, because abstract ones cannot be
					// created from a tag.
					if (!elementType.IsAbstract)
					{
						// Derived class can never be an abstract class, since those are not instantiatable.
						// Abstract class are silently skipped.

						// Find the serializer for this class of relationship
						global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedCi.Id);
						if (serializer != null)
						{
							// Populate dictionary with current element type
							string currentQualifiedName = serializer.XmlTagName;
							// A derived serializer with an empty tag name is left out, as it could
							// never be matched by a read tag.
							if (!string.IsNullOrEmpty(currentQualifiedName))
							{
								// Validate correctness, with an assert.
								// This assert validates correctness if:
								// - there is a derived class that are has the same XML tag name, and this lookup table are not
								//   caching DomainClassInfo.
								// - we have not encountered same tag name earlier when looping, since two derived classes
								//   can never have the same name.
								Debug.Assert(!derivedClasses.ContainsKey(currentQualifiedName));

								// Remember the DomainClassInfo for the relationship (not the XmlTagName of it)
								derivedClasses.Add(currentQualifiedName, derivedCi);
							}
						}
					}
					else
					{
						// Abstract class encountered - is silently skipped,
						// since they are not instantiatable.
					}
				}
			}
		}
		#endregion

		#region Public TryCreateMonikerInstance method
		/// <summary>
		/// Method that should attempt to read an XMLElement into a model element from a moniker element within an XML file.
		/// The method should return <c>null</c> if no moniker can be created
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader"><see cref="global::System.Xml.XmlReader">XmlReader</see> to load the element from. If no element could be created, the reader will not be moved.</param>
		/// <param name="sourceRolePlayer">The source role player of the relationship that the moniker refers to.</param>
		/// <param name="partition">Partition where the element should be created.</param>
		/// <param name="relDomainClassId">Domain class id of the relationship that the moniker refers to.</param>
		/// <returns>A moniker pointing to the external element.</returns>
		public override global::Microsoft.VisualStudio.Modeling.Moniker TryCreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, System.Guid relDomainClassId, Partition partition)
		{
			#region Check preconditions
			Debug.Assert(serializationContext != null);
			if (serializationContext == null)
				throw new global::System.ArgumentNullException("serializationContext");
			Debug.Assert(reader != null);
			if (reader == null)
				throw new global::System.ArgumentNullException("reader");
			Debug.Assert(sourceRolePlayer != null);
			if (sourceRolePlayer == null)
				throw new global::System.ArgumentNullException("sourceRolePlayer");
			Debug.Assert(partition != null);
			if (partition == null)
				throw new global::System.ArgumentNullException("partition");
			#endregion

			// First, assume there is no moniker to deserialize.
			Moniker m = null;

			// We cannot call reader.IsEmptyElement here, since we must be sure that the
			// moniker is contained within the relationship
			if (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == global::System.Xml.XmlNodeType.Element)
			{
				string currentQualifiedName = reader.LocalName;
				// MonikerTagName is empty for this relationship, so a real element name never
				// matches here and only a derived moniker tag from the table can produce a
				// moniker.
				if (String.Compare(currentQualifiedName, MonikerTagName, StringComparison.CurrentCulture) == 0)
				{
					// Base class
					m = CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
				}
				else
				{
					// Ensure cache of derived relationship classes is initialized here.
					if (derivedClassMonikers == null)
						ConstructDerivedClassMonikersLookupTable(serializationContext, partition.DomainDataDirectory);
					Debug.Assert(derivedClassMonikers != null);

					// Try to find moniker in cache
					global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedClass = null;
					if (derivedClassMonikers.TryGetValue(currentQualifiedName, out derivedClass) && derivedClass != null)
					{
						// Find serializer of derived moniker class
						InputMappingCollectionHasInputMappingsSerializer serializer = serializationContext.Directory.GetSerializer(derivedClass.Id) as InputMappingCollectionHasInputMappingsSerializer;
						Debug.Assert(serializer != null, "Cannot find serializer for " + derivedClass.Name + "!");

						// Create derived moniker instance
						m = serializer.CreateMonikerInstance(serializationContext, reader, sourceRolePlayer, relDomainClassId, partition);
					}
				}
			}

			// As an optimization, we do not skip past the end of the current element,
			// because the read method does that as the last thing it does.
			return m;
		}

		/// <summary>
		/// Creates an new instance of the <see cref="Moniker">relationship moniker</see>.
		/// </summary>
		/// <remarks>Override this method when moniker is extended.</remarks>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="reader"><see cref="global::System.Xml.XmlReader">XmlReader</see> to load the element from. If no element could be created, the reader will not be moved.</param>
		/// <param name="sourceRolePlayer">The source role player of the relationship that the moniker refers to.</param>
		/// <param name="relDomainClassId">Domain class id of the relationship that the moniker refers to.</param>
		/// <param name="partition">Partition where the element should be created.</param>
		/// <returns>A moniker pointing to the external element.</returns>
		protected override Microsoft.VisualStudio.Modeling.Moniker CreateMonikerInstance(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, System.Guid relDomainClassId, Partition partition)
		{
			// This class will not output any moniker tags
			// when serializing, for relationships 'InputMappingCollectionHasInputMappings'.
			// Such moniker tag wrappers within it's relationship element
			// would indicate that the model is saved as a referenced model.
			// But, for the sake of safety, we throw here as well.
			throw new global::System.NotSupportedException();
		}
		#endregion

		#region Construct Derived instance Lookup Table
		/// <summary>
		/// Construct a lookup dictionary from any XML element that represents a
		/// derived class, to the DomainClassInfo for that said class.
		/// </summary>
		/// <remarks>Normally, there is no need to construct this table,
		/// CreateMonikerInstance() will always work.</remarks>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="domainDataDirectory">Directory for domain information.</param>
		private void ConstructDerivedClassMonikersLookupTable(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.DomainDataDirectory domainDataDirectory)
		{
			#region Check preconditions - the lookup table is not yet constructed
			Debug.Assert(derivedClassMonikers == null);
			#endregion

			// Create Dictionary<,> table used for fast lookups
			derivedClassMonikers = new global::System.Collections.Generic.Dictionary<string, global::Microsoft.VisualStudio.Modeling.DomainClassInfo>(StringComparer.CurrentCulture);

			// Get hold of the DomainClassInfo for this relationship class.
			global::Microsoft.VisualStudio.Modeling.DomainClassInfo ci = domainDataDirectory.GetDomainClass(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollectionHasInputMappings.DomainClassId);
			Debug.Assert(ci != null, "Cannot find DomainClassInfo for ModelRoot!");

			// Now, construct a lookup dictionary for quicker match on derived relationship classes
			// This ensures that we deserialize a moniker to the right type, without an if/ cast spaghetti,
			// for cases when we a single 'transaction type' that represented base and several derived types.
			// This enables us to write specialized relationship moniker serializers if desired.
			global::System.Collections.ObjectModel.ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainClassInfo> derivedRels = ci.AllDescendants;
			if (derivedRels != null)
			{
				foreach (global::Microsoft.VisualStudio.Modeling.DomainClassInfo derivedCi in derivedRels)
				{
					// Find the serializer for this class of relationship
					global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(derivedCi.Id);
					if (serializer != null)
					{
						// Populate dictionary with current element type
						string monikerTagName = serializer.MonikerTagName;
						// An empty moniker tag name, as this class itself returns, keeps a class
						// out of the moniker table.
						if (!string.IsNullOrEmpty(monikerTagName))
						{
							// Validate correctness, with an assert.
							// This assert validates correctness if:
							// - there is a derived class that are has the same XML moniker tag name, and this lookup table are not
							//   caching DomainClassInfo.
							// - we have not encountered same tag name earlier when looping, since two derived classes
							//   can never have the same name.
							Debug.Assert(!derivedClassMonikers.ContainsKey(monikerTagName));

							// Remember the DomainClassInfo for the relationship (not the XmlTagName of it)
							derivedClassMonikers.Add(monikerTagName, derivedCi);
						}
					}
				}
			}
		}
		#endregion
		#endregion

		#region Write
		#region WriteMoniker methods
		/// <summary>
		/// Method that should, if extended monikers are supported:
		/// Write start element and end element, monikers, and other metadata
		/// that would allow the
		/// deserialize()
		/// to re-create the inner monikers.
		/// 
		/// If extended monikers are not supported:
		/// Write a moniker with <c>no</c> start element and <c>no</c> end element,
		/// and <c>no</c> inner elements.  This is the default behavior,
		/// so in this case, this method need not be overridden.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">ElementLink being serialized.</param>
		/// <param name="writer"><see cref="global::System.Xml.XmlWriter">XmlWriter</see> to serialise to.</param>
		/// <param name="sourceRolePlayer">The source role player of the relationship that the moniker refers to.</param>
		/// <param name="relSerializer">Relationship serializer.</param>
		public override void WriteMoniker(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.ModelElement sourceRolePlayer, global::Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer relSerializer)
		{
			// No-support for creating monikers to this relationship yet.
			InputMappingDSLSerializationBehaviorSerializationMessages.CannotMonikerizeElement(serializationContext, "InputMappingCollectionHasInputMappings");
		}
		#endregion

		#region Public write method
		/// <summary>
		/// Method that should attempt to serialise a model element into XML.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">ElementLink being serialized.</param>
		/// <param name="writer"><see cref="global::System.Xml.XmlWriter">XmlWriter</see> to serialise to.</param>
		/// <param name="rootElementSettings">Indicates if this element should root all custom tool types</param>
		public override void Write(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer, global::Microsoft.VisualStudio.Modeling.RootElementSettings rootElementSettings)
		{
			// Writing this link directly is not supported; any call throws.
			throw new global::System.NotSupportedException();
		}

		/// <summary>
		/// Method that should write out a <see cref="ElementLink">ElementLink's</see> properties as XML attributes.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">ElementLink being serialized.</param>
		/// <param name="writer"><see cref="global::System.Xml.XmlWriter">XmlWriter</see> to serialise to.</param>
		protected virtual void WritePropertiesAsAttributes(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer)
		{
		}

		/// <summary>
		/// Method that should serialise a relationship's inner elements to XML.
		/// </summary>
		/// <param name="serializationContext">Serialization context.</param>
		/// <param name="element">ElementLink being serialized.</param>
		/// <param name="writer"><see cref="global::System.Xml.XmlWriter">XmlWriter</see> to serialise to.</param>
		protected virtual void WriteElements(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::Microsoft.VisualStudio.Modeling.ModelElement element, global::System.Xml.XmlWriter writer)
		{
		}
		#endregion

		#region Public CalculateQualifiedName method
		/// <summary>
		/// Method that should calculate a qualified name for the ElementLink when written in XML.
		/// </summary>
		/// <param name="directory">Directory where <see cref="DomainClassXmlSerializer">DomainClassXmlSerializers</see> are installed for a particular <see cref="global::Microsoft.VisualStudio.Modeling.DomainModel">domain model's</see> domain object types.</param>
		/// <param name="element">ElementLink being serialized.</param>
		/// <returns>Qualified name for element.</returns>
		public override string CalculateQualifiedName(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			#region Check pre-conditions
			Debug.Assert(directory != null);
			if (directory == null)
				throw new global::System.ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null)
				throw new global::System.ArgumentNullException("element");
			global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollectionHasInputMappings instance = element as global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollectionHasInputMappings;
			#endregion
			Debug.Assert(instance != null, "Expecting an instance of InputMappingCollectionHasInputMappings!");

			global::Microsoft.VisualStudio.Modeling.ModelElement rootElement = instance.InputMappingCollection;
			// A link with no collection end gets an empty name rather than an exception, so naming
			// a broken link does not stop a save.
			if (rootElement != null)
			{
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = directory.GetSerializer(rootElement.GetDomainClass().Id);
				Debug.Assert(serializer != null, "Cannot find serializer for " + rootElement.GetDomainClass().Name + "!");
				return serializer.CalculateQualifiedName(directory, rootElement);
			}
			else
			{
				// Cannot find RolePlayer playing source role. Relationship seems corrupt and/ or incomplete,
				// so still return string.Empty.
				return String.Empty;
			}
		}
		#endregion

		#region Public GetMonikerQualifier method
		/// <summary>
		/// Method that should return the qualified name for the moniker element part of the relationship tag.
		/// </summary>
		/// <param name="directory">Directory where <see cref="DomainClassXmlSerializer">DomainClassXmlSerializers</see> are installed for a particular <see cref="global::Microsoft.VisualStudio.Modeling.DomainModel">domain model's</see> domain object types.</param>
		/// <param name="element">ElementLink being serialized.</param>
		/// <returns>Qualified name for element.</returns>
		public override string GetMonikerQualifier(global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectory directory, global::Microsoft.VisualStudio.Modeling.ModelElement element)
		{
			#region Check pre-conditions
			Debug.Assert(directory != null);
			if (directory == null)
				throw new global::System.ArgumentNullException("directory");
			Debug.Assert(element != null);
			if (element == null)
				throw new global::System.ArgumentNullException("element");
			global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollectionHasInputMappings instance = element as global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollectionHasInputMappings;
			#endregion
			Debug.Assert(instance != null, "Expecting an instance of InputMappingCollectionHasInputMappings!");

			global::Microsoft.VisualStudio.Modeling.ModelElement rootElement = instance.InputMappingCollection;
			if (rootElement != null)
			{
				global::Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = directory.GetSerializer(rootElement.GetDomainClass().Id);
				Debug.Assert(serializer != null, "Cannot find serializer for " + rootElement.GetDomainClass().Name + "!");
				return serializer.GetMonikerQualifier(directory, rootElement);
			}
			else
			{
				// Cannot find RolePlayer playing source role. Relationship seems corrupt and/ or incomplete,
				// so still return string.Empty.
				return String.Empty;
			}
		}
		#endregion
		#endregion

		#region Public SerializesId/ UsesFullForm props
		/// <summary>
		/// Whether this serializer is for a class or relationship that has the ID attribute, which uniquely identifies the class or relationship.
		/// </summary>
		public override bool SerializesId
		{
			get
			{
				// No ID attribute is read or written for this link, so it cannot be found by ID.
				return false;
			}
		}

		/// <summary>
		/// Whether this serializer is for a class or relationship that should use the fully qualified form.
		/// </summary>
		public override bool UsesFullForm
		{
			get
			{
				return false;
			}
		}
		#endregion
	}
	#endregion Relationship Serializers
}
