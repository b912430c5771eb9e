// Stand-in for the Visual Studio DSL SDK (Microsoft.VisualStudio.Modeling): the attributes and enums that
// describe domain classes, relationships, roles, properties and rules to the store.
using System;

namespace Microsoft.VisualStudio.Modeling
{
	public enum DomainRoleOrder { Source = 0, Target = 1 }
	public enum Multiplicity { ZeroOne, One, ZeroMany, OneMany }
	public enum PropagatesCopyOption { DoNotPropagateCopy, PropagatesCopyToLinkOnly, PropagatesCopyToLinkAndOppositeRolePlayer }
	public enum DomainPropertyKind { Normal, Calculated, CustomStorage }
	public enum TimeToFire { Inline, LocalCommit, TopLevelCommit }

	[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = false)]
	public sealed class DomainObjectIdAttribute : Attribute
	{
		public DomainObjectIdAttribute(string id) { Id = new Guid(id); }
		public Guid Id { get; private set; }
	}

	/// <summary>
	/// Only IsEmbedding; the SDK's attribute also has AllowsDuplicates.
	/// </summary>
	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed class DomainRelationshipAttribute : Attribute
	{
		public bool IsEmbedding { get; set; }
	}

	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
	public sealed class DomainRoleAttribute : Attribute
	{
		public DomainRoleAttribute(DomainRoleOrder order) { Order = order; Multiplicity = Multiplicity.ZeroMany; }
		public DomainRoleOrder Order { get; private set; }
		public string PropertyName { get; set; }
		public string PropertyDisplayNameKey { get; set; }
		public Multiplicity Multiplicity { get; set; }
		public bool PropagatesDelete { get; set; }
		/// <summary>Either a bool or a PropagatesCopyOption, as the generated code of different template versions gives it.</summary>
		public object PropagatesCopy { get; set; }
	}

	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
	public sealed class DomainPropertyAttribute : Attribute
	{
		public DomainPropertyKind Kind { get; set; }
	}

	[AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
	public sealed class ElementNameAttribute : Attribute
	{
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = false)]
	public sealed class DomainModelOwnerAttribute : Attribute
	{
		public DomainModelOwnerAttribute(Type domainModelType) { DomainModelType = domainModelType; }
		public Type DomainModelType { get; private set; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = false)]
	public sealed class DependsOnDomainModelAttribute : Attribute
	{
		public DependsOnDomainModelAttribute(Type extendedDomainModelType) { ExtendedDomainModelType = extendedDomainModelType; }
		public Type ExtendedDomainModelType { get; private set; }
	}

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = true, Inherited = true)]
	public sealed class RuleOnAttribute : Attribute
	{
		public RuleOnAttribute(Type typeOfElement) { TypeOfElement = typeOfElement; FireTime = TimeToFire.TopLevelCommit; }
		public Type TypeOfElement { get; private set; }
		public TimeToFire FireTime { get; set; }
		public int Priority { get; set; }
		public bool InitiallyDisabled { get; set; }
	}
}
