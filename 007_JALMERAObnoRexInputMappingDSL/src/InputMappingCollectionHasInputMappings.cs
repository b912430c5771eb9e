using System;
using System.Collections.ObjectModel;
using System.Collections.Generic;
using System.Diagnostics;
using System.ComponentModel;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
namespace JALMERA.ObnoRex.InputMappingDSL
{
	/// <summary>
	/// Relationship InputMappingCollectionHasInputMappings
	/// </summary>
	[CLSCompliant(true)]
	[DisplayNameResource("JALMERA.ObnoRex.InputMappingDSL.InputMappingCollectionHasInputMappings.DisplayName", typeof(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingDSLDomainModel), "JALMERA.ObnoRex.InputMappingDSL.GeneratedCode.DomainModelResx")]
	[DescriptionResource("JALMERA.ObnoRex.InputMappingDSL.InputMappingCollectionHasInputMappings.Description", typeof(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingDSLDomainModel), "JALMERA.ObnoRex.InputMappingDSL.GeneratedCode.DomainModelResx")]
	[DomainObjectId("16a4909b-c794-403b-ab20-643282e86b30")]
	[DomainRelationship(IsEmbedding = true)]
	public class InputMappingCollectionHasInputMappings : ElementLink
	{
		#region Constructor, domain properties

		/// <summary>
		/// Creates a new InputMappingCollectionHasInputMappings relationship.
		/// </summary>
		/// <param name="source">Source role player.</param>
		/// <param name="target">Target role player.</param>
		public InputMappingCollectionHasInputMappings(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollection source, global::JALMERA.ObnoRex.InputMappingDSL.InputMapping target) : base(source == null ? null : source.Partition, new RoleAssignment[] {
				new RoleAssignment(InputMappingCollectionDomainRoleId, source),
				new RoleAssignment(InputMappingDomainRoleId, target)
			}, null)
		{
		}
		
		/// <summary>
		/// Creates a new InputMappingCollectionHasInputMappings relationship.
		/// </summary>
		public InputMappingCollectionHasInputMappings(Store store, params RoleAssignment[] roleAssignments) : base(store == null ? null : store.DefaultPartition, roleAssignments, null)
		{
		}
		
