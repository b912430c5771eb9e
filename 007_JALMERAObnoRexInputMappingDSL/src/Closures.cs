namespace JALMERA.ObnoRex.InputMappingDSL
{
	#region InputMappingDSLCopyClosure
	using Microsoft.VisualStudio.Modeling;
	using System;
	using System.Collections.Specialized;
	#region InputMappingDSLCopyClosureBase
	/// <summary>
	/// Element visitor filter copy closure. Includes all related
	/// model elements in InputMappingDSL that are
	/// marked for propagating copy.
	/// </summary>
	public class InputMappingDSLCopyClosureBase : IElementVisitorFilter
	{
		#region Constructor

		/// <summary>
		/// Copy closure constructor.
		/// </summary>
		public InputMappingDSLCopyClosureBase()
		{
			// Only the mapping role of the embedding is followed, so copying a collection carries
			// its mappings along with it.
			DomainRoles.Add(InputMappingCollectionHasInputMappings.InputMappingDomainRoleId, true);
		}
		#endregion

		/// <summary>
		/// Cached collection of roles to be followed by this closure.
		/// </summary>
		private HybridDictionary DomainRoles
		{
			get
			{
				// Lazily created so the constructor's Add always has a dictionary to write into.
				if (domainRoles == null)
				{
					domainRoles = new HybridDictionary();
				}
				return domainRoles;
			}
		}

		/// <summary>
		/// This collection contains cached visit results.
		/// </summary>
		private HybridDictionary domainRoles;


		/// <summary>
		/// Element visitor method.
		/// </summary>
		/// <param name="walker">Element walker instance.</param>
		/// <param name="sourceElement">Source model element instance.</param>
		/// <param name="sourceRoleInfo">Source role info.</param>
		/// <param name="domainRelationshipInfo">Domain relationship info.</param>
		/// <param name="targetRelationship">Relationship to be visited.</param>
		/// <returns>True if related element is to be visited, false otherwise.</returns>
		public virtual VisitorFilterResult ShouldVisitRelationship(ElementWalker walker, ModelElement sourceElement, DomainRoleInfo sourceRoleInfo, DomainRelationshipInfo domainRelationshipInfo, ElementLink targetRelationship)
		{
			if(sourceRoleInfo == null) throw new ArgumentNullException("sourceRoleInfo");
			// Roles not in the set return DoNotCare rather than No, so other filters in the chain
			// still decide.
			return DomainRoles.Contains(sourceRoleInfo.OppositeDomainRole.Id) ? VisitorFilterResult.Yes : VisitorFilterResult.DoNotCare;
		}
		/// <summary>
		/// Element visitor method.
		/// </summary>
		/// <param name="walker">Element walker instance.</param>
		/// <param name="sourceElement">Source model element instance.</param>
		/// <param name="elementLink">Element link model element instance.</param>
		/// <param name="targetDomainRole">Target role to be visited.</param>
		/// <param name="targetRolePlayer">Target element to be visited.</param>
		/// <returns>True if related element is to be visited, false otherwise.</returns>
		public virtual VisitorFilterResult ShouldVisitRolePlayer(ElementWalker walker, ModelElement sourceElement, ElementLink elementLink, DomainRoleInfo targetDomainRole, ModelElement targetRolePlayer)
		{
			// The role being entered is checked against the same set, so the walk reaches mappings
			// from their collection.
			if(targetDomainRole == null) throw new ArgumentNullException("targetDomainRole");
			return DomainRoles.Contains(targetDomainRole.Id) ? VisitorFilterResult.Yes : VisitorFilterResult.DoNotCare;
		}
	}
	#endregion // InputMappingDSLCopyClosureBase

	/// <summary>
	/// Copy closure for InputMappingDSL.
	/// </summary>
	[CLSCompliant(true)]
	public class InputMappingDSLCopyClosure : InputMappingDSLCopyClosureBase, IElementVisitorFilter
	{
		/// <summary>
		/// Copy closure constructor.
		/// </summary>
		public InputMappingDSLCopyClosure()
		{
		}
	}
	#endregion // InputMappingDSLCopyClosure
}
namespace JALMERA.ObnoRex.InputMappingDSL
{
	#region InputMappingDSLDeleteClosure
	using Microsoft.VisualStudio.Modeling;
	using System;
	using System.Collections.Specialized;
	#region InputMappingDSLDeleteClosureBase
	/// <summary>
	/// Element visitor filter delete closure. Includes all related
	/// model elements in InputMappingDSL that are
	/// marked for propagating delete.
	/// </summary>
	public class InputMappingDSLDeleteClosureBase : IElementVisitorFilter
	{
		#region Constructor

