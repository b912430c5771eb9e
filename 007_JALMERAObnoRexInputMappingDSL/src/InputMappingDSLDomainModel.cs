namespace JALMERA.ObnoRex.InputMappingDSL
{
	using Microsoft.VisualStudio.Modeling;
	using System;
	using Microsoft.VisualStudio.Modeling.Design;
	using System.Collections.Generic;
	using System.Diagnostics;
	using EnvDTE;


	#region InputMappingDSLDomainModel domain model

	/// <summary>
	/// Domain model InputMappingDSL
	/// Properties: <br/>
	/// <b>InputMapping::SourceButton</b> <br/>
	/// <b>InputMapping::TargetKey</b> <br/>
	/// <b>InputMappingCollection::Name</b> <br/>
	/// <b>InputMappingCollection::ApplyOnlyIfControllerIsDisconnected</b> <br/>
	/// <b>InputMappingCollection::TargetPlayers</b> <br/>
	/// <b>InputMappingCollection::Namespace</b> <br/>
	/// </summary>
	[CLSCompliant(true)]
	[DescriptionResource(@"JALMERA.ObnoRex.InputMappingDSL.InputMappingDSLDomainModel.Description", typeof(InputMappingDSLDomainModel), @"JALMERA.ObnoRex.InputMappingDSL.GeneratedCode.DomainModelResx")]
	[DisplayNameResource(@"JALMERA.ObnoRex.InputMappingDSL.InputMappingDSLDomainModel.DisplayName", typeof(InputMappingDSLDomainModel), @"JALMERA.ObnoRex.InputMappingDSL.GeneratedCode.DomainModelResx")]
	[DomainObjectId("dc3bc2d5-8370-42bd-9b27-47ed41ec6f31")]
	public class InputMappingDSLDomainModel : DomainModel
	{
		#region Constructor, domain model Id

		/// <summary>
		/// InputMappingDSLDomainModel domain model Id.
		/// </summary>
		public static readonly Guid DomainModelId = new Guid(0xdc3bc2d5, 0x8370, 0x42bd, 0x9b, 0x27, 0x47, 0xed, 0x41, 0xec, 0x6f, 0x31);
		/// <summary>
		/// Base name for ResourceManager.
		/// </summary>
		public const string ResourceBaseName = @"JALMERA.ObnoRex.InputMappingDSL.GeneratedCode.DomainModelResx";

		/// <summary>
		/// InputMappingDSLDomainModel domain model constructor.
		/// </summary>
		public InputMappingDSLDomainModel(Store store)
			: base(store, DomainModelId)
		{
		}

		#endregion

		#region Generated model composition methods

		/// <summary>
		/// Gets generated domain types.
		/// </summary>
		/// <returns>List of types.</returns>
		protected sealed override Type[] GetGeneratedDomainModelTypes()
		{
			// The order here only lists the generated classes for the store; creation dispatch
			// goes through createElementMap, not this array's positions.
			return new Type[]
				{
					typeof(InputMapping),
					typeof(InputMappingCollection),
					typeof(InputMappingCollectionHasInputMappings),
				};
		}

		/// <summary>
		/// Gets generated DomainProperty infos.
		/// </summary>
		/// <returns>Array of DomainMemberInfo.</returns>
		protected sealed override DomainModel.DomainMemberInfo[] GetGeneratedDomainProperties()
		{
			// Each entry ties a property name and id to its handler; the names must match the
			// generated properties or the store cannot bind them.
			return new DomainModel.DomainMemberInfo[]
				{
					new DomainModel.DomainMemberInfo(typeof(InputMapping), "SourceButton", InputMapping.SourceButtonDomainPropertyId, typeof(InputMapping.SourceButtonPropertyHandler)),
					new DomainModel.DomainMemberInfo(typeof(InputMapping), "TargetKey", InputMapping.TargetKeyDomainPropertyId, typeof(InputMapping.TargetKeyPropertyHandler)),
					new DomainModel.DomainMemberInfo(typeof(InputMappingCollection), "Name", InputMappingCollection.NameDomainPropertyId, typeof(InputMappingCollection.NamePropertyHandler)),
					new DomainModel.DomainMemberInfo(typeof(InputMappingCollection), "ApplyOnlyIfControllerIsDisconnected", InputMappingCollection.ApplyOnlyIfControllerIsDisconnectedDomainPropertyId, typeof(InputMappingCollection.ApplyOnlyIfControllerIsDisconnectedPropertyHandler)),
					new DomainModel.DomainMemberInfo(typeof(InputMappingCollection), "TargetPlayers", InputMappingCollection.TargetPlayersDomainPropertyId, typeof(InputMappingCollection.TargetPlayersPropertyHandler)),
					new DomainModel.DomainMemberInfo(typeof(InputMappingCollection), "Namespace", InputMappingCollection.NamespaceDomainPropertyId, typeof(InputMappingCollection.NamespacePropertyHandler)),
				};
		}

		/// <summary>
		/// Gets generated DomainRole infos.
		/// </summary>
		/// <returns>Array of DomainRolePlayerInfo.</returns>
		protected sealed override DomainModel.DomainRolePlayerInfo[] GetGeneratedDomainRoles()
		{
			// Both ends of the one embedding relationship are registered, so the store knows the
			// collection role and the mapping role.
			return new DomainModel.DomainRolePlayerInfo[]
				{
					new DomainModel.DomainRolePlayerInfo(typeof(InputMappingCollectionHasInputMappings), "InputMappingCollection", InputMappingCollectionHasInputMappings.InputMappingCollectionDomainRoleId),
					new DomainModel.DomainRolePlayerInfo(typeof(InputMappingCollectionHasInputMappings), "InputMapping", InputMappingCollectionHasInputMappings.InputMappingDomainRoleId),
				};
		}
		#endregion
		#region Factory methods

		/// <summary>
		/// Creates an element of specified type.
		/// </summary>
		/// <param name="partition">Partition where element is to be created.</param>
		/// <param name="elementType">Element type. Must be one of types returned by GetGeneratedDomainModelTypes() method.</param>
		/// <param name="propertyAssignments">Property assignments for the new element.</param>
		/// <returns>Created element.</returns>
		public sealed override ModelElement CreateElement(Partition partition, Type elementType, PropertyAssignment[] propertyAssignments)
		{
			// Checked first because the dictionary lookup below would throw on a null key with a
			// less useful message.
			if (elementType == null)
				throw new ArgumentNullException("elementType");
			// The map is built lazily on first use and shared by all instances; the check and fill
			// are not locked, so two threads racing here could both add.
			if (createElementMap == null)
			{
				// Capacity 2 matches the two element types; links are kept in a separate map
				// because they are built with role assignments.
				createElementMap = new Dictionary<Type, int>(2);
				createElementMap.Add(typeof(InputMapping), 0);
				createElementMap.Add(typeof(InputMappingCollection), 1);
			}
			int index;
			// A type outside the map, including a subclass of a listed type, is rejected, since
			// the lookup is on the exact type.
			if (!createElementMap.TryGetValue(elementType, out index))
			{
				// The message text comes from the resources and is formatted with the current
				// culture, so it is localized for the user.
				string message = string.Format(System.Globalization.CultureInfo.CurrentCulture, InputMappingDSLDomainModel.SingletonResourceManager.GetString("UnrecognizedElementType"), elementType.Name);
				throw new ArgumentException(message, "elementType");
			}
			// The indexes must stay in step with the values added to the map; an index with no
			// case falls through to null.
			switch (index)
			{
			case 0: return new InputMapping(partition, propertyAssignments);
			case 1: return new InputMappingCollection(partition, propertyAssignments);
			}
			// Reached only if the map holds an index that has no case below.
			return null;
		}

		/// <summary>
		/// Creates an element link of specified type.
		/// </summary>
		/// <param name="partition">Partition where element is to be created.</param>
		/// <param name="elementLinkType">Element link type. Must be one of types returned by GetGeneratedDomainModelTypes() method.</param>
		/// <param name="roleAssignments">Initial role assignments.</param>
		/// <param name="propertyAssignments">Property assignments for the new element.</param>
		/// <returns>Created element link, or null if there were existing element links and new element link was not created.</returns>
		public sealed override ElementLink CreateElementLink(Partition partition, Type elementLinkType, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
		{
			// Both arguments are checked before the lookup, because the link constructor needs
			// role assignments.
			if (elementLinkType == null)
				throw new ArgumentNullException("elementLinkType");
			if (roleAssignments == null)
				throw new ArgumentNullException("roleAssignments");
			// Same lazy, unlocked cache as createElementMap, holding the single relationship type.
			if (createElementLinkMap == null)
			{
				createElementLinkMap = new Dictionary<Type, int>(1);
				createElementLinkMap.Add(typeof(InputMappingCollectionHasInputMappings), 0x0);
			}
			int index;
			if (!createElementLinkMap.TryGetValue(elementLinkType, out index))
			{
				string message = string.Format(System.Globalization.CultureInfo.CurrentCulture, InputMappingDSLDomainModel.SingletonResourceManager.GetString("UnrecognizedElementLinkType"), elementLinkType.Name);
				throw new ArgumentException(message, "elementLinkType");
			}
			// Index 0 is the only value placed in the map, so this switch has one case.
			switch (index)
			{
			case 0: return new InputMappingCollectionHasInputMappings(partition, roleAssignments, propertyAssignments);
			}
			// Reached only if the link map holds an index with no matching case.
			return null;
		}

		#endregion

		#region Resource manager

		/// <summary>
		/// The ResourceManager instance shared by the domain model.
		/// </summary>
		private static System.Resources.ResourceManager resourceManager;

		/// <summary>
		/// Gets ResourceManager object for the domain model.
		/// </summary>
		public override System.Resources.ResourceManager ResourceManager
		{
			[DebuggerStepThrough]
			get
			{
				return SingletonResourceManager;
			}
		}

		/// <summary>
		/// Gets shared ResourceManager object for the domain model.
		/// </summary>
		public static System.Resources.ResourceManager SingletonResourceManager
		{
			[DebuggerStepThrough]
			get
			{
				// Created on first access and then reused; an unlocked race can build a second
				// manager, which does no harm since both read the same resources.
				if (resourceManager == null)
				{
					resourceManager = new System.Resources.ResourceManager(InputMappingDSLDomainModel.ResourceBaseName, typeof(InputMappingDSLDomainModel).Assembly);
				}
				return resourceManager;
			}
		}
		#endregion

		#region Caches for IElementFactory.CreateElement method

		/// <summary>
		/// Element types cache for CreateElement method.
		/// </summary>
		private static System.Collections.Generic.Dictionary<System.Type, int> createElementMap;

		/// <summary>
		/// Element types cache for CreateElementLink method.
		/// </summary>
		private static System.Collections.Generic.Dictionary<System.Type, int> createElementLinkMap;
		#endregion

		#region Copy & Remove closures
		#region Copy & Remove closures support methods

		/// <summary>
		/// Gets an IElementVisitorFilter for the specified closure for this DomainModel.
		/// </summary>
		/// <param name="type">A ClosureType.</param>
		/// <param name="rootElements">An IList of selected root ModelElements.  When performing a custom copy, use the selected ModelElements at the beginning of the copy operation, since the PrototypeClosure may change during the copy operation.</param>
		/// <returns>An IElementVisitorFilter, or <see langword='null'/> to use the previously existing filter.</returns>
		public override IElementVisitorFilter GetClosureFilter(ClosureType type, ICollection<ModelElement> rootElements)
		{
			// Only copy and delete get custom filters; every other closure type falls back to the
			// base filter.
			switch (type)
			{
				case ClosureType.CopyClosure:
					return CopyClosure;
				case ClosureType.DeleteClosure:
					return DeleteClosure;
			}
			return base.GetClosureFilter(type, rootElements);
		}

		/// <summary>
		/// Gets an IElementVisitorFilter for a standalone CopyClosure.
		/// </summary>
		private static IElementVisitorFilter CopyClosure
		{
			get
			{
				// The filter is built once per process and shared by every store, so it must hold
				// no per-operation state.
				if (copyClosure == null)
				{
					// The chain wraps the copy filter, so further filters can be added to the
					// chain without changing callers.
					ChainingElementVisitorFilter filter = new ChainingElementVisitorFilter();
					filter.AddFilter(new InputMappingDSLCopyClosure());
					copyClosure = filter;
				}
				return copyClosure;
			}
		}
		/// <summary>
		/// Gets an IElementVisitorFilter for a standalone DeleteClosure.
		/// </summary>
		private static IElementVisitorFilter DeleteClosure
		{
			get
			{
				// Built and cached the same way as the copy closure.
				if (removeClosure == null)
				{
					ChainingElementVisitorFilter filter = new ChainingElementVisitorFilter();
					filter.AddFilter(new InputMappingDSLDeleteClosure());
					removeClosure = filter;
				}
				return removeClosure;
			}
		}
		
		/// <summary>
		/// CopyClosure cache
		/// </summary>
		private static IElementVisitorFilter copyClosure;
		/// <summary>
		/// RemoveClosure cache
		/// </summary>
		private static IElementVisitorFilter removeClosure;
		#endregion
		#endregion
	}
	#endregion // InputMappingDSLDomainModel domain model
}
