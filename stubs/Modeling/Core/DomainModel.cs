// Stand-in for the Visual Studio DSL SDK (Microsoft.VisualStudio.Modeling): DomainModel (the generated
// domain model's base: its registered types, properties, roles and factories) and CoreDomainModel.
using System;
using System.Collections.Generic;
using System.Resources;

namespace Microsoft.VisualStudio.Modeling
{
	public abstract class DomainModel
	{
		private readonly Store store;
		private readonly Guid domainModelId;

		protected DomainModel(Store store, Guid domainModelId)
		{
			if (store == null) throw new ArgumentNullException("store");
			this.store = store;
			this.domainModelId = domainModelId;
		}

		public Store Store { get { return store; } }
		public Guid DomainModelId { get { return domainModelId; } }
		public DomainModelInfo DomainModelInfo { get { return store.DomainDataDirectory.GetDomainModel(domainModelId); } }

		public virtual ResourceManager ResourceManager { get { return null; } }

		protected virtual Type[] GetGeneratedDomainModelTypes() { return Type.EmptyTypes; }
		protected virtual Type[] GetCustomDomainModelTypes() { return Type.EmptyTypes; }
		protected virtual DomainMemberInfo[] GetGeneratedDomainProperties() { return new DomainMemberInfo[0]; }
		protected virtual DomainRolePlayerInfo[] GetGeneratedDomainRoles() { return new DomainRolePlayerInfo[0]; }

		internal Type[] GeneratedTypes { get { return GetGeneratedDomainModelTypes() ?? Type.EmptyTypes; } }
		internal Type[] CustomTypes { get { return GetCustomDomainModelTypes() ?? Type.EmptyTypes; } }
		internal DomainMemberInfo[] GeneratedProperties { get { return GetGeneratedDomainProperties() ?? new DomainMemberInfo[0]; } }
		internal DomainRolePlayerInfo[] GeneratedRoles { get { return GetGeneratedDomainRoles() ?? new DomainRolePlayerInfo[0]; } }

		public virtual ModelElement CreateElement(Partition partition, Type elementType, PropertyAssignment[] propertyAssignments)
		{
			throw new ArgumentException("The domain model " + GetType().Name + " does not create " + elementType.Name, "elementType");
		}

		public virtual ElementLink CreateElementLink(Partition partition, Type elementLinkType, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
		{
			throw new ArgumentException("The domain model " + GetType().Name + " does not create " + elementLinkType.Name, "elementLinkType");
		}

		/// <summary>The filter a closure of the given type walks with; null leaves it to the role settings.</summary>
		public virtual IElementVisitorFilter GetClosureFilter(ClosureType type, ICollection<ModelElement> rootElements)
		{
			return null;
		}

		public sealed class DomainMemberInfo
		{
			public DomainMemberInfo(Type implementationClass, string propertyName, Guid domainPropertyId, Type propertyHandlerType)
			{
				ImplementationClass = implementationClass;
				PropertyName = propertyName;
				DomainPropertyId = domainPropertyId;
				PropertyHandlerType = propertyHandlerType;
			}
			public Type ImplementationClass { get; private set; }
			public string PropertyName { get; private set; }
			public Guid DomainPropertyId { get; private set; }
			public Type PropertyHandlerType { get; private set; }
		}

		public sealed class DomainRolePlayerInfo
		{
			public DomainRolePlayerInfo(Type implementationClass, string propertyName, Guid domainRoleId)
			{
				ImplementationClass = implementationClass;
				PropertyName = propertyName;
				DomainRoleId = domainRoleId;
			}
			public Type ImplementationClass { get; private set; }
			public string PropertyName { get; private set; }
			public Guid DomainRoleId { get; private set; }
		}
	}

	/// <summary>The domain model every store loads first; it registers ModelElement and ElementLink.</summary>
	[DomainObjectId("5a1b2e0a-55d0-4c3e-9c0d-1f6a7c3b0001")]
	public class CoreDomainModel : DomainModel
	{
		public static readonly Guid DomainModelId = new Guid("5a1b2e0a-55d0-4c3e-9c0d-1f6a7c3b0001");

		public CoreDomainModel(Store store) : base(store, DomainModelId) { }

		protected override Type[] GetGeneratedDomainModelTypes()
		{
			return new Type[] { typeof(ModelElement), typeof(ElementLink), typeof(ExtensionElement) };
		}
	}
}
