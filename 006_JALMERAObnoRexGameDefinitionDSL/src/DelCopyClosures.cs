using System;
using System.Collections.Specialized;


using Microsoft.VisualStudio.Modeling;

namespace JALMERA.ObnoRex.GameDefinitionDSL
{
	/// <summary>
	/// Class to be used for "copy closures": decides which relationships 
	/// and elements (related to other elements, transitively) are to be copied 
	/// as part of the "copy element" operation.
	///
	/// Relationships and role players whose role is one of the roles
	/// registered in the constructor are visited; all others are left
	/// to the default decision.
    /// Registered roles: GameHasScreens.Screen and
    /// TransitionHasTransitionTrigger.TransitionTrigger.
    /// A more specific subclass should override methods with the model rule
	/// required.
	/// </summary>
	public class GameDefinitionDSLCopyClosureBase :
		IElementVisitorFilter
	{
	    /// <summary>
	    /// Default constructor adds initial rule collection
	    /// </summary>
	    public GameDefinitionDSLCopyClosureBase()
	    {
            // A relationship or role player is copied along only when its role id is in this set;
            // every other role gets DoNotCare and is left to the default decision of the walker.
            DomainRoles.Add( // Include role 'GameHasScreens'.'Screen'
			GameHasScreens.ScreenDomainRoleId, true);
            // Transition triggers are listed so that copying a transition carries its trigger with
            // it instead of leaving the copy without one.
            DomainRoles.Add( // Include role 'TransitionHasTransitionTrigger'.'TransitionTrigger'
			TransitionHasTransitionTrigger.TransitionTriggerDomainRoleId, true);
	    }

		/// <summary>
		/// Called when deciding whether to visit a relationship. Bool return
		/// is the whether or not to visit the relationship.
		/// </summary>
		/// <param name="walker">element walker</param>
		/// <param name="sourceElement">source model element</param>
		/// <param name="sourceRoleInfo">role played by the source via the relationship</param>
		/// <param name="domainRelationshipInfo">domain relationship</param>
		/// <param name="targetRelationship">relationship for consideration</param>
		/// <returns>true if relationship should be visited</returns>
		public virtual VisitorFilterResult ShouldVisitRelationship(ElementWalker walker, ModelElement sourceElement, DomainRoleInfo sourceRoleInfo, DomainRelationshipInfo domainRelationshipInfo, ElementLink targetRelationship)
		{
			// The id of the role opposite the source role is the key looked up below, so a null role cannot be
			// decided and is rejected.
			if (sourceRoleInfo == null)
			{
				throw new ArgumentNullException("sourceRoleInfo");
			}
			// Yes forces the visit, while DoNotCare defers to other filters and to the default
			// instead of forbidding the visit.
			return DomainRoles.Contains(sourceRoleInfo.OppositeDomainRole.Id) ? VisitorFilterResult.Yes : VisitorFilterResult.DoNotCare;
		}

		/// <summary>
		/// Called when deciding whether to visit a related element. Bool return
		/// is the whether or not to visit the related element.
		/// </summary>
		/// <param name="walker">element walker</param>
		/// <param name="sourceElement">source model element</param>
		/// <param name="elementLink">relationship between original element and related element</param>
		/// <param name="targetDomainRole">role played by the target element</param>
		/// <param name="targetRolePlayer">element for consideration</param>
		/// <returns>true if target element should be visited</returns>
		public virtual VisitorFilterResult ShouldVisitRolePlayer(ElementWalker walker, ModelElement sourceElement, ElementLink elementLink, DomainRoleInfo targetDomainRole, ModelElement targetRolePlayer)
		{
			if (targetDomainRole == null)
			{
				throw new ArgumentNullException("targetDomainRole");
			}
			// A role player reached through a listed role is copied too, and then walked in turn,
			// so the copy spreads transitively along registered roles.
			return DomainRoles.Contains(targetDomainRole.Id) ? VisitorFilterResult.Yes : VisitorFilterResult.DoNotCare;
		}

		/// <summary>
		/// The dictionary is created lazily on first use; values are only placeholders and
		/// membership alone is what is checked.
		/// </summary>
		private HybridDictionary DomainRoles
		{
			get
			{
				if (this.domainRoles == null)
				{
				    this.domainRoles = new HybridDictionary();
				}
				return this.domainRoles;
			}
		}

		private HybridDictionary domainRoles;
	}

