// Stand-in for the Visual Studio DSL SDK (Microsoft.VisualStudio.Modeling): closure filters and the walker
// type they are handed.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Microsoft.VisualStudio.Modeling
{
	public enum ClosureType { CopyClosure, DeleteClosure }

	public enum VisitorFilterResult { DoNotCare, Yes, Never }

	public interface IElementVisitorFilter
	{
		VisitorFilterResult ShouldVisitRelationship(ElementWalker walker, ModelElement sourceElement, DomainRoleInfo sourceRoleInfo, DomainRelationshipInfo domainRelationshipInfo, ElementLink targetRelationship);
		VisitorFilterResult ShouldVisitRolePlayer(ElementWalker walker, ModelElement sourceElement, ElementLink elementLink, DomainRoleInfo targetDomainRole, ModelElement targetRolePlayer);
	}

	/// <summary>Asks each of its filters in turn: Never wins, then Yes, else DoNotCare.</summary>
	public class ChainingElementVisitorFilter : IElementVisitorFilter
	{
		private readonly List<IElementVisitorFilter> filters = new List<IElementVisitorFilter>();

		public ChainingElementVisitorFilter() { }

		public void AddFilter(IElementVisitorFilter filter)
		{
			if (filter == null) throw new ArgumentNullException("filter");
			filters.Add(filter);
		}

		private static VisitorFilterResult Combine(IEnumerable<VisitorFilterResult> results)
		{
			VisitorFilterResult combined = VisitorFilterResult.DoNotCare;
			foreach (VisitorFilterResult result in results)
			{
				if (result == VisitorFilterResult.Never) return VisitorFilterResult.Never;
				if (result == VisitorFilterResult.Yes) combined = VisitorFilterResult.Yes;
			}
			return combined;
		}

		public virtual VisitorFilterResult ShouldVisitRelationship(ElementWalker walker, ModelElement sourceElement, DomainRoleInfo sourceRoleInfo, DomainRelationshipInfo domainRelationshipInfo, ElementLink targetRelationship)
		{
			return Combine(filters.Select(f => f.ShouldVisitRelationship(walker, sourceElement, sourceRoleInfo, domainRelationshipInfo, targetRelationship)).ToList());
		}

		public virtual VisitorFilterResult ShouldVisitRolePlayer(ElementWalker walker, ModelElement sourceElement, ElementLink elementLink, DomainRoleInfo targetDomainRole, ModelElement targetRolePlayer)
		{
			return Combine(filters.Select(f => f.ShouldVisitRolePlayer(walker, sourceElement, elementLink, targetDomainRole, targetRolePlayer)).ToList());
		}
	}

	/// <summary>The copy filter that follows the roles' PropagatesCopy settings.</summary>
	public class CopyClosureFilter : IElementVisitorFilter
	{
		public CopyClosureFilter() { }

		public virtual VisitorFilterResult ShouldVisitRelationship(ElementWalker walker, ModelElement sourceElement, DomainRoleInfo sourceRoleInfo, DomainRelationshipInfo domainRelationshipInfo, ElementLink targetRelationship)
		{
			DomainRoleInfo opposite = sourceRoleInfo == null ? null : sourceRoleInfo.OppositeDomainRole;
			return opposite != null && opposite.PropagatesCopy != PropagatesCopyOption.DoNotPropagateCopy ? VisitorFilterResult.Yes : VisitorFilterResult.DoNotCare;
		}

		public virtual VisitorFilterResult ShouldVisitRolePlayer(ElementWalker walker, ModelElement sourceElement, ElementLink elementLink, DomainRoleInfo targetDomainRole, ModelElement targetRolePlayer)
		{
			return targetDomainRole != null && targetDomainRole.PropagatesCopy == PropagatesCopyOption.PropagatesCopyToLinkAndOppositeRolePlayer ? VisitorFilterResult.Yes : VisitorFilterResult.DoNotCare;
		}
	}

	/// <summary>The core model's copy closure: adds nothing of its own to the role settings.</summary>
	public class CoreCopyClosure : CopyClosureFilter
	{
		public CoreCopyClosure() { }
	}

	/// <summary>The core model's delete closure: adds nothing of its own.</summary>
	public class CoreDeleteClosure : IElementVisitorFilter
	{
		public CoreDeleteClosure() { }

		public virtual VisitorFilterResult ShouldVisitRelationship(ElementWalker walker, ModelElement sourceElement, DomainRoleInfo sourceRoleInfo, DomainRelationshipInfo domainRelationshipInfo, ElementLink targetRelationship)
		{
			return VisitorFilterResult.DoNotCare;
		}

		public virtual VisitorFilterResult ShouldVisitRolePlayer(ElementWalker walker, ModelElement sourceElement, ElementLink elementLink, DomainRoleInfo targetDomainRole, ModelElement targetRolePlayer)
		{
			return VisitorFilterResult.DoNotCare;
		}
	}

	/// <summary>The walker a closure passes to its filters (no code here walks: the designers only declare filters).</summary>
	public class ElementWalker
	{
		public ElementWalker(IElementVisitorFilter filter)
		{
			if (filter == null) throw new ArgumentNullException("filter");
			Filter = filter;
		}

		public IElementVisitorFilter Filter { get; private set; }
	}
}