		/// <summary>
		/// Creates a new InputMappingCollectionHasInputMappings relationship.
		/// </summary>
		public InputMappingCollectionHasInputMappings(Store store, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments) : base(store == null ? null : store.DefaultPartition, roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// Creates a new InputMappingCollectionHasInputMappings relationship.
		/// </summary>
		public InputMappingCollectionHasInputMappings(Partition partition, params RoleAssignment[] roleAssignments) : base(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// Creates a new InputMappingCollectionHasInputMappings relationship.
		/// </summary>
		public InputMappingCollectionHasInputMappings(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments) : base(partition, roleAssignments, propertyAssignments)
		{
		}
		
		/// <summary>
		/// Class id of InputMappingCollectionHasInputMappings.
		/// </summary>
		public static readonly Guid DomainClassId = new Guid(0x16a4909b, 0xc794, 0x403b, 0xab, 0x20, 0x64, 0x32, 0x82, 0xe8, 0x6b, 0x30);


		#endregion

		#region BL Binding partial method prototypes

		/// <summary>
		/// Domain role id for role InputMappingCollectionHasInputMappings/InputMappingCollection in relationship InputMappingCollectionHasInputMappings.
		/// </summary>
		public static readonly Guid InputMappingCollectionDomainRoleId = new Guid(0x3a66188b, 0x1b63, 0x42f0, 0x9c, 0xa3, 0x0a, 0x03, 0x5a, 0x7b, 0x2c, 0x34);
		#endregion // BL Binding partial method prototypes
		#region Role player accessor

		/// <summary>
		/// Gets or sets value of role InputMappingCollection in relationship InputMappingCollectionHasInputMappings.
		/// </summary>
		/// <value>Value of role InputMappingCollection of type global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollection</value>
		[DisplayNameResource("JALMERA.ObnoRex.InputMappingDSL.InputMappingCollectionHasInputMappings/InputMappingCollection.DisplayName", typeof(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingDSLDomainModel), "JALMERA.ObnoRex.InputMappingDSL.GeneratedCode.DomainModelResx")]
		[DescriptionResource("JALMERA.ObnoRex.InputMappingDSL.InputMappingCollectionHasInputMappings/InputMappingCollection.Description", typeof(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingDSLDomainModel), "JALMERA.ObnoRex.InputMappingDSL.GeneratedCode.DomainModelResx")]
		[DomainRole(DomainRoleOrder.Source, PropertyName = "InputMappings", PropertyDisplayNameKey = "JALMERA.ObnoRex.InputMappingDSL.InputMappingCollectionHasInputMappings/InputMappingCollection.PropertyDisplayName", Multiplicity = Multiplicity.ZeroMany)]
		[DomainObjectId("3a66188b-1b63-42f0-9ca3-0a035a7b2c34")]
		public virtual global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollection InputMappingCollection
		{
			// Getter and setter go straight to the store by role id, so changes are recorded in
			// the store's transaction like any other change.
			[DebuggerStepThrough]
			get
			{
				// The cast assumes the store holds an InputMappingCollection in this role; any
				// other type throws InvalidCastException.
				return (global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollection)DomainRoleInfo.GetRolePlayer(this, InputMappingCollectionDomainRoleId);
			}
			[DebuggerStepThrough]
			set
			{
				DomainRoleInfo.SetRolePlayer(this, InputMappingCollectionDomainRoleId, value);
			}
		}
		#endregion
		
		#region Linked element accessor
		
		/// <summary>
		/// Gets linked element associated with element using role InputMappingCollection in relationship InputMappingCollectionHasInputMappings.
		/// </summary>
		[DebuggerStepThrough]
		public static global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollection GetInputMappingCollection(global::JALMERA.ObnoRex.InputMappingDSL.InputMapping element)
		{
			// Reached from the mapping's side; the cast with as yields null when the mapping has
			// no parent.
			return DomainRoleInfo.GetLinkedElement(element, InputMappingDomainRoleId) as global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollection;
		}
		
		
		/// <summary>
		/// Sets linked element associated with element using role InputMappingCollection in relationship InputMappingCollectionHasInputMappings.
		/// </summary>
		[DebuggerStepThrough]
		public static void SetInputMappingCollection(global::JALMERA.ObnoRex.InputMappingDSL.InputMapping element, global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollection newInputMappingCollection)
		{
			// Setting a new parent replaces the single link allowed for this role.
			DomainRoleInfo.SetLinkedElement(element, InputMappingDomainRoleId, newInputMappingCollection);
		}
		#endregion

		#region BL Binding partial method prototypes

		/// <summary>
		/// Domain role id for role InputMappingCollectionHasInputMappings/InputMapping in relationship InputMappingCollectionHasInputMappings.
		/// </summary>
		public static readonly Guid InputMappingDomainRoleId = new Guid(0x0591cb71, 0x063d, 0x4da0, 0xad, 0x5d, 0xb3, 0xcc, 0x18, 0xe8, 0xb8, 0x8b);
		#endregion // BL Binding partial method prototypes
		#region Role player accessor

		/// <summary>
		/// Gets or sets value of role InputMapping in relationship InputMappingCollectionHasInputMappings.
		/// </summary>
		/// <value>Value of role InputMapping of type global::JALMERA.ObnoRex.InputMappingDSL.InputMapping</value>
		[DisplayNameResource("JALMERA.ObnoRex.InputMappingDSL.InputMappingCollectionHasInputMappings/InputMapping.DisplayName", typeof(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingDSLDomainModel), "JALMERA.ObnoRex.InputMappingDSL.GeneratedCode.DomainModelResx")]
		[DescriptionResource("JALMERA.ObnoRex.InputMappingDSL.InputMappingCollectionHasInputMappings/InputMapping.Description", typeof(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingDSLDomainModel), "JALMERA.ObnoRex.InputMappingDSL.GeneratedCode.DomainModelResx")]
		[DomainRole(DomainRoleOrder.Target, PropertyName = "InputMappingCollection", PropertyDisplayNameKey = "JALMERA.ObnoRex.InputMappingDSL.InputMappingCollectionHasInputMappings/InputMapping.PropertyDisplayName", PropagatesDelete = true, PropagatesCopy = true, Multiplicity = Multiplicity.One)]
		[DomainObjectId("0591cb71-063d-4da0-ad5d-b3cc18e8b88b")]
		public virtual global::JALMERA.ObnoRex.InputMappingDSL.InputMapping InputMapping
		{
			[DebuggerStepThrough]
			get
			{
				// Same cast as the collection getter, applied to the target role.
				return (global::JALMERA.ObnoRex.InputMappingDSL.InputMapping)DomainRoleInfo.GetRolePlayer(this, InputMappingDomainRoleId);
			}
			[DebuggerStepThrough]
			set
			{
				DomainRoleInfo.SetRolePlayer(this, InputMappingDomainRoleId, value);
			}
		}
		#endregion
		
		#region Linked element accessor
		
		/// <summary>
		/// Gets linked element associated with element using role InputMapping in relationship InputMappingCollectionHasInputMappings.
		/// </summary>
		[DebuggerStepThrough]
		public static LinkedElementCollection<global::JALMERA.ObnoRex.InputMappingDSL.InputMapping> GetInputMappings(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollection element)
		{
			// The collection is a live view over the links, so adding or removing items changes
			// the model.
			return new LinkedElementCollection<global::JALMERA.ObnoRex.InputMappingDSL.InputMapping>(element, InputMappingCollectionDomainRoleId);
		}

		#endregion
	#region Relationship object looker-uppers

		/// <summary>
		/// Gets InputMappingCollectionHasInputMappings instances where inputMappingCollectionInstance plays the role of InputMappingCollection
		/// </summary>
		[DebuggerStepThrough]
		public static ReadOnlyCollection<global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollectionHasInputMappings> GetLinksToInputMappings(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollection inputMappingCollectionInstance)
		{
			return DomainRoleInfo.GetElementLinks<global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollectionHasInputMappings>(inputMappingCollectionInstance, InputMappingCollectionDomainRoleId);
		}
		/// <summary>
		/// Gets InputMappingCollectionHasInputMappings instances where inputMappingInstance plays the role of InputMapping
		/// </summary>
		[DebuggerStepThrough]
		public static global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollectionHasInputMappings GetLinkToInputMappingCollection(global::JALMERA.ObnoRex.InputMappingDSL.InputMapping inputMappingInstance)
		{
			// The mapping role has multiplicity One, so at most one link is expected here.
			global::System.Collections.Generic.IList<global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollectionHasInputMappings> links = DomainRoleInfo.GetElementLinks<global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollectionHasInputMappings>(inputMappingInstance, InputMappingDomainRoleId);
			// Checked only in debug builds; release builds return the first link without checking.
			Debug.Assert(links.Count <= 1, "Multiplicity of InputMapping not obeyed.");
			// An orphaned mapping, for example while it is being deleted, has no link and gets
			// null.
			return (links.Count == 0) ? null : links[0];
		}
		/// <summary>
		/// Gets a list of InputMappingCollectionHasInputMappings instances where
		/// source plays the role of InputMappingCollection
		/// and target plays the role of InputMapping.
		/// </summary>
		[DebuggerStepThrough]
		public static ReadOnlyCollection<global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollectionHasInputMappings> GetLinks(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollection source, global::JALMERA.ObnoRex.InputMappingDSL.InputMapping target)
		{
			// All matching links are collected, so the result is a list even though normally only
			// one link matches.
			List<global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollectionHasInputMappings> filteredLinks = new List<global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollectionHasInputMappings>();
			IList<global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollectionHasInputMappings> sourceLinks = DomainRoleInfo.GetElementLinks<global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollectionHasInputMappings>(source, InputMappingCollectionDomainRoleId);
			foreach (global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollectionHasInputMappings link in sourceLinks)
			{
				// target is dereferenced here, so a null target throws whenever the source has any
				// links.
				if (target.Equals(link.InputMapping))
				{
					filteredLinks.Add(link);
				}
			}
			return filteredLinks.AsReadOnly();
		}
		/// <summary>
		/// Gets a specific instance of InputMappingCollectionHasInputMappings where
		/// source plays the role of InputMappingCollection
		/// and target plays the role of InputMapping. 
		/// Returns null if not found.
		/// </summary>
		[DebuggerStepThrough]
		public static global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollectionHasInputMappings GetLink(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollection source, global::JALMERA.ObnoRex.InputMappingDSL.InputMapping target)
		{
			IList<global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollectionHasInputMappings> sourceLinks = DomainRoleInfo.GetElementLinks<global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollectionHasInputMappings>(source, InputMappingCollectionDomainRoleId);
			foreach (global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollectionHasInputMappings link in sourceLinks)
			{
				// Returns the first match; callers that need duplicates should use GetLinks
				// instead.
				if (target.Equals(link.InputMapping))
				{
					return link;
				}
			}
			return null;
		}
	#endregion
	}
}
