/*
 * Defines the typed link that joins one Transition (source end) to one TransitionTrigger (target
 * end) in the modeling store, with a role id for each end. The constructors pass these role ids to
 * the base ElementLink, so they fix which element sits at which end. The instance properties read
 * or re-point one end of a given link. The static helpers start from an element instead and either
 * find the element at the other end or find the link object itself. Every lookup goes through
 * DomainRoleInfo using the two role ids, so the ids must stay consistent with the attributes on
 * the role properties.
 */
namespace JALMERA.ObnoRex.GameDefinitionDSL
{
	#region TransitionHasTransitionTrigger

    /// <summary>
    /// TransitionHasTransitionTrigger domain class. 
	/// ElementLink: Defines an instantiable relationship (with state) between ModelElements.
    /// </summary>
    [global::Microsoft.VisualStudio.Modeling.DomainObjectId("4e424656-6b64-4128-a651-5b2d928b96d6")]
    [global::Microsoft.VisualStudio.Modeling.DomainRelationship(IsEmbedding=true)]
    [global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("JALMERA.ObnoRex.GameDefinitionDSL.TransitionHasTransitionTrigger.DisplayName", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
    [global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.TransitionHasTransitionTrigger.Description", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	public class TransitionHasTransitionTrigger : global::Microsoft.VisualStudio.Modeling.ElementLink
	{
		#region Constructor, domain properties and links navigation
			
		/// <summary>
		/// TransitionHasTransitionTrigger domain relationship id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x4e424656U, 0x6b64, 0x4128, 0xa6, 0x51, 0x5b, 0x2d, 0x92, 0x8b, 0x96, 0xd6);

		/// <summary>
		/// Transition domain role id.
		/// </summary>
		public static readonly global::System.Guid TransitionDomainRoleId = new global::System.Guid(0xe6d8bcdfU, 0x677e, 0x4486, 0x8a, 0x04, 0xb4, 0xd5, 0xb3, 0xd7, 0xac, 0xbb);

		/// <summary>
		/// TransitionTrigger domain role id.
		/// </summary>
		public static readonly global::System.Guid TransitionTriggerDomainRoleId = new global::System.Guid(0x83ed6668U, 0x4560, 0x4544, 0x87, 0xde, 0x3d, 0xf1, 0xf2, 0x21, 0x68, 0x4c);

		/// <summary>
		/// TransitionHasTransitionTrigger domain relationship constructor. 
		/// </summary>
		public TransitionHasTransitionTrigger(Transition source, TransitionTrigger target)
			: base(source == null ? null : source.Partition, new global::Microsoft.VisualStudio.Modeling.RoleAssignment[]
                {
                	new global::Microsoft.VisualStudio.Modeling.RoleAssignment(TransitionHasTransitionTrigger.TransitionDomainRoleId, source),new global::Microsoft.VisualStudio.Modeling.RoleAssignment(TransitionHasTransitionTrigger.TransitionTriggerDomainRoleId, target)
                }, null
				)
		{
		}

		/// <summary>
		/// TransitionHasTransitionTrigger domain relationship constructor. 
		/// </summary>
		public TransitionHasTransitionTrigger(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this((store == null ? null : store.DefaultPartition), roleAssignments, null)
		{
		}

		/// <summary>
		/// TransitionHasTransitionTrigger domain relationship constructor. 
		/// </summary>
		public TransitionHasTransitionTrigger(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment [] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment [] propertyAssignments)
			: this((store == null ? null : store.DefaultPartition), roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// TransitionHasTransitionTrigger domain relationship constructor. 
		/// </summary>
		public TransitionHasTransitionTrigger(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// TransitionHasTransitionTrigger domain relationship constructor. 
		/// </summary>
		public TransitionHasTransitionTrigger(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}
			
		/// <summary>
		/// Gets Transition instance playing 'Transition' role.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName = "TransitionTrigger", PropertyDisplayNameKey = "JALMERA.ObnoRex.GameDefinitionDSL.TransitionHasTransitionTrigger/Transition.PropertyDisplayName", Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.One)]
        [global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.TransitionHasTransitionTrigger/Transition.Description", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
        [global::Microsoft.VisualStudio.Modeling.DomainObjectId("e6d8bcdf-677e-4486-8a04-b4d5b3d7acbb")]
        [global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("JALMERA.ObnoRex.GameDefinitionDSL.TransitionHasTransitionTrigger/Transition.DisplayName", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		public virtual global::JALMERA.ObnoRex.GameDefinitionDSL.Transition Transition
		{
			// DebuggerStepThrough makes the debugger step over this accessor, so stepping into the
			// property lands in the caller or the store code rather than here.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Asks the store which element plays the Transition role on this link. A direct
				// cast is used, so a null role player comes back as null, but an element of
				// another type would throw InvalidCastException instead of returning null.
				return ((global::JALMERA.ObnoRex.GameDefinitionDSL.Transition) ((global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, TransitionHasTransitionTrigger.TransitionDomainRoleId))));
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Moves this link's source end to the given Transition, while the same link object
				// keeps its TransitionTrigger. As with other store changes, this must run inside
				// an open store transaction.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, TransitionHasTransitionTrigger.TransitionDomainRoleId, value);
			}
		}

		/// <summary>
		/// Helper method for navigating from TransitionTrigger via link TransitionHasTransitionTrigger and role Transition.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::JALMERA.ObnoRex.GameDefinitionDSL.Transition GetTransition(global::JALMERA.ObnoRex.GameDefinitionDSL.TransitionTrigger element)
		{
			// The role id passed here is the role the argument itself plays (TransitionTrigger),
			// and the store returns the element at the opposite end. The as-cast gives null when
			// the trigger has no link or the linked element is not a Transition.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, global::JALMERA.ObnoRex.GameDefinitionDSL.TransitionHasTransitionTrigger.TransitionTriggerDomainRoleId) as global::JALMERA.ObnoRex.GameDefinitionDSL.Transition;
		}

		/// <summary>
		/// Helper method for re-pointing TransitionHasTransitionTrigger to a new TransitionTrigger.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetTransition(global::JALMERA.ObnoRex.GameDefinitionDSL.TransitionTrigger element, global::JALMERA.ObnoRex.GameDefinitionDSL.Transition newTransition)
		{
			// Starts from the trigger's side and sets its opposite end to newTransition. So this
			// changes which Transition owns the given trigger, not which trigger a Transition has.
			// It is a store change and needs an open transaction.
			global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, global::JALMERA.ObnoRex.GameDefinitionDSL.TransitionHasTransitionTrigger.TransitionTriggerDomainRoleId, newTransition);
		}

		/// <summary>
		/// Gets TransitionTrigger instance playing 'TransitionTrigger' role.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyName = "Transition", PropertyDisplayNameKey = "JALMERA.ObnoRex.GameDefinitionDSL.TransitionHasTransitionTrigger/TransitionTrigger.PropertyDisplayName", PropagatesDelete = true, PropagatesCopy = true, Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.One)]
        [global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.TransitionHasTransitionTrigger/TransitionTrigger.Description", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
        [global::Microsoft.VisualStudio.Modeling.DomainObjectId("83ed6668-4560-4544-87de-3df1f221684c")]
        [global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("JALMERA.ObnoRex.GameDefinitionDSL.TransitionHasTransitionTrigger/TransitionTrigger.DisplayName", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		public virtual global::JALMERA.ObnoRex.GameDefinitionDSL.TransitionTrigger TransitionTrigger
		{
			// Like the Transition accessors, these are stepped over by the debugger.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Reads the target end of this link through the TransitionTrigger role id. A null
				// player passes through the cast, while a wrong type throws.
				return ((global::JALMERA.ObnoRex.GameDefinitionDSL.TransitionTrigger) ((global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, TransitionHasTransitionTrigger.TransitionTriggerDomainRoleId))));
			}
			// The setter below re-points only the target end of this link instance.
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// After this call the same link joins its current Transition to the new trigger.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, TransitionHasTransitionTrigger.TransitionTriggerDomainRoleId, value);
			}
		}

		/// <summary>
		/// Helper method for navigating from Transition via link TransitionHasTransitionTrigger and role TransitionTrigger.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::JALMERA.ObnoRex.GameDefinitionDSL.TransitionTrigger GetTransitionTrigger(global::JALMERA.ObnoRex.GameDefinitionDSL.Transition element)
		{
			// Mirror of GetTransition: the argument plays the Transition role and the element at
			// the trigger end is returned. The result is null when the Transition has no linked
			// trigger.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, global::JALMERA.ObnoRex.GameDefinitionDSL.TransitionHasTransitionTrigger.TransitionDomainRoleId) as global::JALMERA.ObnoRex.GameDefinitionDSL.TransitionTrigger;
		}

		/// <summary>
		/// Helper method for re-pointing TransitionHasTransitionTrigger to a new Transition.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetTransitionTrigger(global::JALMERA.ObnoRex.GameDefinitionDSL.Transition element, global::JALMERA.ObnoRex.GameDefinitionDSL.TransitionTrigger newTransitionTrigger)
		{
			// Starts from the Transition's side and sets which TransitionTrigger it is linked to.
			// It is the counterpart of SetTransition and likewise needs a transaction.
			global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, global::JALMERA.ObnoRex.GameDefinitionDSL.TransitionHasTransitionTrigger.TransitionDomainRoleId, newTransitionTrigger);
		}

		/// <summary>
		/// Helper method for navigating from Transition via TransitionDomainRole to TransitionHasTransitionTrigger link instance.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::JALMERA.ObnoRex.GameDefinitionDSL.TransitionHasTransitionTrigger GetLinkToTransitionTrigger(global::JALMERA.ObnoRex.GameDefinitionDSL.Transition transitionInstance)
		{
			// Collects every link of this relationship in which transitionInstance plays the
			// Transition role, which means every link where it is the source.
			global::System.Collections.Generic.IList<TransitionHasTransitionTrigger> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::JALMERA.ObnoRex.GameDefinitionDSL.TransitionHasTransitionTrigger>(transitionInstance, TransitionHasTransitionTrigger.TransitionDomainRoleId);
			// The Transition role is declared with multiplicity One, so more than one link breaks
			// the model's rule. Debug.Assert only checks this in debug builds; in other builds the
			// first link is returned silently.
			global::System.Diagnostics.Debug.Assert(links.Count <= 1, "Multiplicity of Transition not obeyed.");
			// Zero links, for example a Transition not yet given a trigger, yields null rather
			// than an exception.
			if (links.Count == 0)
				return null;
			else
				return links[0];
		}

		/// <summary>
		/// Helper method for navigating from TransitionTrigger via TransitionTriggerDomainRole to TransitionHasTransitionTrigger link instance.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::JALMERA.ObnoRex.GameDefinitionDSL.TransitionHasTransitionTrigger GetLinkToTransition(global::JALMERA.ObnoRex.GameDefinitionDSL.TransitionTrigger transitionTriggerInstance)
		{
			// Collects every link in which the trigger is the target, which is the reverse
			// direction of GetLinkToTransitionTrigger.
			global::System.Collections.Generic.IList<TransitionHasTransitionTrigger> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::JALMERA.ObnoRex.GameDefinitionDSL.TransitionHasTransitionTrigger>(transitionTriggerInstance, TransitionHasTransitionTrigger.TransitionTriggerDomainRoleId);
			// The TransitionTrigger role is also multiplicity One, so at most one link is expected
			// here.
			global::System.Diagnostics.Debug.Assert(links.Count <= 1, "Multiplicity of TransitionTrigger not obeyed.");
			// With no link, null is returned. Otherwise links[0] is returned, which is also what
			// happens in non-debug builds when more than one link exists.
			if (links.Count == 0)
				return null;
			else
				return links[0];
		}
		#endregion

		#region Static helper methods
		/// <summary>
		/// Helper method for navigating from one instance of Transition to instances of TransitionHasTransitionTrigger.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<TransitionHasTransitionTrigger> GetLinks(global::JALMERA.ObnoRex.GameDefinitionDSL.Transition source, global::JALMERA.ObnoRex.GameDefinitionDSL.TransitionTrigger target)
		{
			// Matches are gathered into a new list, so the caller gets a snapshot of the links
			// that match at the time of the call.
			global::System.Collections.Generic.List<TransitionHasTransitionTrigger> links = new global::System.Collections.Generic.List<TransitionHasTransitionTrigger>();
			// Only links that start at source are scanned. Links that reach target from other
			// Transitions are never visited.
			foreach (TransitionHasTransitionTrigger link in global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<TransitionHasTransitionTrigger>(source, TransitionHasTransitionTrigger.TransitionDomainRoleId))
			{
				// The comparison calls target.Equals, so a null target throws
				// NullReferenceException even when source has no links to check.
				if ((target).Equals(link.TransitionTrigger))
				{
					// Every matching link is kept. Given the multiplicity, the result normally
					// holds zero or one link.
					links.Add(link);
				}
			}
			// The read-only wrapper stops callers from changing the list. An empty collection, not
			// null, means source and target are not linked.
			return links.AsReadOnly();
		}
		
		/// <summary>
		/// Helper method for navigating from one instance of Transition to an instance of TransitionHasTransitionTrigger.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::JALMERA.ObnoRex.GameDefinitionDSL.TransitionHasTransitionTrigger GetLink(global::JALMERA.ObnoRex.GameDefinitionDSL.Transition source, global::JALMERA.ObnoRex.GameDefinitionDSL.TransitionTrigger target)
		{
			// Same scan as GetLinks, but it stops at the first match instead of collecting them
			// all.
			global::System.Collections.Generic.IList<TransitionHasTransitionTrigger> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<TransitionHasTransitionTrigger>(source, TransitionHasTransitionTrigger.TransitionDomainRoleId);
			// Links are visited in the order the store returns them, so when duplicates exist the
			// earliest one wins.
			foreach (TransitionHasTransitionTrigger link in links)
			{
				// As in GetLinks, target is dereferenced here, so a null target throws
				// NullReferenceException whenever source has at least one link.
				if ((target).Equals(link.TransitionTrigger))
				{
					// Returns as soon as a match is found, without checking whether other matching
					// links exist.
					return link;
				}
			}
			// Null means no link from source ends at target. It also covers a source that has no
			// links at all.
			return null;
		}
	
		#endregion
	}
	#endregion
}