    /// <summary>
    /// Delete closure sub-class
    /// </summary>
	[CLSCompliant(true)]
	public class GameDefinitionDSLDeleteClosure :
		GameDefinitionDSLDeleteClosureBase
	{
	}

    /// <summary>
    /// Copy closure sub-class
    /// </summary>
	[CLSCompliant(true)]
	public class GameDefinitionDSLCopyClosure :
		GameDefinitionDSLCopyClosureBase
	{
	}
	/// <summary>
	/// Class to be used for "delete closures": decides which relationships 
	/// and elements (related to other elements, transitively) are to be deleted 
	/// as part of the "delete element" operation.
	///
	/// Every relationship is visited; role players are visited when their
	/// role is one of the roles registered in the constructor, all others
	/// are left to the default decision.
    /// Registered roles: GameHasScreens.Screen and
    /// TransitionHasTransitionTrigger.TransitionTrigger.
    /// A more specific subclass should override methods with the model rule
	/// required.
	/// </summary>
	public class GameDefinitionDSLDeleteClosureBase :
		IElementVisitorFilter
	{
	    /// <summary>
	    /// Default constructor adds initial rule collection
	    /// </summary>
	    public GameDefinitionDSLDeleteClosureBase()
	    {
            // Deleting a game deletes its screens, and deleting a transition deletes its trigger,
            // because these roles are registered here.
            DomainRoles.Add( // Include role 'GameHasScreens'.'Screen'
			GameHasScreens.ScreenDomainRoleId, true);
            DomainRoles.Add( // Include role 'TransitionHasTransitionTrigger'.'TransitionTrigger'
			TransitionHasTransitionTrigger.TransitionTriggerDomainRoleId, true);
	    }

		/// <summary>
		/// Called when deciding whether to visit a relationship. Bool return
		/// is the whether or not to visit the relationship.
		/// </summary>
		/// <param name="walker">element walker</param>
		/// <param name="sourceElement">source model element</param>
		/// <param name="sourceRoleInfo">role played by the source via the relationship</param>
		/// <param name="domainRelationshipInfo">domain relationship</param>
		/// <param name="targetRelationship">relationship for consideration</param>
		/// <returns>true if relationship should be visited</returns>
		public virtual VisitorFilterResult ShouldVisitRelationship(ElementWalker walker, ModelElement sourceElement, DomainRoleInfo sourceRoleInfo, DomainRelationshipInfo domainRelationshipInfo, ElementLink targetRelationship)
		{
			// Every relationship is walked on delete, so links to a deleted element go with it
			// even when their far ends are kept.
			return VisitorFilterResult.Yes;
		}

		/// <summary>
		/// Called when deciding whether to visit a related element. Bool return
		/// is the whether or not to visit the related element.
		/// </summary>
		/// <param name="walker">element walker</param>
		/// <param name="sourceElement">source model element</param>
		/// <param name="elementLink">relationship between original element and related element</param>
		/// <param name="targetDomainRole">role played by the target element</param>
		/// <param name="targetRolePlayer">element for consideration</param>
		/// <returns>true if target element should be visited</returns>
		public virtual VisitorFilterResult ShouldVisitRolePlayer(ElementWalker walker, ModelElement sourceElement, ElementLink elementLink, DomainRoleInfo targetDomainRole, ModelElement targetRolePlayer)
		{
			if (targetDomainRole == null)
			{
				throw new ArgumentNullException("targetDomainRole");
			}
			// Only targets in registered roles are deleted with the source; other linked elements
			// get DoNotCare and are left to the default decision.
			return DomainRoles.Contains(targetDomainRole.Id) ? VisitorFilterResult.Yes : VisitorFilterResult.DoNotCare;
		}

		private HybridDictionary DomainRoles
		{
			get
			{
				if (this.domainRoles == null)
				{
				    this.domainRoles = new HybridDictionary();
				}
				return this.domainRoles;
			}
		}

		private HybridDictionary domainRoles;
	}
}