		/// <summary>
		/// Delete closure constructor.
		/// </summary>
		public InputMappingDSLDeleteClosureBase()
		{
			// Deleting a collection also deletes its embedded mappings through this role.
			DomainRoles.Add(InputMappingCollectionHasInputMappings.InputMappingDomainRoleId, true);
		}
		#endregion

		/// <summary>
		/// Cached collection of roles to be followed by this closure.
		/// </summary>
		private HybridDictionary DomainRoles
		{
			get
			{
				if (domainRoles == null)
				{
					domainRoles = new HybridDictionary();
				}
				return domainRoles;
			}
		}

		/// <summary>
		/// This collection contains cached visit results.
		/// </summary>
		private HybridDictionary domainRoles;


		/// <summary>
		/// Element visitor method.
		/// </summary>
		/// <param name="walker">Element walker instance.</param>
		/// <param name="sourceElement">Source model element instance.</param>
		/// <param name="sourceRoleInfo">Source role info.</param>
		/// <param name="domainRelationshipInfo">Domain relationship info.</param>
		/// <param name="targetRelationship">Relationship to be visited.</param>
		/// <returns>True if related element is to be visited, false otherwise.</returns>
		public virtual VisitorFilterResult ShouldVisitRelationship(ElementWalker walker, ModelElement sourceElement, DomainRoleInfo sourceRoleInfo, DomainRelationshipInfo domainRelationshipInfo, ElementLink targetRelationship)
		{
			// Every relationship is followed during delete, so any link touching a deleted element
			// is visited and removed with it.
			return VisitorFilterResult.Yes;
		}
		/// <summary>
		/// Element visitor method.
		/// </summary>
		/// <param name="walker">Element walker instance.</param>
		/// <param name="sourceElement">Source model element instance.</param>
		/// <param name="elementLink">Element link model element instance.</param>
		/// <param name="targetDomainRole">Target role to be visited.</param>
		/// <param name="targetRolePlayer">Target element to be visited.</param>
		/// <returns>True if related element is to be visited, false otherwise.</returns>
		public virtual VisitorFilterResult ShouldVisitRolePlayer(ElementWalker walker, ModelElement sourceElement, ElementLink elementLink, DomainRoleInfo targetDomainRole, ModelElement targetRolePlayer)
		{
			if(targetDomainRole == null) throw new ArgumentNullException("targetDomainRole");
			// Only role players in the set are deleted with their parent; other elements stay in
			// the model.
			return DomainRoles.Contains(targetDomainRole.Id) ? VisitorFilterResult.Yes : VisitorFilterResult.DoNotCare;
		}
	}
	#endregion // InputMappingDSLDeleteClosureBase

	/// <summary>
	/// Delete closure for InputMappingDSL.
	/// </summary>
	[CLSCompliant(true)]
	public class InputMappingDSLDeleteClosure : InputMappingDSLDeleteClosureBase, IElementVisitorFilter
	{
		/// <summary>
		/// Delete closure constructor.
		/// </summary>
		public InputMappingDSLDeleteClosure()
		{
		}
	}
	#endregion // InputMappingDSLDeleteClosure
}
