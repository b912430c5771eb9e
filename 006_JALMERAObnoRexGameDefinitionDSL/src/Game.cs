using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.ComponentModel;
using System.Diagnostics;
using System.Globalization;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Validation;

namespace JALMERA.ObnoRex.GameDefinitionDSL
{
	#region JALMERA.ObnoRex.GameDefinitionDSL.Game

	/// <summary>
	/// DomainClass JALMERA.ObnoRex.GameDefinitionDSL.Game
	/// </summary>
	[DebuggerDisplay("{GetType().Name,nq} (Name = {namePropertyStorage})")]
	[DisplayNameResource("JALMERA.ObnoRex.GameDefinitionDSL.Game.DisplayName", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
	[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.Game.Description", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
	[CLSCompliant(true)]
	[DomainObjectId("ade010b5-7906-4195-982d-7a27f8350962")]
	[ValidationState(global::Microsoft.VisualStudio.Modeling.Validation.ValidationState.Enabled)]
	public class Game : global::Microsoft.VisualStudio.Modeling.ModelElement
	{
		#region Constructor

		/// <summary>
		/// Game domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid("ade010b5-7906-4195-982d-7a27f8350962");

		/// <summary>
		/// DomainClass JALMERA.ObnoRex.GameDefinitionDSL.Game, initializing all properties to their default values
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public Game(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store == null ? null : store.DefaultPartition), propertyAssignments)
		{
		}

		/// <summary>
		/// DomainClass JALMERA.ObnoRex.GameDefinitionDSL.Game, initializing all properties to their default values
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public Game(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
			// Every construction overwrites the shared Util.Game reference, so whichever Game was
			// created most recently is the one Util exposes.
			global::JALMERA.ObnoRex.GameDefinitionDSL.Util.Game = this;
			
			// The base constructor has already applied propertyAssignments, so a Namespace passed
			// in that way is kept, and only an empty one is replaced.
			if (string.IsNullOrEmpty(Namespace))
			{
				// This falls back to the project's root namespace. It goes through the property
				// setter, so it raises the usual change notifications.
				Namespace = global::JALMERA.ObnoRex.GameDefinitionDSL.DteHelper.GetRootNamespace();
			}
		}

		#endregion

		#region Methods

		/// <summary>
		/// Returns the last screen in Screens order whose FlowRole is Start, or null when there is
		/// none. Callers must handle null; Visit does.
		/// </summary>
		public global::JALMERA.ObnoRex.GameDefinitionDSL.Screen GetStartScreen()
		{
			global::JALMERA.ObnoRex.GameDefinitionDSL.Screen start = null;
			foreach (global::JALMERA.ObnoRex.GameDefinitionDSL.Screen screen in Screens)
			{
				if (screen.FlowRole == global::JALMERA.ObnoRex.GameDefinitionDSL.FlowRole.Start)
				{
					start = screen;
				}
			}
			return start;
		}

		/// <summary>
		/// Depth-first walk that marks each screen reachable from the one given. The Visited flag
		/// stops it from looping on cycles, and a null screen is ignored. Recursion depth grows
		/// with the length of the longest chain of screens.
		/// </summary>
		private void Visit(global::JALMERA.ObnoRex.GameDefinitionDSL.Screen screen)
		{
			if (screen != null && !screen.Visited)
			{
				screen.Visited = true;
				foreach (global::JALMERA.ObnoRex.GameDefinitionDSL.Screen target in screen.TargetScreens)
				{
					Visit(target);
				}
				// The Base screen also counts as reached. A screen used only as the base of a
				// reached screen is therefore not reported as unreachable.
				Visit(screen.Base);
			}
		}

		#endregion

		#region Validation Methods

		[ValidationMethod]
		internal void ValidateNamespace(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext validationContext)
		{
			// A new C# provider is created on every validation run.
			CodeDomProvider provider = CodeDomProvider.CreateProvider("C#");

			// Dots are stripped and the rest is checked as one C# identifier. For example,
			// "My.Game" is checked as "MyGame" and passes, while "1Game.X" fails because an
			// identifier cannot start with a digit. An empty Namespace becomes "" and fails.
			if (!provider.IsValidIdentifier(Namespace.Replace(".", "")))
			{
				validationContext.LogError(
					"\"" + Namespace + "\" is not a valid namespace ",
					"GD001",
					this);
			}
		}

		[ValidationMethod]
		internal void ValidateResolution(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext validationContext)
		{
			// Width and height are checked separately, so a 0x0 resolution logs both GD002 and
			// GD003.
			if (this.Resolution.Width <= 0)
				validationContext.LogError(
					"The game width should be greater than zero.",
					"GD002",
					this);

			if (this.Resolution.Height <= 0)
				validationContext.LogError(
					"The game height should be greater than zero.",
					"GD003",
					this);
		}

		[ValidationMethod]
		internal void ValidateNumberOfStartScreens(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext validationContext)
		{
			// Screens are collected rather than counted so that the error below can point at each
			// of them.
			List<Screen> startScreens = new List<Screen>();
			foreach (global::JALMERA.ObnoRex.GameDefinitionDSL.Screen screen in Screens)
			{
				if (screen.FlowRole == FlowRole.Start)
				{
					startScreens.Add(screen);
				}
			}
			// Zero Start screens and more than one are reported with different codes. The zero
			// case is attached to the game itself.
			if (startScreens.Count == 0)
			{
				validationContext.LogError(
					"This game should have a Start screen.",
					"GD004",
					this);
			}
			// Here the error is attached to every screen marked Start, so all of them are
			// highlighted.
			if (startScreens.Count > 1)
			{
				validationContext.LogError(
					"This game should not have more than one Start screen.",
					"GD005",
					startScreens.ToArray());
			}
		}

		[ValidationMethod]
		internal void ValidateAllScreensAreReachable(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext validationContext)
		{
			// Visited is stored on the screens and survives between runs, so it must be cleared
			// before each walk or earlier results would hide unreachable screens.
			foreach (Screen screen in Screens)
			{
				screen.Visited = false;
			}
			// With no Start screen this is null, Visit does nothing, and every screen is reported
			// below. ValidateNumberOfStartScreens reports the missing start separately.
			Screen start = GetStartScreen();
			// Only paths from the start screen are followed. When several screens are marked
			// Start, only the one GetStartScreen returns is used as the root.
			Visit(start);

			List<Screen> unvisitedScreens = new List<Screen>();
			foreach (Screen screen in Screens)
			{
				if (!screen.Visited)
				{
					unvisitedScreens.Add(screen);
				}
			}
			// A single error lists every unreachable screen, so each of them is highlighted at
			// once.
			if (unvisitedScreens.Count > 0)
			{
				validationContext.LogError(
					"Unreachable screens found.",
					"GD006",
					unvisitedScreens.ToArray());
			}
		}

		/// <summary>
		/// Runs only on Open and Load, not on every save or menu validation.
		/// </summary>
		[ValidationMethod(global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Open | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Load)]
		private void ValidateMonikerAmbiguity(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext context)
		{
			#region suppress generated code
			//already in serialization context; monikers don't need to be resolved
			if (Store.TransactionActive && Store.TransactionManager.CurrentTransaction.TopLevelTransaction.IsSerializing)
			{
				// Monikers do not need resolving during serialization, and running the resolvers
				// then would process elements twice.
				return;
			}

			// Resolvers are keyed by the Id of the domain model that owns the element's class.
			IDictionary<Guid, IMonikerResolver> resolvers = GameDefinitionDSLSerializationHelper.Instance.GetMonikerResolvers(Store);
			foreach (ModelElement element in Store.ElementDirectory.AllElements)
			{
				// An element's owning domain model Id selects the resolver that handles its
				// monikers.
				Guid domainModelId = ((DomainObjectInfo) element.GetDomainClass().DomainModel).Id;
				IMonikerResolver resolver = null;
				if (resolvers.TryGetValue(domainModelId, out resolver) && resolver != null)
				{
					SimpleMonikerResolver simpleResolver = resolver as SimpleMonikerResolver;
					if (simpleResolver != null)
					{
						try
						{
							// Registering every element with its resolver is what makes duplicate
							// monikers show up. A clash surfaces as AmbiguousMonikerException.
							simpleResolver.ProcessAddedElement(element);
						}
						catch (AmbiguousMonikerException ex)
						{
							// The message is formatted with the current culture and names both the
							// element just processed and the one it clashes with.
							context.LogError(string.Format(CultureInfo.CurrentCulture, GameDefinitionDSLDomainModel.SingletonResourceManager.GetString("AmbiguousMoniker"), ex.Moniker, SerializationUtilities.GetElementName(element), SerializationUtilities.GetElementName(ex.Element)), "AmbiguousMoniker", this, ex.Element);
						}
					}
				}
			}
			// The resolvers are used only for this pass, so each one is disposed and the
			// dictionary emptied afterwards.
			foreach (var resolver in resolvers.Values)
			{
				SimpleMonikerResolver simpleResolver = resolver as SimpleMonikerResolver;
				if (simpleResolver != null)
				{
					simpleResolver.Dispose();
				}
			}
			resolvers.Clear();
			#endregion
		}

		#endregion

		#region Domain Properties

		#region SuggestedRating domain property code

		/// <summary>
		/// SuggestedRating domain property Id.
		/// </summary>
		public static readonly global::System.Guid SuggestedRatingDomainPropertyId = new global::System.Guid("048e2f91-4e5f-4c81-b738-167fc3a09ae1");

		/// <summary>
		/// Property SuggestedRating
		/// </summary>
		[DisplayNameResource("JALMERA.ObnoRex.GameDefinitionDSL.Game/SuggestedRating.DisplayName", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.Game/SuggestedRating.Description", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		[CategoryResource("JALMERA.ObnoRex.GameDefinitionDSL.Game/SuggestedRating.Category", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		[DomainObjectId("048e2f91-4e5f-4c81-b738-167fc3a09ae1")]
		[DefaultValue(global::JALMERA.ObnoRex.GameDefinitionDSL.Rating.Unrated)]
		public global::JALMERA.ObnoRex.GameDefinitionDSL.Rating SuggestedRating
		{
			[DebuggerStepThrough]
			get
			{
				return this.suggestedRatingPropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				// Writes go through the handler so that change events and undo tracking apply.
				// Reads use the field directly.
				global::JALMERA.ObnoRex.GameDefinitionDSL.Game.SuggestedRatingPropertyHandler.Instance.SetValue(this, value);
			}
		}
		/// <summary>
		/// This initial value must match the DefaultValue attribute above. Otherwise a default
		/// value and a stored one could differ after serialization.
		/// </summary>
		private global::JALMERA.ObnoRex.GameDefinitionDSL.Rating suggestedRatingPropertyStorage = global::JALMERA.ObnoRex.GameDefinitionDSL.Rating.Unrated;

		/// <summary>
		/// Value handler for the Game.SuggestedRating domain property.
		/// </summary>
		internal sealed partial class SuggestedRatingPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::JALMERA.ObnoRex.GameDefinitionDSL.Game, global::JALMERA.ObnoRex.GameDefinitionDSL.Rating>
		{
			/// <summary>
			/// A private constructor keeps Instance as the only handler.
			/// </summary>
			private SuggestedRatingPropertyHandler() { }

			/// <summary>
			/// Gets the singleton instance of the Game.SuggestedRating domain property value handler.
			/// </summary>
			public static readonly SuggestedRatingPropertyHandler Instance = new SuggestedRatingPropertyHandler();

			/// <summary>
			/// Gets the Id of the Game.SuggestedRating domain property.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get
				{
					return SuggestedRatingDomainPropertyId;
				}
			}

			/// <summary>
			/// Gets a strongly-typed value of the property on specified element.
			/// </summary>
			public override sealed global::JALMERA.ObnoRex.GameDefinitionDSL.Rating GetValue(global::JALMERA.ObnoRex.GameDefinitionDSL.Game element)
			{
				// A null element is rejected here instead of failing on field access.
				if (element == null) throw new global::System.ArgumentNullException("element");
				return element.suggestedRatingPropertyStorage;
			}

			/// <summary>
			/// Sets property value on an element.
			/// </summary>
			public override sealed void SetValue(global::JALMERA.ObnoRex.GameDefinitionDSL.Game element, global::JALMERA.ObnoRex.GameDefinitionDSL.Rating newValue)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");

				global::JALMERA.ObnoRex.GameDefinitionDSL.Rating oldValue = GetValue(element);
				// Assigning an equal value does nothing and raises no events. ValueChanging runs
				// before the field is written and ValueChanged after it, so handlers see the old
				// and the new value in that order.
				if (newValue != oldValue)
				{
					ValueChanging(element, oldValue, newValue);
					element.suggestedRatingPropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
		}

		#endregion

		#region DisplayMode domain property code

		/// <summary>
		/// DisplayMode domain property Id.
		/// </summary>
		public static readonly global::System.Guid DisplayModeDomainPropertyId = new global::System.Guid("e6fbdcef-1e99-4a24-b4cc-681cf85be7f2");

		/// <summary>
		/// Property DisplayMode
		/// </summary>
		[DisplayNameResource("JALMERA.ObnoRex.GameDefinitionDSL.Game/DisplayMode.DisplayName", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.Game/DisplayMode.Description", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		[CategoryResource("JALMERA.ObnoRex.GameDefinitionDSL.Game/DisplayMode.Category", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		[DomainObjectId("e6fbdcef-1e99-4a24-b4cc-681cf85be7f2")]
		public global::JALMERA.ObnoRex.GameDefinitionDSL.DisplayMode DisplayMode
		{
			[DebuggerStepThrough]
			get
			{
				return this.displayModePropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				global::JALMERA.ObnoRex.GameDefinitionDSL.Game.DisplayModePropertyHandler.Instance.SetValue(this, value);
			}
		}
		/// <summary>
		/// No initializer is given, so the property starts at the enum's zero value.
		/// </summary>
		private global::JALMERA.ObnoRex.GameDefinitionDSL.DisplayMode displayModePropertyStorage;

		/// <summary>
		/// Value handler for the Game.DisplayMode domain property.
		/// </summary>
		internal sealed partial class DisplayModePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::JALMERA.ObnoRex.GameDefinitionDSL.Game, global::JALMERA.ObnoRex.GameDefinitionDSL.DisplayMode>
		{
			private DisplayModePropertyHandler() { }

			/// <summary>
			/// Gets the singleton instance of the Game.DisplayMode domain property value handler.
			/// </summary>
			public static readonly DisplayModePropertyHandler Instance = new DisplayModePropertyHandler();

			/// <summary>
			/// Gets the Id of the Game.DisplayMode domain property.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get
				{
					return DisplayModeDomainPropertyId;
				}
			}

			/// <summary>
			/// Gets a strongly-typed value of the property on specified element.
			/// </summary>
			public override sealed global::JALMERA.ObnoRex.GameDefinitionDSL.DisplayMode GetValue(global::JALMERA.ObnoRex.GameDefinitionDSL.Game element)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				return element.displayModePropertyStorage;
			}

			/// <summary>
			/// Sets property value on an element.
			/// </summary>
			public override sealed void SetValue(global::JALMERA.ObnoRex.GameDefinitionDSL.Game element, global::JALMERA.ObnoRex.GameDefinitionDSL.DisplayMode newValue)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");

				global::JALMERA.ObnoRex.GameDefinitionDSL.DisplayMode oldValue = GetValue(element);
				if (newValue != oldValue)
				{
					ValueChanging(element, oldValue, newValue);
					element.displayModePropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
		}

		#endregion

		#region Name domain property code

		/// <summary>
		/// Name domain property Id.
		/// </summary>
		public static readonly global::System.Guid NameDomainPropertyId = new global::System.Guid("8013d340-a82a-43b4-9442-4ca23be85714");

		/// <summary>
		/// Property Name
		/// </summary>
		[DisplayNameResource("JALMERA.ObnoRex.GameDefinitionDSL.Game/Name.DisplayName", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.Game/Name.Description", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		[CategoryResource("JALMERA.ObnoRex.GameDefinitionDSL.Game/Name.Category", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		[ElementName]
		[DomainObjectId("8013d340-a82a-43b4-9442-4ca23be85714")]
		public string Name
		{
			[DebuggerStepThrough]
			get
			{
				return this.namePropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				global::JALMERA.ObnoRex.GameDefinitionDSL.Game.NamePropertyHandler.Instance.SetValue(this, value);
			}
		}
		/// <summary>
		/// Starts empty rather than null. Name is the element name shown for the game.
		/// </summary>
		private string namePropertyStorage = string.Empty;

		/// <summary>
		/// Value handler for the Game.Name domain property.
		/// </summary>
		internal sealed partial class NamePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::JALMERA.ObnoRex.GameDefinitionDSL.Game, string>
		{
			private NamePropertyHandler() { }

			/// <summary>
			/// Gets the singleton instance of the Game.Name domain property value handler.
			/// </summary>
			public static readonly NamePropertyHandler Instance = new NamePropertyHandler();

			/// <summary>
			/// Gets the Id of the Game.Name domain property.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get
				{
					return NameDomainPropertyId;
				}
			}

			/// <summary>
			/// Gets a strongly-typed value of the property on specified element.
			/// </summary>
			public override sealed string GetValue(global::JALMERA.ObnoRex.GameDefinitionDSL.Game element)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				return element.namePropertyStorage;
			}

			/// <summary>
			/// Sets property value on an element.
			/// </summary>
			public override sealed void SetValue(global::JALMERA.ObnoRex.GameDefinitionDSL.Game element, string newValue)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");

				string oldValue = GetValue(element);
				// String inequality compares by value, so assigning an equal string with a
				// different reference raises no change.
				if (newValue != oldValue)
				{
					ValueChanging(element, oldValue, newValue);
					element.namePropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
		}

		#endregion

		#region Namespace domain property code

		/// <summary>
		/// Namespace domain property Id.
		/// </summary>
		public static readonly global::System.Guid NamespaceDomainPropertyId = new global::System.Guid("174baf4a-0729-46fd-b3b1-4c9fdd841563");

		/// <summary>
		/// Property Namespace
		/// </summary>
		[DisplayNameResource("JALMERA.ObnoRex.GameDefinitionDSL.Game/Namespace.DisplayName", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.Game/Namespace.Description", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		[CategoryResource("JALMERA.ObnoRex.GameDefinitionDSL.Game/Namespace.Category", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		[DomainObjectId("174baf4a-0729-46fd-b3b1-4c9fdd841563")]
		public string Namespace
		{
			[DebuggerStepThrough]
			get
			{
				return this.namespacePropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				global::JALMERA.ObnoRex.GameDefinitionDSL.Game.NamespacePropertyHandler.Instance.SetValue(this, value);
			}
		}
		/// <summary>
		/// An empty initial value is what lets the constructor fill in the project root namespace.
		/// </summary>
		private string namespacePropertyStorage = string.Empty;

		/// <summary>
		/// Value handler for the Game.Namespace domain property.
		/// </summary>
		internal sealed partial class NamespacePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::JALMERA.ObnoRex.GameDefinitionDSL.Game, string>
		{
			private NamespacePropertyHandler() { }

			/// <summary>
			/// Gets the singleton instance of the Game.Namespace domain property value handler.
			/// </summary>
			public static readonly NamespacePropertyHandler Instance = new NamespacePropertyHandler();

			/// <summary>
			/// Gets the Id of the Game.Namespace domain property.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get
				{
					return NamespaceDomainPropertyId;
				}
			}

			/// <summary>
			/// Gets a strongly-typed value of the property on specified element.
			/// </summary>
			public override sealed string GetValue(global::JALMERA.ObnoRex.GameDefinitionDSL.Game element)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				return element.namespacePropertyStorage;
			}

			/// <summary>
			/// Sets property value on an element.
			/// </summary>
			public override sealed void SetValue(global::JALMERA.ObnoRex.GameDefinitionDSL.Game element, string newValue)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");

				string oldValue = GetValue(element);
				if (newValue != oldValue)
				{
					ValueChanging(element, oldValue, newValue);
					element.namespacePropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
		}

		#endregion

		#region Resolution domain property code

		/// <summary>
		/// Resolution domain property Id.
		/// </summary>
		public static readonly global::System.Guid ResolutionDomainPropertyId = new global::System.Guid("5ea306d1-49d3-4133-b241-420ce85bae9e");

		/// <summary>
		/// Property Resolution
		/// </summary>
		[DisplayNameResource("JALMERA.ObnoRex.GameDefinitionDSL.Game/Resolution.DisplayName", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.Game/Resolution.Description", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		[CategoryResource("JALMERA.ObnoRex.GameDefinitionDSL.Game/Resolution.Category", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		[DomainObjectId("5ea306d1-49d3-4133-b241-420ce85bae9e")]
		[DefaultValue(typeof(global::System.Drawing.Size), "800,600")]
		public global::System.Drawing.Size Resolution
		{
			[DebuggerStepThrough]
			get
			{
				return this.resolutionPropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				global::JALMERA.ObnoRex.GameDefinitionDSL.Game.ResolutionPropertyHandler.Instance.SetValue(this, value);
			}
		}
		/// <summary>
		/// Parsed from the same "800,600" text as the DefaultValue attribute, giving Width 800 and
		/// Height 600. Change both together.
		/// </summary>
		private global::System.Drawing.Size resolutionPropertyStorage = global::Microsoft.VisualStudio.Modeling.SerializationUtilities.GetValue<global::System.Drawing.Size>("800,600");

		/// <summary>
		/// Value handler for the Game.Resolution domain property.
		/// </summary>
		internal sealed partial class ResolutionPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::JALMERA.ObnoRex.GameDefinitionDSL.Game, global::System.Drawing.Size>
		{
			private ResolutionPropertyHandler() { }

			/// <summary>
			/// Gets the singleton instance of the Game.Resolution domain property value handler.
			/// </summary>
			public static readonly ResolutionPropertyHandler Instance = new ResolutionPropertyHandler();

			/// <summary>
			/// Gets the Id of the Game.Resolution domain property.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get
				{
					return ResolutionDomainPropertyId;
				}
			}

			/// <summary>
			/// Gets a strongly-typed value of the property on specified element.
			/// </summary>
			public override sealed global::System.Drawing.Size GetValue(global::JALMERA.ObnoRex.GameDefinitionDSL.Game element)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				return element.resolutionPropertyStorage;
			}

			/// <summary>
			/// Sets property value on an element.
			/// </summary>
			public override sealed void SetValue(global::JALMERA.ObnoRex.GameDefinitionDSL.Game element, global::System.Drawing.Size newValue)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");

				global::System.Drawing.Size oldValue = GetValue(element);
				// Size equality compares both Width and Height, so a change in either one is
				// detected.
				if (newValue != oldValue)
				{
					ValueChanging(element, oldValue, newValue);
					element.resolutionPropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
		}

		#endregion

		#region Synopsis domain property code

		/// <summary>
		/// Synopsis domain property Id.
		/// </summary>
		public static readonly global::System.Guid SynopsisDomainPropertyId = new global::System.Guid("a6c00e51-1d33-4139-b73e-26cb83a652b3");

		/// <summary>
		/// Property Synopsis
		/// </summary>
		[DisplayNameResource("JALMERA.ObnoRex.GameDefinitionDSL.Game/Synopsis.DisplayName", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.Game/Synopsis.Description", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		[DomainObjectId("a6c00e51-1d33-4139-b73e-26cb83a652b3")]
		public string Synopsis
		{
			[DebuggerStepThrough]
			get
			{
				return this.synopsisPropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				global::JALMERA.ObnoRex.GameDefinitionDSL.Game.SynopsisPropertyHandler.Instance.SetValue(this, value);
			}
		}
		private string synopsisPropertyStorage = string.Empty;

		/// <summary>
		/// Value handler for the Game.Synopsis domain property.
		/// </summary>
		internal sealed partial class SynopsisPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::JALMERA.ObnoRex.GameDefinitionDSL.Game, string>
		{
			private SynopsisPropertyHandler() { }

			/// <summary>
			/// Gets the singleton instance of the Game.Synopsis domain property value handler.
			/// </summary>
			public static readonly SynopsisPropertyHandler Instance = new SynopsisPropertyHandler();

			/// <summary>
			/// Gets the Id of the Game.Synopsis domain property.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get
				{
					return SynopsisDomainPropertyId;
				}
			}

			/// <summary>
			/// Gets a strongly-typed value of the property on specified element.
			/// </summary>
			public override sealed string GetValue(global::JALMERA.ObnoRex.GameDefinitionDSL.Game element)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				return element.synopsisPropertyStorage;
			}

			/// <summary>
			/// Sets property value on an element.
			/// </summary>
			public override sealed void SetValue(global::JALMERA.ObnoRex.GameDefinitionDSL.Game element, string newValue)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");

				string oldValue = GetValue(element);
				if (newValue != oldValue)
				{
					ValueChanging(element, oldValue, newValue);
					element.synopsisPropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
		}

		#endregion

		#region AudioContentSubDirectory domain property code

		/// <summary>
		/// AudioContentSubDirectory domain property Id.
		/// </summary>
		public static readonly global::System.Guid AudioContentSubDirectoryDomainPropertyId = new global::System.Guid("9ac6839a-60ff-4c1b-990c-0567a8fc445e");

		/// <summary>
		/// Property AudioContentSubDirectory
		/// </summary>
		[DisplayNameResource("JALMERA.ObnoRex.GameDefinitionDSL.Game/AudioContentSubDirectory.DisplayName", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.Game/AudioContentSubDirectory.Description", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		[CategoryResource("JALMERA.ObnoRex.GameDefinitionDSL.Game/AudioContentSubDirectory.Category", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		[DefaultValue("Audio")]
		[DomainObjectId("9ac6839a-60ff-4c1b-990c-0567a8fc445e")]
		public string AudioContentSubDirectory
		{
			[DebuggerStepThrough]
			get
			{
				return this.audioContentSubDirectoryPropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				global::JALMERA.ObnoRex.GameDefinitionDSL.Game.AudioContentSubDirectoryPropertyHandler.Instance.SetValue(this, value);
			}
		}
		/// <summary>
		/// Must match the "Audio" DefaultValue attribute so that the default is recognised as
		/// unchanged.
		/// </summary>
		private string audioContentSubDirectoryPropertyStorage = "Audio";

		/// <summary>
		/// Value handler for the Game.AudioContentSubDirectory domain property.
		/// </summary>
		internal sealed partial class AudioContentSubDirectoryPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::JALMERA.ObnoRex.GameDefinitionDSL.Game, string>
		{
			private AudioContentSubDirectoryPropertyHandler() { }

			/// <summary>
			/// Gets the singleton instance of the Game.AudioContentSubDirectory domain property value handler.
			/// </summary>
			public static readonly AudioContentSubDirectoryPropertyHandler Instance = new AudioContentSubDirectoryPropertyHandler();

			/// <summary>
			/// Gets the Id of the Game.AudioContentSubDirectory domain property.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get
				{
					return AudioContentSubDirectoryDomainPropertyId;
				}
			}

			/// <summary>
			/// Gets a strongly-typed value of the property on specified element.
			/// </summary>
			public override sealed string GetValue(global::JALMERA.ObnoRex.GameDefinitionDSL.Game element)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				return element.audioContentSubDirectoryPropertyStorage;
			}

			/// <summary>
			/// Sets property value on an element.
			/// </summary>
			public override sealed void SetValue(global::JALMERA.ObnoRex.GameDefinitionDSL.Game element, string newValue)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");

				string oldValue = GetValue(element);
				if (newValue != oldValue)
				{
					ValueChanging(element, oldValue, newValue);
					element.audioContentSubDirectoryPropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
		}

		#endregion

		#region TextureContentSubDirectory domain property code

		/// <summary>
		/// TextureContentSubDirectory domain property Id.
		/// </summary>
		public static readonly global::System.Guid TextureContentSubDirectoryDomainPropertyId = new global::System.Guid("697beb61-79fa-4e49-8def-4953a6900b9c");

		/// <summary>
		/// Property TextureContentSubDirectory
		/// </summary>
		[DisplayNameResource("JALMERA.ObnoRex.GameDefinitionDSL.Game/TextureContentSubDirectory.DisplayName", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		[DefaultValue("Textures")]
		[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.Game/TextureContentSubDirectory.Description", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		[CategoryResource("JALMERA.ObnoRex.GameDefinitionDSL.Game/TextureContentSubDirectory.Category", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		[DomainObjectId("697beb61-79fa-4e49-8def-4953a6900b9c")]
		public string TextureContentSubDirectory
		{
			[DebuggerStepThrough]
			get
			{
				return this.textureContentSubDirectoryPropertyStorage;
			}
			[DebuggerStepThrough]
			set
			{
				global::JALMERA.ObnoRex.GameDefinitionDSL.Game.TextureContentSubDirectoryPropertyHandler.Instance.SetValue(this, value);
			}
		}
		/// <summary>
		/// Must match the "Textures" DefaultValue attribute for the same reason.
		/// </summary>
		private string textureContentSubDirectoryPropertyStorage = "Textures";

		/// <summary>
		/// Value handler for the Game.TextureContentSubDirectory domain property.
		/// </summary>
		internal sealed partial class TextureContentSubDirectoryPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::JALMERA.ObnoRex.GameDefinitionDSL.Game, string>
		{
			private TextureContentSubDirectoryPropertyHandler() { }

			/// <summary>
			/// Gets the singleton instance of the Game.TextureContentSubDirectory domain property value handler.
			/// </summary>
			public static readonly TextureContentSubDirectoryPropertyHandler Instance = new TextureContentSubDirectoryPropertyHandler();

			/// <summary>
			/// Gets the Id of the Game.TextureContentSubDirectory domain property.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[DebuggerStepThrough]
				get
				{
					return TextureContentSubDirectoryDomainPropertyId;
				}
			}

			/// <summary>
			/// Gets a strongly-typed value of the property on specified element.
			/// </summary>
			public override sealed string GetValue(global::JALMERA.ObnoRex.GameDefinitionDSL.Game element)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				return element.textureContentSubDirectoryPropertyStorage;
			}

			/// <summary>
			/// Sets property value on an element.
			/// </summary>
			public override sealed void SetValue(global::JALMERA.ObnoRex.GameDefinitionDSL.Game element, string newValue)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");

				string oldValue = GetValue(element);
				if (newValue != oldValue)
				{
					ValueChanging(element, oldValue, newValue);
					element.textureContentSubDirectoryPropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
		}

		#endregion

        #endregion

		#region Association Navigator Properties
		/// <summary>
		/// Collection containing all the GameHasScreens links for which this element is the source.
		/// </summary>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::JALMERA.ObnoRex.GameDefinitionDSL.Screen> Screens
		{
			[DebuggerStepThrough]
			get
			{
				// A new collection wrapper is built on every access. It reflects the current
				// GameHasScreens links, so loops see the live set of screens.
				return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::JALMERA.ObnoRex.GameDefinitionDSL.Screen>(this, global::JALMERA.ObnoRex.GameDefinitionDSL.GameHasScreens.GameDomainRoleId);
			}
		}

		#endregion Association Navigator Properties

		#region Merge overrides

		/// <summary>
		/// Validate that the related element supports containment by this element.
		/// Overridden from <see cref="ModelElement.CanMerge"/>.
		/// </summary>
		/// <param name="rootElement">The <see cref="ProtoElementBase"/> for the root of the element tree being merged.</param>
		/// <param name="elementGroupPrototype">The parent <see cref="ElementGroupPrototype"/> for the related elements being merged.</param>
		/// <returns>True for objects supported by the domain model, otherwise defer to base implementation.</returns>
		/// <exception cref="ArgumentNullException">Thrown if <paramref name="elementGroupPrototype"/> is null.</exception>
		protected override bool CanMerge(global::Microsoft.VisualStudio.Modeling.ProtoElementBase rootElement, global::Microsoft.VisualStudio.Modeling.ElementGroupPrototype elementGroupPrototype)
		{
			#region Parameter and state validation

			// Null is rejected before any use, matching the documented exception.
			if (elementGroupPrototype == null)
				throw new ArgumentNullException("elementGroupPrototype");
			// Only the root element is examined: a Screen prototype, or anything derived from
			// Screen, may be merged into the game.
			if (rootElement != null)
			{
				global::Microsoft.VisualStudio.Modeling.DomainClassInfo relatedClass = base.Partition.DomainDataDirectory.GetDomainClass(rootElement.DomainClassId);
			    if (relatedClass.IsDerivedFrom(global::JALMERA.ObnoRex.GameDefinitionDSL.Screen.DomainClassId))
				{
					return true;
				}
			}

			#endregion

			// Anything other than a screen is left to the base rules.
			return base.CanMerge(rootElement, elementGroupPrototype);
		}
		/// <summary>
		/// Default override for adding sourceElement to this element.
		/// Overridden from <see cref="ModelElement.MergeRelate"/>.
		/// </summary>
		/// <param name="sourceElement">The <see cref="ModelElement"/> related to this element.</param>
		/// <param name="elementGroup">The parent <see cref="ElementGroup"/> containing mappings.</param>
		/// <exception cref="ArgumentNullException">Thrown if <paramref name="sourceElement"/> is null.</exception>
		protected override void MergeRelate(global::Microsoft.VisualStudio.Modeling.ModelElement sourceElement, global::Microsoft.VisualStudio.Modeling.ElementGroup elementGroup)
		{
			#region Parameter validation

			if (sourceElement == null)
				throw new ArgumentNullException("sourceElement");

			#endregion

		    // Only screens are linked here. Other element kinds fall through to the base
		    // behaviour.
		    global::JALMERA.ObnoRex.GameDefinitionDSL.Screen targetScreen = sourceElement as global::JALMERA.ObnoRex.GameDefinitionDSL.Screen;
			if (targetScreen != null)
			{
				// Adding to Screens creates the GameHasScreens containment link to this game.
				this.Screens.Add(targetScreen);
				return;
			}
			base.MergeRelate(sourceElement, elementGroup);
		}
		/// <summary>
		/// Break the link added in MergeRelate.  
		/// Overridden from <see cref="ModelElement.MergeDisconnect"/>.
		/// </summary>
		/// <param name="sourceElement">The <see cref="ModelElement"/> related to this element.</param>
		/// <exception cref="ArgumentNullException">Thrown if <paramref name="sourceElement"/> is null.</exception>
		protected override void MergeDisconnect(global::Microsoft.VisualStudio.Modeling.ModelElement sourceElement)
		{
			#region Parameter validation

			if (sourceElement == null)
				throw new ArgumentNullException("sourceElement");

			#endregion

		    global::JALMERA.ObnoRex.GameDefinitionDSL.Screen targetScreen = sourceElement as global::JALMERA.ObnoRex.GameDefinitionDSL.Screen;
			if (targetScreen != null)
			{
				// Every GameHasScreens link between this game and the screen is removed, not just
				// the first one.
				foreach (global::JALMERA.ObnoRex.GameDefinitionDSL.GameHasScreens linkToScreens in global::JALMERA.ObnoRex.GameDefinitionDSL.GameHasScreens.GetLinks(this, targetScreen))
				{
					linkToScreens.Delete(global::JALMERA.ObnoRex.GameDefinitionDSL.GameHasScreens.GameDomainRoleId, global::JALMERA.ObnoRex.GameDefinitionDSL.GameHasScreens.ScreenDomainRoleId);
				}
				// Returning here keeps the base implementation from handling a screen a second
				// time.
				return;
			}
			base.MergeDisconnect(sourceElement);
		}

		#endregion
	}
	#endregion // JALMERA.ObnoRex.GameDefinitionDSL.Game
}
