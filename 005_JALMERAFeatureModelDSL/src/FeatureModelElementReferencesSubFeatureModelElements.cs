namespace JALMERA.FeatureModelDSL
{
	#region FeatureModelElementReferencesSubFeatureModelElements domain relationship class

	/// <summary>
	/// Link type for the parent-to-child relation between two FeatureModelElement instances. Source
	/// is the parent and target is the child, so one parent may hold zero or more children while
	/// each child has at most one parent (ZeroMany on the source role, ZeroOne on the target role).
	/// The GUID here must match DomainClassId below, since the store identifies the relationship by
	/// this id when files are loaded.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectId("3ede3913-0adb-4eb7-ab7d-49c96e946ea9")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("JALMERA.FeatureModelDSL.FeatureModelElementReferencesSubFeatureModelElements.Description", typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel), "JALMERA.FeatureModelDSL.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.DomainRelationship()]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("JALMERA.FeatureModelDSL.FeatureModelElementReferencesSubFeatureModelElements.DisplayName", typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel), "JALMERA.FeatureModelDSL.GeneratedCode.DomainModelResx")]
	[Microsoft.VisualStudio.Modeling.DomainModelOwner(typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel))]
	[global::System.CLSCompliant(true)]
	public class FeatureModelElementReferencesSubFeatureModelElements : Microsoft.VisualStudio.Modeling.ElementLink
	{
		#region Constructor

		/// <summary>
		/// FeatureModelElementReferencesSubFeatureModelElements domain relationship constructor.
		/// </summary>
		/// <param name="source">Source FeatureModelElement instance</param>
		/// <param name="target">Target FeatureModelElement instance</param>
		public FeatureModelElementReferencesSubFeatureModelElements(global::JALMERA.FeatureModelDSL.FeatureModelElement source, global::JALMERA.FeatureModelDSL.FeatureModelElement target)
			: base((source == null) ? null : source.Partition, new Microsoft.VisualStudio.Modeling.RoleAssignment[] { new Microsoft.VisualStudio.Modeling.RoleAssignment(FeatureModelElementReferencesSubFeatureModelElements.SourceFeatureModelElementDomainRoleId, source), new Microsoft.VisualStudio.Modeling.RoleAssignment(FeatureModelElementReferencesSubFeatureModelElements.TargetFeatureModelElementDomainRoleId, target) }, null)
		{
			// A subclass of FeatureModelElementReferencesSubFeatureModelElements may perform additional initialization here, but must do so in a partial class.
		}

		/// <summary>
		/// FeatureModelElementReferencesSubFeatureModelElements domain relationship constructor.
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public FeatureModelElementReferencesSubFeatureModelElements(Microsoft.VisualStudio.Modeling.Store store, params Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this(((store == null) ? null : store.DefaultPartitionForClass(FeatureModelElementReferencesSubFeatureModelElements.DomainClassId)), roleAssignments, null)
		{
			// A subclass of FeatureModelElementReferencesSubFeatureModelElements may perform additional initialization here, but must do so in a partial class.
		}

		/// <summary>
		/// FeatureModelElementReferencesSubFeatureModelElements domain relationship constructor.
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public FeatureModelElementReferencesSubFeatureModelElements(Microsoft.VisualStudio.Modeling.Store store, Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this(((store == null) ? null : store.DefaultPartitionForClass(FeatureModelElementReferencesSubFeatureModelElements.DomainClassId)), roleAssignments, propertyAssignments)
		{
			// A subclass of FeatureModelElementReferencesSubFeatureModelElements may perform additional initialization here, but must do so in a partial class.
		}

		/// <summary>
		/// FeatureModelElementReferencesSubFeatureModelElements domain relationship constructor.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		public FeatureModelElementReferencesSubFeatureModelElements(Microsoft.VisualStudio.Modeling.Partition partition, params Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this(partition, roleAssignments, null)
		{
			// A subclass of FeatureModelElementReferencesSubFeatureModelElements may perform additional initialization here, but must do so in a partial class.
		}

		/// <summary>
		/// FeatureModelElementReferencesSubFeatureModelElements domain relationship constructor.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public FeatureModelElementReferencesSubFeatureModelElements(Microsoft.VisualStudio.Modeling.Partition partition, Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
			// A subclass of FeatureModelElementReferencesSubFeatureModelElements may perform additional initialization here, but must do so in a partial class.
		}

		#endregion
		#region DomainClassId

		/// <summary>
		/// FeatureModelElementReferencesSubFeatureModelElements domain class Id.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0x3ede3913, 0x0adb, 0x4eb7, 0xab, 0x7d, 0x49, 0xc9, 0x6e, 0x94, 0x6e, 0xa9);

		#endregion
		#region Role properties



		/// <summary>
		/// DomainRoleId for FeatureModelElementReferencesSubFeatureModelElements.SourceFeatureModelElement
		/// </summary>
		public static readonly System.Guid SourceFeatureModelElementDomainRoleId = new System.Guid(0xc3bafb13, 0x5b7c, 0x4627, 0xa8, 0x22, 0x26, 0xfc, 0x6d, 0xed, 0x22, 0x28);

		/// <remarks>
		/// <para>
		/// Role: FeatureModelElementReferencesSubFeatureModelElements.SourceFeatureModelElement
		/// </para><para>
		/// Role has Domain Name "SubFeatureModelElements" and Display Name "SourceFeatureModelElement".
		/// </para><para>
		/// </para><para>
		/// Source (left side, navigation from element: Forward).
		/// Targets (right side, navigation to element: Backward).
		/// </para></remarks>
		[Microsoft.VisualStudio.Modeling.DomainRole(Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName = "SubFeatureModelElements", PropertyDisplayNameKey = "JALMERA.FeatureModelDSL.FeatureModelElementReferencesSubFeatureModelElements/SourceFeatureModelElement.PropertyDisplayName", PropagatesCopy=Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy, Multiplicity=Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[Microsoft.VisualStudio.Modeling.DomainObjectId("c3bafb13-5b7c-4627-a822-26fc6ded2228")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("JALMERA.FeatureModelDSL.FeatureModelElementReferencesSubFeatureModelElements/SourceFeatureModelElement.Description", typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel), "JALMERA.FeatureModelDSL.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("JALMERA.FeatureModelDSL.FeatureModelElementReferencesSubFeatureModelElements/SourceFeatureModelElement.DisplayName", typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel), "JALMERA.FeatureModelDSL.GeneratedCode.DomainModelResx")]
		public virtual global::JALMERA.FeatureModelDSL.FeatureModelElement SourceFeatureModelElement
		{
			// DebuggerStepThrough keeps the debugger from stepping into these thin wrappers.
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Reads the parent end of this link. The cast assumes the role player is a
				// FeatureModelElement, which the role declaration enforces.
				return ((global::JALMERA.FeatureModelDSL.FeatureModelElement)(Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, FeatureModelElementReferencesSubFeatureModelElements.SourceFeatureModelElementDomainRoleId)));
			}
			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Assigning a new value re-points this link to a different parent. The modeling
				// store records the change, so it must happen inside a transaction.
				Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, FeatureModelElementReferencesSubFeatureModelElements.SourceFeatureModelElementDomainRoleId, value);
			}
		}
		/// <summary>
		/// Get the link from the target role
		/// </summary>
		/// <returns>FeatureModelElement</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static global::JALMERA.FeatureModelDSL.FeatureModelElement GetParentFeatureModelElement(global::JALMERA.FeatureModelDSL.FeatureModelElement element)
		{
			// Navigation runs from the target role, so this asks "who is the parent of element?".
			// The result is null when element has no incoming link of this relationship.
			return Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, FeatureModelElementReferencesSubFeatureModelElements.TargetFeatureModelElementDomainRoleId) as global::JALMERA.FeatureModelDSL.FeatureModelElement;
		}
		/// <summary>
		/// Set the role player that is linked to the current model element
		/// from the target role.
		/// </summary>
		/// <param name="element">FeatureModelElement</param>
		/// <param name="newSourceFeatureModelElement">new FeatureModelElement value</param>
		[System.Diagnostics.DebuggerStepThrough]
		public static void SetParentFeatureModelElement(global::JALMERA.FeatureModelDSL.FeatureModelElement element, global::JALMERA.FeatureModelDSL.FeatureModelElement newSourceFeatureModelElement)
		{
			// Passing the target role id makes element the child. Because that role is ZeroOne,
			// setting a new parent replaces any existing parent link rather than adding a second
			// one.
			Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, FeatureModelElementReferencesSubFeatureModelElements.TargetFeatureModelElementDomainRoleId, newSourceFeatureModelElement);
		}

		/// <summary>
		/// DomainRoleId for FeatureModelElementReferencesSubFeatureModelElements.TargetFeatureModelElement
		/// </summary>
		public static readonly System.Guid TargetFeatureModelElementDomainRoleId = new System.Guid(0x8d425abd, 0x7d53, 0x4e3e, 0x98, 0x8e, 0x5d, 0x85, 0x5a, 0x56, 0x55, 0x54);

		/// <remarks>
		/// <para>
		/// Role: FeatureModelElementReferencesSubFeatureModelElements.TargetFeatureModelElement
		/// </para><para>
		/// Role has Domain Name "ParentFeatureModelElement" and Display Name "TargetFeatureModelElement".
		/// </para><para>
		/// </para><para>
		/// Source (left side, navigation from element: Forward).
		/// Targets (right side, navigation to element: Backward).
		/// </para></remarks>
		[Microsoft.VisualStudio.Modeling.DomainRole(Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyName = "ParentFeatureModelElement", PropertyDisplayNameKey = "JALMERA.FeatureModelDSL.FeatureModelElementReferencesSubFeatureModelElements/TargetFeatureModelElement.PropertyDisplayName", PropagatesCopy=Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy, Multiplicity=Microsoft.VisualStudio.Modeling.Multiplicity.ZeroOne)]
		[Microsoft.VisualStudio.Modeling.DomainObjectId("8d425abd-7d53-4e3e-988e-5d855a565554")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource("JALMERA.FeatureModelDSL.FeatureModelElementReferencesSubFeatureModelElements/TargetFeatureModelElement.Description", typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel), "JALMERA.FeatureModelDSL.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("JALMERA.FeatureModelDSL.FeatureModelElementReferencesSubFeatureModelElements/TargetFeatureModelElement.DisplayName", typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel), "JALMERA.FeatureModelDSL.GeneratedCode.DomainModelResx")]
		public virtual global::JALMERA.FeatureModelDSL.FeatureModelElement TargetFeatureModelElement
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Reads the child end of this link.
				return ((global::JALMERA.FeatureModelDSL.FeatureModelElement)(Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, FeatureModelElementReferencesSubFeatureModelElements.TargetFeatureModelElementDomainRoleId)));
			}
			[System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Re-points this link to a different child. Any other link that child already has
				// as a target is not removed here.
				Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, FeatureModelElementReferencesSubFeatureModelElements.TargetFeatureModelElementDomainRoleId, value);
			}
		}
		#endregion
		#region Role navigation methods
		/// <summary>
		/// Get the linked element collection from the target role.
		/// </summary>
		/// <param name="element">FeatureModelElement</param>
		/// <returns>LinkedElementCollection&lt;FeatureModelElement&gt;</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::JALMERA.FeatureModelDSL.FeatureModelElement> GetSubFeatureModelElements(global::JALMERA.FeatureModelDSL.FeatureModelElement element)
		{
			// Navigation runs from the source role, so the returned collection holds the children
			// of element. The collection is live: adding to it or removing from it creates or
			// deletes links of this relationship inside the current transaction.
			return Microsoft.VisualStudio.Modeling.ModelElement.GetRoleCollection<Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::JALMERA.FeatureModelDSL.FeatureModelElement>, global::JALMERA.FeatureModelDSL.FeatureModelElement>(element, FeatureModelElementReferencesSubFeatureModelElements.SourceFeatureModelElementDomainRoleId);
		}
		/// <summary>
		/// Return an instance of a link to this element.
		/// </summary>
		/// <param name="sourceFeatureModelElementInstance">FeatureModelElement instance.</param>
		[System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::JALMERA.FeatureModelDSL.FeatureModelElementReferencesSubFeatureModelElements> GetLinksToSubFeatureModelElements(global::JALMERA.FeatureModelDSL.FeatureModelElement sourceFeatureModelElementInstance)
		{
			// Returns the link objects themselves rather than the children, so callers can reach
			// the link, for example to delete it.
			return Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::JALMERA.FeatureModelDSL.FeatureModelElementReferencesSubFeatureModelElements>(sourceFeatureModelElementInstance, FeatureModelElementReferencesSubFeatureModelElements.SourceFeatureModelElementDomainRoleId);
		}
		/// <summary>
		/// Return an instance of a link to this element.
		/// </summary>
		/// <param name="targetFeatureModelElementInstance">FeatureModelElement instance.</param>
		[System.Diagnostics.DebuggerStepThrough]
		public static global::JALMERA.FeatureModelDSL.FeatureModelElementReferencesSubFeatureModelElements GetLinkToParentFeatureModelElement(global::JALMERA.FeatureModelDSL.FeatureModelElement targetFeatureModelElementInstance)
		{
			// Looks up the links where the instance plays the child role. There are zero or one
			// such links, following the ZeroOne multiplicity.
			System.Collections.Generic.IList<global::JALMERA.FeatureModelDSL.FeatureModelElementReferencesSubFeatureModelElements> links = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::JALMERA.FeatureModelDSL.FeatureModelElementReferencesSubFeatureModelElements>(targetFeatureModelElementInstance, FeatureModelElementReferencesSubFeatureModelElements.TargetFeatureModelElementDomainRoleId);
			// Because the target role is ZeroOne, a child should be linked to at most one parent.
			// This assert only fires in debug builds, so in release builds a second link would go
			// unnoticed and the first link found would be returned.
			System.Diagnostics.Debug.Assert(links.Count <= 1, "Multiplicity of TargetFeatureModelElement not obeyed.");
			// Returns null when the element has no parent, for example a root feature.
			return (links.Count == 0) ? null : links[0];
		}
		/// <summary>
		/// Return an instance of the relationship between two elements.
		/// </summary>
		/// <param name="source">.</param>
		/// <param name="target">.</param>
		/// <returns>List of 0 or more links. 0 if either source or target role player is null.</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::JALMERA.FeatureModelDSL.FeatureModelElementReferencesSubFeatureModelElements> GetLinks(global::JALMERA.FeatureModelDSL.FeatureModelElement source, global::JALMERA.FeatureModelDSL.FeatureModelElement target)
		{
			// A fresh list is built, so the collection returned is detached from the store and
			// does not change when links are later added or removed.
			global::System.Collections.Generic.List<global::JALMERA.FeatureModelDSL.FeatureModelElementReferencesSubFeatureModelElements> retVal = new global::System.Collections.Generic.List<global::JALMERA.FeatureModelDSL.FeatureModelElementReferencesSubFeatureModelElements>();
			System.Collections.Generic.IList<global::JALMERA.FeatureModelDSL.FeatureModelElementReferencesSubFeatureModelElements> linksCollection = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::JALMERA.FeatureModelDSL.FeatureModelElementReferencesSubFeatureModelElements>(source, FeatureModelElementReferencesSubFeatureModelElements.SourceFeatureModelElementDomainRoleId);
			foreach (global::JALMERA.FeatureModelDSL.FeatureModelElementReferencesSubFeatureModelElements linkItem in linksCollection)
			{
				// target.Equals is called on the argument, so a null target throws here, unless
				// source has no outgoing links and the loop body never runs. This does not match
				// the "0 if either role player is null" note in the summary above.
				if (target.Equals(linkItem.TargetFeatureModelElement))
				{
					retVal.Add(linkItem);
				}
			}
			// Returns an empty collection when no link matches.
			return retVal.AsReadOnly();
		}
		/// <summary>
		/// Return an instance of the relationship between two elements.
		/// </summary>
		/// <param name="source">.</param>
		/// <param name="target">.</param>
		/// <returns>link. null if no instance of a relationship is found.</returns>
		[System.Diagnostics.DebuggerStepThrough]
		public static global::JALMERA.FeatureModelDSL.FeatureModelElementReferencesSubFeatureModelElements GetLink(global::JALMERA.FeatureModelDSL.FeatureModelElement source, global::JALMERA.FeatureModelDSL.FeatureModelElement target)
		{
			System.Collections.Generic.IList<global::JALMERA.FeatureModelDSL.FeatureModelElementReferencesSubFeatureModelElements> linksCollection = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::JALMERA.FeatureModelDSL.FeatureModelElementReferencesSubFeatureModelElements>(source, FeatureModelElementReferencesSubFeatureModelElements.SourceFeatureModelElementDomainRoleId);
			foreach (global::JALMERA.FeatureModelDSL.FeatureModelElementReferencesSubFeatureModelElements linkItem in linksCollection)
			{
				// Returns the first matching link. The source role is ZeroMany and nothing shown
				// forbids duplicate links between the same pair, so any further links to the same
				// child are ignored. As in GetLinks, a null target throws once a link is examined.
				if (target.Equals(linkItem.TargetFeatureModelElement))
				{
					return linkItem;
				}
			}
			// Also returns null when source has no children at all.
			return null;
		}
		#endregion
	}
	#endregion
}
