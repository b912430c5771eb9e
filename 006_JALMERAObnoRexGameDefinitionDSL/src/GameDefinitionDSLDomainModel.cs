/*
 * Registers a domain model with the Visual Studio Modeling store and builds its elements on
 * request. The reflection overrides describe the model to the store: the domain classes and
 * relationships, plus one custom rule type, the domain properties with their handlers, and the
 * role players of each relationship. CreateElement and CreateElementLink turn a requested Type
 * into a new instance through static Type-to-index dictionaries that are built on first use, and
 * they report unknown types with a message from the shared resource manager. The resource manager
 * and the copy and delete closure filters are also created once and cached in static fields. Two
 * static helpers switch the three diagram rules on or off in a given store's rule manager.
 */
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;

namespace JALMERA.ObnoRex.GameDefinitionDSL
{
	#region GameDefinitionDSLDomainModel domain model class

	/// <summary>
	/// The DSL definition designates the <see cref="GameDefinitionDSLDomainModel"/> class
	/// as the domain model and contains all the Domain-Specific Language aspects of your solution.
	/// In this class you register all DomainClasses, DomainRelationships, extensions,
	/// in-domain rules and mappings in the overridable <see cref="GetCustomDomainModelTypes"/> method.
	/// </summary>
	[DomainObjectId("eaf089cc-f0c7-418f-b04b-ce3daa6f02b6")]
	[DisplayNameResource("JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel.DisplayName", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
	[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel.Description", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	public class GameDefinitionDSLDomainModel : DomainModel
	{
		#region Constructor, domain model Id

		/// <summary>
		/// GameDefinitionDSLDomainModel domain model Id.
		/// </summary>
		public static readonly global::System.Guid DomainModelId = new global::System.Guid(0xeaf089cc, 0xf0c7, 0x418f, 0xb0, 0x4b, 0xce, 0x3d, 0xaa, 0x6f, 0x02, 0xb6);

		/// <summary>
		/// Clean, domain-specific model initialization.
		/// </summary>
		/// <param name="store">Owning store.</param>
		public GameDefinitionDSLDomainModel(global::Microsoft.VisualStudio.Modeling.Store store)
			: base(store, DomainModelId)
		{
		}
		#endregion
		#region Custom domain model types

		/// <summary>
		/// This method is called once for each instance of the domain model, to collect custom domain model types.
		/// </summary>
		/// <returns>List of custom domain model types to be included in the domain model.</returns>
		protected override global::System.Type[] GetCustomDomainModelTypes() {
			// The array length must equal the number of slots filled below. Adding a second custom
			// type without growing the array throws IndexOutOfRangeException, and a size larger
			// than the number of slots filled leaves null entries.
			global::System.Type[] types = new global::System.Type[1];
			// GameNamespaceChangedRule is the only custom type this model contributes on top of
			// the generated ones.
			types[0] = typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.Rules.GameNamespaceChangedRule);
			return types;
		}
		#endregion
		#region Domain Model Reflection

		/// <summary>
		/// Returns the list of generated domain classes. Note that custom
		/// domain classes are added through <see cref="GetCustomDomainModelTypes"/>.
		/// </summary>
		protected sealed override global::System.Type[] GetGeneratedDomainModelTypes()
		{
			// All 17 slots are filled. Entries 0 to 5 are domain classes, 6 to 9 are the four
			// types CreateElementLink accepts, 10 to 13 are the diagram, connector and shape
			// types, and 14 to 16 are the three rules that EnableDiagramRules and
			// DisableDiagramRules toggle.
			global::System.Type[] types = new global::System.Type[17];
			types[0] = typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.Game);
			types[1] = typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.Screen);
			// TransitionTrigger is registered as a type but has no entry in createElementMap, so
			// CreateElement rejects it. Its three subtypes, listed next, can be created.
			types[2] = typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.TransitionTrigger);
			types[3] = typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.ButtonPressedTrigger);
			types[4] = typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.TimerTrigger);
			types[5] = typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.CustomMethodTrigger);
			// From here to index 9 are the relationship types. Each one also has two role entries
			// in GetGeneratedDomainRoles and a case in CreateElementLink.
			types[6] = typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameHasScreens);
			types[7] = typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.Transition);
			types[8] = typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.TransitionHasTransitionTrigger);
			types[9] = typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.Inheritance);
			// The diagram, connector and shape types are registered alongside the model classes,
			// and CreateElement can build each of them (map indexes 5 to 8).
			types[10] = typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDiagram);
			types[11] = typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.TransitionConnector);
			types[12] = typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.InheritanceConnector);
			types[13] = typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.ScreenShape);
			// These three rule types must match the lists in EnableDiagramRules and
			// DisableDiagramRules. A rule added here but not there cannot be toggled by those
			// helpers.
			types[14] = typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.FixUpDiagram);
			types[15] = typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.DecoratorPropertyChanged);
			types[16] = typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.ConnectorRolePlayerChanged);
			return types;
		}

		#region DomainPropertyInfo registration

		/// <summary>
		/// Returns the list of generated domain properties. Note that custom properties
		/// are added through <see cref="GetCustomDomainModelTypes"/>.
		/// </summary>
		protected sealed override DomainMemberInfo[] GetGeneratedDomainProperties()
		{
			// Each DomainMemberInfo ties four things together: the owning class, the property name
			// as a string, that class's property Id and its value handler type. The 21 entries
			// break down as Game with 8 (0 to 7), Screen with 6 (8 to 13), ButtonPressedTrigger
			// with 2, TimerTrigger with 1, CustomMethodTrigger with 1 and Transition with 3 (18 to
			// 20).
			DomainMemberInfo[] info = new DomainMemberInfo[21];
			// The name string should match the property Id and handler type on the same line. All
			// three refer to the same member of the owning class.
			info[0] = new DomainMemberInfo(typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.Game), "Name", global::JALMERA.ObnoRex.GameDefinitionDSL.Game.NameDomainPropertyId, typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.Game.NamePropertyHandler));
			info[1] = new DomainMemberInfo(typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.Game), "Namespace", global::JALMERA.ObnoRex.GameDefinitionDSL.Game.NamespaceDomainPropertyId, typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.Game.NamespacePropertyHandler));
			info[2] = new DomainMemberInfo(typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.Game), "DisplayMode", global::JALMERA.ObnoRex.GameDefinitionDSL.Game.DisplayModeDomainPropertyId, typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.Game.DisplayModePropertyHandler));
			info[3] = new DomainMemberInfo(typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.Game), "Resolution", global::JALMERA.ObnoRex.GameDefinitionDSL.Game.ResolutionDomainPropertyId, typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.Game.ResolutionPropertyHandler));
			info[4] = new DomainMemberInfo(typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.Game), "Synopsis", global::JALMERA.ObnoRex.GameDefinitionDSL.Game.SynopsisDomainPropertyId, typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.Game.SynopsisPropertyHandler));
			info[5] = new DomainMemberInfo(typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.Game), "SuggestedRating", global::JALMERA.ObnoRex.GameDefinitionDSL.Game.SuggestedRatingDomainPropertyId, typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.Game.SuggestedRatingPropertyHandler));
			info[6] = new DomainMemberInfo(typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.Game), "AudioContentSubDirectory", global::JALMERA.ObnoRex.GameDefinitionDSL.Game.AudioContentSubDirectoryDomainPropertyId, typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.Game.AudioContentSubDirectoryPropertyHandler));
			info[7] = new DomainMemberInfo(typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.Game), "TextureContentSubDirectory", global::JALMERA.ObnoRex.GameDefinitionDSL.Game.TextureContentSubDirectoryDomainPropertyId, typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.Game.TextureContentSubDirectoryPropertyHandler));
			info[8] = new DomainMemberInfo(typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.Screen), "Name", global::JALMERA.ObnoRex.GameDefinitionDSL.Screen.NameDomainPropertyId, typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.Screen.NamePropertyHandler));
			info[9] = new DomainMemberInfo(typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.Screen), "MusicAssetName", global::JALMERA.ObnoRex.GameDefinitionDSL.Screen.MusicAssetNameDomainPropertyId, typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.Screen.MusicAssetNamePropertyHandler));
			info[10] = new DomainMemberInfo(typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.Screen), "BackgroundAssetName", global::JALMERA.ObnoRex.GameDefinitionDSL.Screen.BackgroundAssetNameDomainPropertyId, typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.Screen.BackgroundAssetNamePropertyHandler));
			info[11] = new DomainMemberInfo(typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.Screen), "PlayMusicInLoop", global::JALMERA.ObnoRex.GameDefinitionDSL.Screen.PlayMusicInLoopDomainPropertyId, typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.Screen.PlayMusicInLoopPropertyHandler));
			info[12] = new DomainMemberInfo(typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.Screen), "MusicBehavior", global::JALMERA.ObnoRex.GameDefinitionDSL.Screen.MusicBehaviorDomainPropertyId, typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.Screen.MusicBehaviorPropertyHandler));
			info[13] = new DomainMemberInfo(typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.Screen), "FlowRole", global::JALMERA.ObnoRex.GameDefinitionDSL.Screen.FlowRoleDomainPropertyId, typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.Screen.FlowRolePropertyHandler));
			info[14] = new DomainMemberInfo(typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.ButtonPressedTrigger), "Button", global::JALMERA.ObnoRex.GameDefinitionDSL.ButtonPressedTrigger.ButtonDomainPropertyId, typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.ButtonPressedTrigger.ButtonPropertyHandler));
			info[15] = new DomainMemberInfo(typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.ButtonPressedTrigger), "Player", global::JALMERA.ObnoRex.GameDefinitionDSL.ButtonPressedTrigger.PlayerDomainPropertyId, typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.ButtonPressedTrigger.PlayerPropertyHandler));
			info[16] = new DomainMemberInfo(typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.TimerTrigger), "Delay", global::JALMERA.ObnoRex.GameDefinitionDSL.TimerTrigger.DelayDomainPropertyId, typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.TimerTrigger.DelayPropertyHandler));
			info[17] = new DomainMemberInfo(typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.CustomMethodTrigger), "MethodName", global::JALMERA.ObnoRex.GameDefinitionDSL.CustomMethodTrigger.MethodNameDomainPropertyId, typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.CustomMethodTrigger.MethodNamePropertyHandler));
			// Transition is a relationship, yet it owns its own domain properties, so its entries
			// sit among the class properties.
			info[18] = new DomainMemberInfo(typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.Transition), "TriggerTypeString", global::JALMERA.ObnoRex.GameDefinitionDSL.Transition.TriggerTypeStringDomainPropertyId, typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.Transition.TriggerTypeStringPropertyHandler));
			info[19] = new DomainMemberInfo(typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.Transition), "TriggerInfo", global::JALMERA.ObnoRex.GameDefinitionDSL.Transition.TriggerInfoDomainPropertyId, typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.Transition.TriggerInfoPropertyHandler));
			info[20] = new DomainMemberInfo(typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.Transition), "Trigger", global::JALMERA.ObnoRex.GameDefinitionDSL.Transition.TriggerDomainPropertyId, typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.Transition.TriggerPropertyHandler));
			return info;
		}
		#endregion
		#region DomainRoleInfo registration

		/// <summary>
		/// Returns the list of generated domain roles. Note that custom roles are added
		/// through <see cref="GetCustomDomainModelTypes"/>.
		/// </summary>
		protected sealed override DomainRolePlayerInfo[] GetGeneratedDomainRoles()
		{
			// Two entries per relationship, one for each end, gives 8 for the four relationships.
			DomainRolePlayerInfo[] info = new DomainRolePlayerInfo[8];
			info[0] = new DomainRolePlayerInfo(typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameHasScreens), "Game", global::JALMERA.ObnoRex.GameDefinitionDSL.GameHasScreens.GameDomainRoleId);
			info[1] = new DomainRolePlayerInfo(typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameHasScreens), "Screen", global::JALMERA.ObnoRex.GameDefinitionDSL.GameHasScreens.ScreenDomainRoleId);
			// Transition and Inheritance both use the role names SourceScreen and TargetScreen.
			// The role Ids come from different classes, so the two pairs stay distinct.
			info[2] = new DomainRolePlayerInfo(typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.Transition), "SourceScreen", global::JALMERA.ObnoRex.GameDefinitionDSL.Transition.SourceScreenDomainRoleId);
			info[3] = new DomainRolePlayerInfo(typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.Transition), "TargetScreen", global::JALMERA.ObnoRex.GameDefinitionDSL.Transition.TargetScreenDomainRoleId);
			info[4] = new DomainRolePlayerInfo(typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.TransitionHasTransitionTrigger), "Transition", global::JALMERA.ObnoRex.GameDefinitionDSL.TransitionHasTransitionTrigger.TransitionDomainRoleId);
			info[5] = new DomainRolePlayerInfo(typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.TransitionHasTransitionTrigger), "TransitionTrigger", global::JALMERA.ObnoRex.GameDefinitionDSL.TransitionHasTransitionTrigger.TransitionTriggerDomainRoleId);
			info[6] = new DomainRolePlayerInfo(typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.Inheritance), "SourceScreen", global::JALMERA.ObnoRex.GameDefinitionDSL.Inheritance.SourceScreenDomainRoleId);
			info[7] = new DomainRolePlayerInfo(typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.Inheritance), "TargetScreen", global::JALMERA.ObnoRex.GameDefinitionDSL.Inheritance.TargetScreenDomainRoleId);
			return info;
		}
		#endregion
		#endregion
		#region Factory methods

		/// <summary>
		/// Creates a new element (<see cref="ModelElement"/>) for the specified domain class
		/// within the given partition.
		/// </summary>
		/// <param name="partition">The partition (<see cref="Partition"/>) where the element will be created.</param>
		/// <param name="elementType">The type of the element to create.</param>
		/// <param name="propertyAssignments">An optional list of new property assignments (<see cref="PropertyAssignment"/>).</param>
		/// <returns>A new <see cref="ModelElement"/>.</returns>
		public sealed override ModelElement CreateElement(global::Microsoft.VisualStudio.Modeling.Partition partition, global::System.Type elementType, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
		{
			// The explicit check names the parameter in the exception. Without it, the null would
			// reach the dictionary lookup below, which also rejects a null key.
			if ((null == elementType))
			{
				throw new global::System.ArgumentNullException("elementType");
			}
			// The map is built on the first call and kept in a static field, so every instance of
			// this domain model shares it. Capacity is 10 for the 9 entries added.
			if ((null == createElementMap))
			{
				createElementMap = new global::System.Collections.Generic.Dictionary<global::System.Type, int>(10);
				// Each value is the case label in the switch below that constructs that type. The
				// map and the switch must be edited together.
				createElementMap[typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.Game)] = 0;
				createElementMap[typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.Screen)] = 1;
				createElementMap[typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.ButtonPressedTrigger)] = 2;
				createElementMap[typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.TimerTrigger)] = 3;
				createElementMap[typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.CustomMethodTrigger)] = 4;
				createElementMap[typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDiagram)] = 5;
				createElementMap[typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.TransitionConnector)] = 6;
				createElementMap[typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.InheritanceConnector)] = 7;
				createElementMap[typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.ScreenShape)] = 8;
			}
			int index;
			// Any type not in the map ends here, including the abstract-looking TransitionTrigger
			// and every relationship type. Relationships are created through CreateElementLink
			// instead.
			if ((false == createElementMap.TryGetValue(elementType, out index)))
			{
				// The format string is read by key from the shared resource manager, and the
				// type's short name is inserted into it. Passing typeof(Transition), for example,
				// yields an ArgumentException whose message contains "Transition".
				string message =
					string.Format(
						global::System.Globalization.CultureInfo.CurrentCulture,
						global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel.SingletonResourceManager.GetString("UnrecognizedElementType"),
						elementType.Name);
				throw new global::System.ArgumentException(message, "elementType");
			}
			// A worked case: typeof(ScreenShape) maps to 8, so case 8 constructs a ScreenShape in
			// the given partition with the given property assignments.
			switch (index)
			{
				case 0:
				return new global::JALMERA.ObnoRex.GameDefinitionDSL.Game(partition, propertyAssignments);
				case 1:
				return new global::JALMERA.ObnoRex.GameDefinitionDSL.Screen(partition, propertyAssignments);
				case 2:
				return new global::JALMERA.ObnoRex.GameDefinitionDSL.ButtonPressedTrigger(partition, propertyAssignments);
				case 3:
				return new global::JALMERA.ObnoRex.GameDefinitionDSL.TimerTrigger(partition, propertyAssignments);
				case 4:
				return new global::JALMERA.ObnoRex.GameDefinitionDSL.CustomMethodTrigger(partition, propertyAssignments);
				case 5:
				return new global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDiagram(partition, propertyAssignments);
				case 6:
				return new global::JALMERA.ObnoRex.GameDefinitionDSL.TransitionConnector(partition, propertyAssignments);
				case 7:
				return new global::JALMERA.ObnoRex.GameDefinitionDSL.InheritanceConnector(partition, propertyAssignments);
				case 8:
				return new global::JALMERA.ObnoRex.GameDefinitionDSL.ScreenShape(partition, propertyAssignments);
				// Every value placed in the map has a case above, so this branch is reached only
				// if the map gains an index that the switch lacks.
				default:
					return null;
			}
		}
		
		/// <summary>
		/// Creates a new element link (<see cref="ElementLink"/>) for the specified domain relationship
		/// within the given partition.
		/// </summary>
		/// <param name="partition">The partition (<see cref="Partition"/>) where the element will be created.</param>
		/// <param name="elementLinkType">The type of the element link to create.</param>
		/// <param name="roleAssignments">An array of new role player assignments (<see cref="RoleAssignment"/>).</param>
		/// <param name="propertyAssignments">An optional list of new property assignments (<see cref="PropertyAssignment"/>).</param>
		/// <returns>A new <see cref="ElementLink"/>.</returns>
		public sealed override ElementLink CreateElementLink(global::Microsoft.VisualStudio.Modeling.Partition partition, global::System.Type elementLinkType, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
		{
			// Both the link type and the role assignments are required. The property assignments
			// are passed to the constructor without a check.
			if ((null == elementLinkType))
			{
				throw new global::System.ArgumentNullException("elementLinkType");
			}
			if ((null == roleAssignments))
			{
				throw new global::System.ArgumentNullException("roleAssignments");
			}
			if ((null == createElementLinkMap))
			{
				// This map follows the same build-once static pattern as createElementMap. It
				// holds four entries, and its indexes select the cases of the switch below.
				createElementLinkMap = new global::System.Collections.Generic.Dictionary<global::System.Type, int>(4);
				createElementLinkMap[typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameHasScreens)] = 0;
				createElementLinkMap[typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.Transition)] = 1;
				createElementLinkMap[typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.TransitionHasTransitionTrigger)] = 2;
				createElementLinkMap[typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.Inheritance)] = 3;
			}
			int index;
			// Element types such as Screen are not in this map, so asking for one here throws
			// ArgumentException with the "UnrecognizedElementLinkType" message.
			if ((false == createElementLinkMap.TryGetValue(elementLinkType, out index)))
			{
				string message =
					string.Format(
						global::System.Globalization.CultureInfo.CurrentCulture,
						global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel.SingletonResourceManager.GetString("UnrecognizedElementLinkType"),
						elementLinkType.Name);
				throw new global::System.ArgumentException(message, "elementLinkType");
			}
			// Each case passes the role assignments that were checked above, so the new link knows
			// the elements at both of its ends.
			switch (index)
			{
				case 0:
				return new global::JALMERA.ObnoRex.GameDefinitionDSL.GameHasScreens(partition, roleAssignments, propertyAssignments);
				case 1:
				return new global::JALMERA.ObnoRex.GameDefinitionDSL.Transition(partition, roleAssignments, propertyAssignments);
				case 2:
				return new global::JALMERA.ObnoRex.GameDefinitionDSL.TransitionHasTransitionTrigger(partition, roleAssignments, propertyAssignments);
				case 3:
				return new global::JALMERA.ObnoRex.GameDefinitionDSL.Inheritance(partition, roleAssignments, propertyAssignments);
				// Reached only if the map holds an index that has no case here.
				default:
					return null;
			}
		}
		#endregion
		#region Domain Model Resource Manager

		/// <summary>
		/// A resource manager for this domain model. Use the instance member
		/// <see cref="ResourceManager"/> to access resources for a particular store, and
		/// only use this this accessor when a suitable instance member does not exist.
		/// </summary>
		public static global::System.Resources.ResourceManager SingletonResourceManager
		{
			// DebuggerStepThrough makes the debugger step over this getter rather than into it.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The manager is created on first access and then reused. It looks up
				// ResourceBaseName inside the assembly that defines this class, and the error
				// messages in the two factory methods are read through it.
				if ((resourceManager == null))
				{
					resourceManager = new global::System.Resources.ResourceManager(ResourceBaseName, typeof(GameDefinitionDSLDomainModel).Assembly);
				}
				return resourceManager;
			}
		}
		
		/// <summary>
		/// Provides a resource manager for this domain model.
		/// </summary>
		public override global::System.Resources.ResourceManager ResourceManager
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The instance property returns the static manager, so every store that uses this
				// model reads from one shared ResourceManager.
				return SingletonResourceManager;
			}
		}

		/// <summary>
		/// The base name for the resources of this domain model.
		/// </summary>
		public const string ResourceBaseName = "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx";
		#endregion
		#region Domain Model Closures
		/// <summary>
		/// Returns the ElementVisitorFilter for the given closure type.
		/// </summary>
		/// <param name="type">The ClosureType.</param>
		/// <param name="rootElements">The collection of elements which should be root elements in the closure.</param>
		/// <returns>An ElementVisitorFilter that limits a closure operation to correct scope.</returns>
		public override global::Microsoft.VisualStudio.Modeling.IElementVisitorFilter GetClosureFilter(global::Microsoft.VisualStudio.Modeling.ClosureType type, global::System.Collections.Generic.ICollection<global::Microsoft.VisualStudio.Modeling.ModelElement> rootElements)
		{
			// Only copy and delete closures get this model's own filters. Every other closure type
			// falls through to the base implementation.
			switch (type)
			{
				case global::Microsoft.VisualStudio.Modeling.ClosureType.CopyClosure:
					return GameDefinitionDSLDomainModel.CopyClosure;
				case global::Microsoft.VisualStudio.Modeling.ClosureType.DeleteClosure:
					return GameDefinitionDSLDomainModel.DeleteClosure;
			}
			return base.GetClosureFilter(type, rootElements);
		}
		
		private static global::Microsoft.VisualStudio.Modeling.IElementVisitorFilter CopyClosure
		{
			get
			{
				// Built once and cached in copyClosure, so repeated copy operations reuse the same
				// filter chain.
				if ((null == copyClosure))
				{
					// The chain adds this model's copy closure first, then the design surface's
					// copy closure, so both take part in deciding what a copy includes.
					global::Microsoft.VisualStudio.Modeling.ChainingElementVisitorFilter filter = new global::Microsoft.VisualStudio.Modeling.ChainingElementVisitorFilter();
					filter.AddFilter(new GameDefinitionDSLCopyClosure());
					filter.AddFilter((global::Microsoft.VisualStudio.Modeling.IElementVisitorFilter)new global::Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurfaceCopyClosure());
					copyClosure = filter;
				}
				return copyClosure;
			}
		}
		
		private static global::Microsoft.VisualStudio.Modeling.IElementVisitorFilter DeleteClosure
		{
			get
			{
				// The cache for the delete filter is the field removeClosure, even though this
				// property is named DeleteClosure.
				if ((null == removeClosure))
				{
					global::Microsoft.VisualStudio.Modeling.ChainingElementVisitorFilter filter = new global::Microsoft.VisualStudio.Modeling.ChainingElementVisitorFilter();
					// The model's own delete closure is chained with the design surface's delete
					// closure, in the same order as the copy chain.
					filter.AddFilter(new GameDefinitionDSLDeleteClosure());
					filter.AddFilter(new global::Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurfaceDeleteClosure());
					removeClosure = filter;
				}
				return removeClosure;
			}
		}
		#endregion
		#region Extension Map

		/// <summary>
		/// Maps each creatable domain class to its index in <see cref="CreateElement"/>.
		/// </summary>
		private static global::System.Collections.Generic.Dictionary<global::System.Type, int> createElementMap;
		
		/// <summary>
		/// Maps each creatable domain relationship to its index in <see cref="CreateElementLink"/>.
		/// </summary>
		private static global::System.Collections.Generic.Dictionary<global::System.Type, int> createElementLinkMap;
		
		/// <summary>
		/// Holds null until SingletonResourceManager is first read.
		/// </summary>
		private static global::System.Resources.ResourceManager resourceManager;
		
		/// <summary>
		/// Holds null until CopyClosure is first read. After that it holds the chained filter.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.IElementVisitorFilter copyClosure;
		
		/// <summary>
		/// This cache backs the DeleteClosure property and holds null until that property is first
		/// read.
		/// </summary>
		private static global::Microsoft.VisualStudio.Modeling.IElementVisitorFilter removeClosure;
		#endregion
		#region Rules
		
		/// <summary>
		/// Enables all the diagram rules. The associated diagram will receive updates when the rules
		/// execute.
		/// </summary>
		public static void EnableDiagramRules(global::Microsoft.VisualStudio.Modeling.Store store)
		{
			// The store is required because the rules are switched on that store's own
			// RuleManager, so the change applies to that store only.
			if ((null == store))
			{
				throw new global::System.ArgumentNullException("store");
			}
			global::Microsoft.VisualStudio.Modeling.RuleManager ruleManager = store.RuleManager;
			// These three types are entries 14 to 16 of GetGeneratedDomainModelTypes, and
			// DisableDiagramRules lists the same three.
			ruleManager.EnableRule(typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.FixUpDiagram));
			ruleManager.EnableRule(typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.DecoratorPropertyChanged));
			ruleManager.EnableRule(typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.ConnectorRolePlayerChanged));
		}
		
		/// <summary>
		/// Disables all the diagram rules. The associated diagram will not receive updates when the
		/// rules execute.
		/// </summary>
		public static void DisableDiagramRules(global::Microsoft.VisualStudio.Modeling.Store store)
		{
			// This mirrors EnableDiagramRules: the same null check and the same three rule types,
			// switched off in the given store's RuleManager.
			if ((null == store))
			{
				throw new global::System.ArgumentNullException("store");
			}
			global::Microsoft.VisualStudio.Modeling.RuleManager ruleManager = store.RuleManager;
			// While these rules are disabled, the associated diagram gets no updates from them,
			// until EnableDiagramRules is called on the same store.
			ruleManager.DisableRule(typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.FixUpDiagram));
			ruleManager.DisableRule(typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.DecoratorPropertyChanged));
			ruleManager.DisableRule(typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.ConnectorRolePlayerChanged));
		}
		#endregion
	}
	#endregion
}
