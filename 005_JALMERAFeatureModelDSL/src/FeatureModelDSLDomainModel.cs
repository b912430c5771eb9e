/*
 * Registers a feature-model domain with the Microsoft.VisualStudio.Modeling store and serves as
 * its type catalog and factory. The reflection methods give the base DomainModel three things: the
 * element, link, shape, connector and rule types; every domain property; and every domain role.
 * CreateElement and CreateElementLink turn a requested Type into a new instance through lookup
 * tables that are built on first use. All static state is created on first use and then reused by
 * every instance: the two lookup maps, the resource manager and the two closure filters.
 * Construction passes the fixed model Id to the base and then sets up serialization for the same
 * store, while diagram fix-up rules are switched on or off separately through the static rule
 * helpers.
 */
namespace JALMERA.FeatureModelDSL
{
	#region Domain-specific code

	/// <summary>
	/// The domain model.
	/// </summary>
	[global::Microsoft.VisualStudio.Modeling.DependsOnDomainModel(typeof(global::Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurfaceDomainModel))]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel.Description", typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel), "JALMERA.FeatureModelDSL.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.DependsOnDomainModel(typeof(global::Microsoft.VisualStudio.Modeling.CoreDomainModel))]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("ebe8a96e-5b3d-4e67-9164-84bda2edccbd")]
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel.DisplayName", typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel), "JALMERA.FeatureModelDSL.GeneratedCode.DomainModelResx")]
	public class FeatureModelDSLDomainModel : global::Microsoft.VisualStudio.Modeling.DomainModel
	{
		#region Static domain model Id

		/// <summary>
		/// FeatureModelDSLDomainModel domain model Id.
		/// </summary>
		public static readonly global::System.Guid DomainModelId = new global::System.Guid("ebe8a96e-5b3d-4e67-9164-84bda2edccbd");

		#endregion

		#region Fields

		/// <summary>
		/// Maps each creatable element Type to a case index in CreateElement; stays null until the
		/// first CreateElement call fills it.
		/// </summary>
		private static global::System.Collections.Generic.Dictionary<global::System.Type, int> createElementMap;
		/// <summary>
		/// Plays the same role for link Types in CreateElementLink and is filled on that method's
		/// first call.
		/// </summary>
		private static global::System.Collections.Generic.Dictionary<global::System.Type, int> createElementLinkMap;
		/// <summary>
		/// Backing field for SingletonResourceManager; created on first access and then shared.
		/// </summary>
		private static global::System.Resources.ResourceManager resourceManager;
		/// <summary>
		/// Cached chain returned by CopyClosure; built once and shared by every instance of the
		/// domain model.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.IElementVisitorFilter copyClosure;
		/// <summary>
		/// Backing field for DeleteClosure; built once and shared by every instance.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.IElementVisitorFilter removeClosure;

		#endregion

	   	#region Constructor

		/// <summary>
		/// FeatureModelDSLDomainModel domain model constructor.
		/// </summary>
		public FeatureModelDSLDomainModel(global::Microsoft.VisualStudio.Modeling.Store store) : 
				base(store, DomainModelId)
		{
			// Runs after the base constructor has received the store and DomainModelId, so
			// serialization is prepared for that same store instance.
			this.InitializeSerialization(store);
		}

		#endregion

		#region Domain model reflection
		
		
		/// <summary>
		/// Lists the types the base DomainModel is told about: model elements (including
		/// FeatureModelElement, which has no factory case below), the three relationships, the
		/// diagram, connectors and shapes, and the three rule types toggled by EnableDiagramRules
		/// and DisableDiagramRules.
		/// </summary>
		protected sealed override global::System.Type[] GetGeneratedDomainModelTypes()
		{
			return new global::System.Type[] {
				typeof(Feature),
				typeof(Alternative),
				typeof(FeatureModelElement),
				typeof(FeatureModel),
				typeof(FeatureModelElementReferencesSubFeatureModelElements),
				typeof(Constrains),
				typeof(FeatureModelHasFeatureModelElements),
				typeof(FeatureModelDSLDiagram),
				typeof(ConnectConnector),
				typeof(ConstraintConnector),
				typeof(FeatureShape),
				typeof(AlternativeShape),
				typeof(FixUpDiagram),
				typeof(DecoratorPropertyChanged),
				typeof(ConnectorRolePlayerChanged)};
		}
		
		/// <summary>
		/// Each entry ties a declaring type and property name to that property's Id and
		/// value-handler type. The twelve entries cover five Feature properties, three Alternative
		/// properties, three FeatureModel properties and the one property on the Constrains link.
		/// </summary>
		protected sealed override global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo[] GetGeneratedDomainProperties()
		{
			return new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo[] {
					new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(Feature), "Name", Feature.NameDomainPropertyId, typeof(Feature.NamePropertyHandler)),
					new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(Feature), "Occurence", Feature.OccurenceDomainPropertyId, typeof(Feature.OccurencePropertyHandler)),
					new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(Feature), "Description", Feature.DescriptionDomainPropertyId, typeof(Feature.DescriptionPropertyHandler)),
					new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(Feature), "IsReference", Feature.IsReferenceDomainPropertyId, typeof(Feature.IsReferencePropertyHandler)),
					new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(Feature), "DefinitionFeatureModelFile", Feature.DefinitionFeatureModelFileDomainPropertyId, typeof(Feature.DefinitionFeatureModelFilePropertyHandler)),
					new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(Alternative), "Min", Alternative.MinDomainPropertyId, typeof(Alternative.MinPropertyHandler)),
					new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(Alternative), "Max", Alternative.MaxDomainPropertyId, typeof(Alternative.MaxPropertyHandler)),
					new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(Alternative), "MinMaxIntervalText", Alternative.MinMaxIntervalTextDomainPropertyId, typeof(Alternative.MinMaxIntervalTextPropertyHandler)),
					new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(FeatureModel), "Name", FeatureModel.NameDomainPropertyId, typeof(FeatureModel.NamePropertyHandler)),
					new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(FeatureModel), "Description", FeatureModel.DescriptionDomainPropertyId, typeof(FeatureModel.DescriptionPropertyHandler)),
					new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(FeatureModel), "ParentFeatureModelFile", FeatureModel.ParentFeatureModelFileDomainPropertyId, typeof(FeatureModel.ParentFeatureModelFilePropertyHandler)),
					new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainMemberInfo(typeof(Constrains), "Constraint", Constrains.ConstraintDomainPropertyId, typeof(Constrains.ConstraintPropertyHandler))};
		}
		
		/// <summary>
		/// Two entries per relationship, one for each end. Source and target are listed for
		/// FeatureModelElementReferencesSubFeatureModelElements and for Constrains, and the owning
		/// FeatureModel and owned FeatureModelElement are listed for
		/// FeatureModelHasFeatureModelElements.
		/// </summary>
		protected sealed override global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo[] GetGeneratedDomainRoles()
		{
			return new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo[] {
					new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo(typeof(FeatureModelElementReferencesSubFeatureModelElements), "SourceFeatureModelElement", FeatureModelElementReferencesSubFeatureModelElements.SourceFeatureModelElementDomainRoleId),
					new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo(typeof(FeatureModelElementReferencesSubFeatureModelElements), "TargetFeatureModelElement", FeatureModelElementReferencesSubFeatureModelElements.TargetFeatureModelElementDomainRoleId),
					new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo(typeof(Constrains), "SourceFeature", Constrains.SourceFeatureDomainRoleId),
					new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo(typeof(Constrains), "TargetFeature", Constrains.TargetFeatureDomainRoleId),
					new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo(typeof(FeatureModelHasFeatureModelElements), "FeatureModel", FeatureModelHasFeatureModelElements.FeatureModelDomainRoleId),
					new global::Microsoft.VisualStudio.Modeling.DomainModel.DomainRolePlayerInfo(typeof(FeatureModelHasFeatureModelElements), "FeatureModelElement", FeatureModelHasFeatureModelElements.FeatureModelElementDomainRoleId)};
		}

		#endregion

		#region Factory methods

		/// <summary>
		/// Creates an element of specified type.
		/// </summary>
		/// <param name="partition">A partition where an element is to be created.</param>
		/// <param name="elementType">Element type.</param>
		/// <param name="propertyAssignments">An array of property assignments to be performed as part of element creation.</param>
		/// <returns>Created element instance.</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "Default parameters are used for clarity.")]
		public sealed override global::Microsoft.VisualStudio.Modeling.ModelElement CreateElement(global::Microsoft.VisualStudio.Modeling.Partition partition, global::System.Type elementType, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
		{
			// Checked before the map lookup, since Dictionary.TryGetValue throws on a null key.
			if( elementType == null) throw new global::System.ArgumentNullException("elementType");
			// The map is built once, on the first call, and its indices must match the case labels
			// in the switch below.
			if (createElementMap == null)
			{
				createElementMap = new global::System.Collections.Generic.Dictionary<global::System.Type,int>(9);
				createElementMap.Add(typeof(JALMERA.FeatureModelDSL.Feature), 0);
				createElementMap.Add(typeof(JALMERA.FeatureModelDSL.Alternative), 1);
				createElementMap.Add(typeof(JALMERA.FeatureModelDSL.FeatureModel), 2);
				createElementMap.Add(typeof(JALMERA.FeatureModelDSL.FeatureModelDSLDiagram), 3);
				createElementMap.Add(typeof(JALMERA.FeatureModelDSL.ConnectConnector), 4);
				createElementMap.Add(typeof(JALMERA.FeatureModelDSL.ConstraintConnector), 5);
				createElementMap.Add(typeof(JALMERA.FeatureModelDSL.FeatureShape), 6);
				createElementMap.Add(typeof(JALMERA.FeatureModelDSL.AlternativeShape), 7);
			}
			int index;
			// Types outside the map are rejected here rather than created, such as
			// FeatureModelElement or the rule types listed in GetGeneratedDomainModelTypes.
			if (!createElementMap.TryGetValue(elementType, out index))
			{
				// The message comes from the UnrecognizedElementType resource, formatted in the
				// current culture with the type's short Name inserted.
				string message = string.Format(global::System.Globalization.CultureInfo.CurrentCulture, global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel.SingletonResourceManager.GetString("UnrecognizedElementType"), new object[] { elementType.Name });
				throw new global::System.ArgumentException(message, "elementType");
			}
			// Example: elementType typeof(Alternative) yields index 1 from the map, so case 1
			// returns new Alternative(partition, propertyAssignments). Neither partition nor
			// propertyAssignments is null-checked in this method.
			switch (index)
			{
				case 0: return new global::JALMERA.FeatureModelDSL.Feature(partition, propertyAssignments);
				case 1: return new global::JALMERA.FeatureModelDSL.Alternative(partition, propertyAssignments);
				case 2: return new global::JALMERA.FeatureModelDSL.FeatureModel(partition, propertyAssignments);
				case 3: return new global::JALMERA.FeatureModelDSL.FeatureModelDSLDiagram(partition, propertyAssignments);
				case 4: return new global::JALMERA.FeatureModelDSL.ConnectConnector(partition, propertyAssignments);
				case 5: return new global::JALMERA.FeatureModelDSL.ConstraintConnector(partition, propertyAssignments);
				case 6: return new global::JALMERA.FeatureModelDSL.FeatureShape(partition, propertyAssignments);
				case 7: return new global::JALMERA.FeatureModelDSL.AlternativeShape(partition, propertyAssignments);
				// Every index placed in the map has a case, so this branch is reached only if the
				// map and the switch fall out of step.
				default: return null;
			}
		}

		/// <summary>
		/// Creates an element link of specified type.
		/// </summary>
		/// <param name="partition">A partition where an element is to be created.</param>
		/// <param name="elementLinkType">ElementLink type.</param>
		/// <param name="roleAssignments">An array of role assignments to be performed as part of element creation.</param>
		/// <param name="propertyAssignments">An array of property assignments to be performed as part of element creation.</param>
		/// <returns>Created element instance.</returns>
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Design", "CA1026:DefaultParametersShouldNotBeUsed", Justification = "Default parameters are used for clarity.")]
		public sealed override global::Microsoft.VisualStudio.Modeling.ElementLink CreateElementLink(global::Microsoft.VisualStudio.Modeling.Partition partition, global::System.Type elementLinkType, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
		{
			// Both the link type and roleAssignments are required here, whereas
			// propertyAssignments is passed on without a check.
			if (elementLinkType == null) throw new global::System.ArgumentNullException("elementLinkType");
			if (roleAssignments == null) throw new global::System.ArgumentNullException("roleAssignments");
			// Built on first use like createElementMap, with three entries, one per relationship
			// type.
			if (createElementLinkMap == null)
			{
				createElementLinkMap = new global::System.Collections.Generic.Dictionary<global::System.Type,int>(3);
				createElementLinkMap.Add(typeof(JALMERA.FeatureModelDSL.FeatureModelElementReferencesSubFeatureModelElements), 0);
				createElementLinkMap.Add(typeof(JALMERA.FeatureModelDSL.Constrains), 1);
				createElementLinkMap.Add(typeof(JALMERA.FeatureModelDSL.FeatureModelHasFeatureModelElements), 2);
			}
			int index;
			// Only relationship types are keys, so asking for an element type such as
			// typeof(Feature) fails here.
			if (!createElementLinkMap.TryGetValue(elementLinkType, out index))
			{
				// Uses the same current-culture formatting as CreateElement, with the
				// UnrecognizedElementLinkType resource and the link type's short Name.
				string message = string.Format(global::System.Globalization.CultureInfo.CurrentCulture, global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel.SingletonResourceManager.GetString("UnrecognizedElementLinkType"), new object[] { elementLinkType.Name });
				throw new global::System.ArgumentException(message, "elementLinkType");
			}
			// Example: typeof(Constrains) maps to 1, so a new Constrains is built from the
			// partition, role assignments and property assignments.
			switch (index)
			{
				case 0: return new global::JALMERA.FeatureModelDSL.FeatureModelElementReferencesSubFeatureModelElements(partition, roleAssignments, propertyAssignments);
				case 1: return new global::JALMERA.FeatureModelDSL.Constrains(partition, roleAssignments, propertyAssignments);
				case 2: return new global::JALMERA.FeatureModelDSL.FeatureModelHasFeatureModelElements(partition, roleAssignments, propertyAssignments);
				default: return null;
			}
		}

		#endregion

		#region Resource manager

		/// <summary>
		/// The base name of the resource set for this package and the value of <see cref="FeatureModelDSLDomainModel.ResourceBaseName"/>.
		/// </summary>
		public const string ResourceBaseName = "JALMERA.FeatureModelDSL.GeneratedCode.DomainModelResx";
		
		/// <summary>
		/// The resource manager for this package.
		/// </summary>
		public override global::System.Resources.ResourceManager ResourceManager
		{
			// The instance property forwards to the static singleton, so instances and static
			// callers such as the factory error paths share one ResourceManager.
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return FeatureModelDSLDomainModel.SingletonResourceManager; }
		}

		/// <summary>
		/// Static accessor for the domain model's resource manager
		/// </summary>
		public static global::System.Resources.ResourceManager SingletonResourceManager
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get 
			{
				// The first access creates the manager, and every later access returns that same
				// object.
				if (FeatureModelDSLDomainModel.resourceManager == null)
				{
					// Resources are looked up under ResourceBaseName in the assembly that contains
					// this class.
					FeatureModelDSLDomainModel.resourceManager = new global::System.Resources.ResourceManager(FeatureModelDSLDomainModel.ResourceBaseName, typeof(FeatureModelDSLDomainModel).Assembly);
				}
				return FeatureModelDSLDomainModel.resourceManager;			
			}
		}
		
		#endregion
		
		#region Copy/Remove closures implementation

		/// <summary>
		/// ClosureType-based access to closures.
		/// </summary>
		public override global::Microsoft.VisualStudio.Modeling.IElementVisitorFilter GetClosureFilter(global::Microsoft.VisualStudio.Modeling.ClosureType type, global::System.Collections.Generic.ICollection<global::Microsoft.VisualStudio.Modeling.ModelElement> rootElements)
		{
			// Only the copy and delete closures are customized. For those two, rootElements is
			// ignored; it is used only by the base call.
			switch(type)
			{
				case global::Microsoft.VisualStudio.Modeling.ClosureType.CopyClosure:
					return FeatureModelDSLDomainModel.CopyClosure;
				case global::Microsoft.VisualStudio.Modeling.ClosureType.DeleteClosure:
					return FeatureModelDSLDomainModel.DeleteClosure;
			}
			
			// Any other ClosureType gets the base DomainModel's answer unchanged.
			return base.GetClosureFilter(type, rootElements);
		}
		
		/// <summary>
		/// The chained filter used when elements are copied.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.IElementVisitorFilter CopyClosure
		{
			get
			{
				// Built on the first request. The three filters are added in a fixed order: this
				// model's own copy closure first, then the core modeling closure, then the
				// design-surface closure.
				if (object.ReferenceEquals(FeatureModelDSLDomainModel.copyClosure, null))
				{
					global::Microsoft.VisualStudio.Modeling.ChainingElementVisitorFilter compositeClosure = new global::Microsoft.VisualStudio.Modeling.ChainingElementVisitorFilter();
					compositeClosure.AddFilter(new global::JALMERA.FeatureModelDSL.FeatureModelDSLCopyClosure());
					compositeClosure.AddFilter(new global::Microsoft.VisualStudio.Modeling.CoreCopyClosure());
					compositeClosure.AddFilter(new global::Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurfaceCopyClosure());
					// Stored only after all three filters have been added, so later calls receive
					// the finished chain.
					FeatureModelDSLDomainModel.copyClosure = compositeClosure;
				}
				
				return FeatureModelDSLDomainModel.copyClosure;
			}
		}
	
		/// <summary>
		/// The chained filter used when elements are deleted.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.IElementVisitorFilter DeleteClosure
		{
			get
			{
				// Mirrors CopyClosure with the delete closures in the same order, cached in
				// removeClosure and reused for every later delete request.
				if (object.ReferenceEquals(FeatureModelDSLDomainModel.removeClosure, null))
				{
					global::Microsoft.VisualStudio.Modeling.ChainingElementVisitorFilter compositeClosure = new global::Microsoft.VisualStudio.Modeling.ChainingElementVisitorFilter();
					compositeClosure.AddFilter(new global::JALMERA.FeatureModelDSL.FeatureModelDSLDeleteClosure());
					compositeClosure.AddFilter(new global::Microsoft.VisualStudio.Modeling.CoreDeleteClosure());
					compositeClosure.AddFilter(new global::Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurfaceDeleteClosure());
					FeatureModelDSLDomainModel.removeClosure = compositeClosure;
				}
				
				return FeatureModelDSLDomainModel.removeClosure;
			}
		}
		
		#endregion
		
		#region Diagram rule helpers
		/// <summary>
		/// Enables rules in this domain model that have been marked with the DiagramFixup attribute and are not enabled by default.
		/// </summary>
		public static void EnableDiagramRules(global::Microsoft.VisualStudio.Modeling.Store store)
		{
			// The store is dereferenced below for its RuleManager, so a null store fails early
			// with the parameter name.
			if( store == null) throw new System.ArgumentNullException("store");

			global::Microsoft.VisualStudio.Modeling.RuleManager ruleManager = store.RuleManager;
			// These three rule types are the same three that DisableDiagramRules turns off, and
			// all three also appear in GetGeneratedDomainModelTypes.
			ruleManager.EnableRule(typeof(global::JALMERA.FeatureModelDSL.FixUpDiagram));
			ruleManager.EnableRule(typeof(global::JALMERA.FeatureModelDSL.DecoratorPropertyChanged));
			ruleManager.EnableRule(typeof(global::JALMERA.FeatureModelDSL.ConnectorRolePlayerChanged));
		}
		
		/// <summary>
		/// Disables rules in this domain model that have been marked with the DiagramFixup attribute and are not disabled by default.
		/// </summary>
		public static void DisableDiagramRules(global::Microsoft.VisualStudio.Modeling.Store store)
		{
			if( store == null) throw new System.ArgumentNullException("store");

			global::Microsoft.VisualStudio.Modeling.RuleManager ruleManager = store.RuleManager;
			// Turns off the same three rules that EnableDiagramRules turns on, affecting only this
			// store's RuleManager.
			ruleManager.DisableRule(typeof(global::JALMERA.FeatureModelDSL.FixUpDiagram));
			ruleManager.DisableRule(typeof(global::JALMERA.FeatureModelDSL.DecoratorPropertyChanged));
			ruleManager.DisableRule(typeof(global::JALMERA.FeatureModelDSL.ConnectorRolePlayerChanged));
		}
		#endregion

		#region Deserialization fixup

		/// <summary>
		/// Initializes serialization.
		/// </summary>
		/// <param name="store">Store instance.</param>
		private void InitializeSerialization(global::Microsoft.VisualStudio.Modeling.Store store)
		{
			// Delegates to the shared FeatureModelDSLSerializationHelper.Instance, so per-store
			// serialization set-up is handled by that helper rather than here.
			global::JALMERA.FeatureModelDSL.FeatureModelDSLSerializationHelper.Instance.InitializeSerialization(store);
		}

		#endregion
	}
	#endregion
}
