using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
namespace JALMERA.FeatureModelDSL
{
	#region FeatureModelDSLDeleteClosureBase class
	/// <summary>
	/// DeleteClosureBase class for DomainModel FeatureModelDSL.
	/// </summary>
	[CLSCompliant(true)]
	public class FeatureModelDSLDeleteClosureBase : IElementVisitorFilter
	{
		#region Fields
		/// <summary>
		/// Keys are domain role Guids; a HybridDictionary suits the expected small number of
		/// cascading roles.
		/// </summary>
		private System.Collections.Specialized.HybridDictionary domainRoles;
		#endregion //Fields
		#region Constructors
		/// <summary>
		/// DeleteClosureBase constructor.
		/// </summary>
		public FeatureModelDSLDeleteClosureBase()
		{
			// Registers the element end of FeatureModelHasFeatureModelElements, so deleting a
			// feature model carries its contained elements into the deletion closure. The
			// dictionary is used as a set: only the key is read, and the value true is never
			// checked.
			DomainRoles.Add(FeatureModelHasFeatureModelElements.FeatureModelElementDomainRoleId, true);
		}
		#endregion //Constructors
		#region Methods
		/// <summary>
		/// Specifies whether or not to visit an element's relationship.
		/// </summary>
		/// <param name="walker">ElementWalker used to walk the deletion closure</param>
		/// <param name="sourceElement">ModelElement that is the source for the target relationship</param>
		/// <param name="sourceRoleInfo">DomainRoleInfo that is the role being played by the source element in the relationship.</param>
		/// <param name="domainRelationshipInfo">DomainRelationshipInfo that is the meta-class for the target relationship.</param>
		/// <param name="targetRelationship">ElementLink that is being considered for visit.</param>
		/// <returns>true to visit the target relationship, false to skip.</returns>
		public virtual VisitorFilterResult ShouldVisitRelationship(ElementWalker walker, ModelElement sourceElement, DomainRoleInfo sourceRoleInfo, DomainRelationshipInfo domainRelationshipInfo, ElementLink targetRelationship)
		{
			// Every link is walked; which role players join the closure is decided in
			// ShouldVisitRolePlayer.
			return VisitorFilterResult.Yes;
		}
		/// <summary>
		/// Specifies whether or not to visit an element's role player.
		/// </summary>
		/// <param name="walker">ElementWalker used to walk the deletion closure</param>
		/// <param name="sourceElement">ModelElement that is the source for the role player</param>
		/// <param name="elementLink">ElementLink that links the source element to the role player.</param>
		/// <param name="targetDomainRole">DomainRoleInfo that is the role being played by the role player element in the link.</param>
		/// <param name="targetRolePlayer">ModelElement that is the role player being considered for visit.</param>
		/// <returns>true to visit the role player, false to skip.</returns>
		public virtual VisitorFilterResult ShouldVisitRolePlayer(ElementWalker walker, ModelElement sourceElement, ElementLink elementLink, DomainRoleInfo targetDomainRole, ModelElement targetRolePlayer)
		{
			#region Safety
			// The role Id is needed for the lookup below, so a missing role is rejected up front
			// instead of failing as a null dereference.
			if (targetDomainRole == null)
				throw new ArgumentNullException("targetDomainRole");
			#endregion
			// Only roles registered in DomainRoles cascade a delete; every other role player
			// answers DoNotCare, which leaves the decision to any other filter the walker
			// consults, so an element reached that way is not pulled in by this filter alone.
			return (DomainRoles.Contains(targetDomainRole.Id)) ? VisitorFilterResult.Yes : VisitorFilterResult.DoNotCare;
		}
		#endregion //Methods
		#region Properties
		/// <summary>
		/// HybridDictionary of DomainRoles we should allow to cascade. Contains Guids for DomainRoles.
		/// </summary>
		private System.Collections.Specialized.HybridDictionary DomainRoles
		{
			get
			{
				// Created on first use, which lets the base constructor call Add before any field
				// is assigned. Not guarded for concurrent first access.
				if (domainRoles == null)
				{
					domainRoles = new System.Collections.Specialized.HybridDictionary();
				}
				return domainRoles;
			}
		}
		#endregion //Properties
	}
	#endregion // FeatureModelDSLDeleteClosureBase class

	#region FeatureModelDSLDeleteClosure class
	/// <summary>
	/// DeleteClosure class for DomainModel FeatureModelDSL.
	/// </summary>
	[CLSCompliant(true)]
	public class FeatureModelDSLDeleteClosure : FeatureModelDSLDeleteClosureBase, IElementVisitorFilter
	{
		#region Constructors
		/// <summary>
		/// DeleteClosure constructor.
		/// </summary>
		public FeatureModelDSLDeleteClosure() : base()
		{
		}
		#endregion //Constructors
	}
	#endregion // FeatureModelDSLDeleteClosure class

	#region FeatureModelDSLCopyClosureBase class
	/// <summary>
	/// CopyClosureBase class for DomainModel FeatureModelDSL.
	/// </summary>
	[CLSCompliant(true)]
	public class FeatureModelDSLCopyClosureBase : Microsoft.VisualStudio.Modeling.CopyClosureFilter, IElementVisitorFilter
	{
		#region Constructors
		/// <summary>
		/// CopyClosureBase constructor.
		/// </summary>
		public FeatureModelDSLCopyClosureBase() : base()
		{
		}
		#endregion //Constructors
	}
	#endregion // FeatureModelDSLCopyClosureBase class

	#region FeatureModelDSLCopyClosure class
	/// <summary>
	/// CopyClosure class for DomainModel FeatureModelDSL.
	/// </summary>
	[CLSCompliant(true)]
	public class FeatureModelDSLCopyClosure : FeatureModelDSLCopyClosureBase, IElementVisitorFilter
	{
		#region Constructors
		/// <summary>
		/// CopyClosure constructor.
		/// </summary>
		public FeatureModelDSLCopyClosure() : base()
		{
		}
		#endregion //Constructors
	}
	#endregion // FeatureModelDSLCopyClosure class
}
