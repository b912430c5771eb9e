#pragma warning disable 1591

using System;
using Microsoft.VisualStudio.Modeling;

namespace JALMERA.ObnoRex.GameDefinitionDSL
{
	#region ButtonPressedTrigger domain class

	/// <summary>
	/// Domain Class ButtonPressedTrigger.
	/// </summary>
	/// <remarks>
	/// <para>
	/// A trigger that waits for a button usage.
	/// </para>
	/// </remarks>
	[DomainObjectId("e42e6c83-46e0-4f36-a72f-d1e3b3a54fe1")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("JALMERA.ObnoRex.GameDefinitionDSL.ButtonPressedTrigger.DisplayName", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.ButtonPressedTrigger.Description", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
	[CLSCompliant(true)]
	public partial class ButtonPressedTrigger : global::JALMERA.ObnoRex.GameDefinitionDSL.TransitionTrigger
	{
		#region Constructor, domain class Id

		/// <summary>
		/// ButtonPressedTrigger domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xe42e6c83, 0x46e0, 0x4f36, 0xa7, 0x2f, 0xd1, 0xe3, 0xb3, 0xa5, 0x4f, 0xe1);

		/// <summary>
		/// Initializes a new ButtonPressedTrigger instance.
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain properties and their corresponding values.</param>
		public ButtonPressedTrigger(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store == null ? (global::Microsoft.VisualStudio.Modeling.Partition)null : store.DefaultPartition), propertyAssignments)
		{
		}

		/// <summary>
		/// Initializes a new ButtonPressedTrigger instance.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain properties and their corresponding values.</param>
		public ButtonPressedTrigger(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion

		#region Domain Properties

		#region ButtonDomainPropertyId

		/// <summary>
		/// ButtonPressedTrigger.Button domain property Id.
		/// </summary>
		public static readonly global::System.Guid ButtonDomainPropertyId = new global::System.Guid(0x0c7b2b4c, 0x878a, 0x4ff6, 0x81, 0x6f, 0xfa, 0x77, 0x31, 0xa9, 0x40, 0xf3);

		#region Button domain property Id

		internal sealed partial class ButtonPropertyHandler : DomainPropertyValueHandler<ButtonPressedTrigger, global::JALMERA.ObnoRex.GameDefinitionDSL.Xbox360ControllerButton>
		{
			/// <summary>
			/// Constructor.
			/// </summary>
			private ButtonPropertyHandler() { }

			/// <summary>
			/// ButtonPressedTrigger.Button domain property Id.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				// This Guid must equal the one in the DomainObjectId attribute on the Button
				// property, where it is written as a string. The handler and the property are
				// matched through it.
				[global::System.Diagnostics.DebuggerStepThrough]
				get { return ButtonDomainPropertyId; }
			}

			/// <summary>
			/// Gets the value of the Button property.
			/// </summary>
			/// <param name="element">element the property is to be retrieved from.</param>
			/// <returns>property value.</returns>
			public sealed override global::JALMERA.ObnoRex.GameDefinitionDSL.Xbox360ControllerButton GetValue(ButtonPressedTrigger element)
			{
				// Instance is one handler shared by every ButtonPressedTrigger and holds no
				// per-element state. That is why the element is passed in on every call and
				// checked for null.
				if (element == null) throw new global::System.ArgumentNullException("element");
				return element.buttonPropertyStorage;
			}

			/// <summary>
			/// Sets the value of the Button property.
			/// </summary>
			/// <param name="element">element the property is to be set in.</param>
			/// <param name="newValue">new value to be set.</param>
			public sealed override void SetValue(ButtonPressedTrigger element, global::JALMERA.ObnoRex.GameDefinitionDSL.Xbox360ControllerButton newValue)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				global::JALMERA.ObnoRex.GameDefinitionDSL.Xbox360ControllerButton oldValue = GetValue(element);
				// Assigning the value already held does nothing. Neither ValueChanging nor
				// ValueChanged is called, so nothing listening for changes sees an event.
				if (newValue != oldValue)
				{
					// Rule checking
					ValueChanging(element, oldValue, newValue);
					// Storage is written only after ValueChanging returns. If ValueChanging
					// throws, the field keeps oldValue and ValueChanged is never raised.
					// ValueChanged runs with the new value already in place, so handlers reading
					// Button there see newValue.
					element.buttonPropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}

			/// <summary>
			/// The singleton Button domain property's value handler.
			/// </summary>
			public static readonly ButtonPropertyHandler Instance = new ButtonPropertyHandler();
		};

		#endregion
		/// <summary>
		/// There is no initializer, so a new trigger starts at the zero value of
		/// Xbox360ControllerButton. Button carries no DefaultValue attribute, unlike Player.
		/// </summary>
		private global::JALMERA.ObnoRex.GameDefinitionDSL.Xbox360ControllerButton buttonPropertyStorage;

		/// <summary>
		/// Gets or sets the value of the Button domain property.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("0c7b2b4c-878a-4ff6-816f-fa7731a940f3")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification="Clash is between property Button and the DomainProperty Button. The stongly-typed accessor names took precedence hence DSL user is not affected.")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("JALMERA.ObnoRex.GameDefinitionDSL.ButtonPressedTrigger/Button.DisplayName", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.ButtonPressedTrigger/Button.Description", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		public global::JALMERA.ObnoRex.GameDefinitionDSL.Xbox360ControllerButton Button
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.buttonPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// The setter goes through the shared handler so that the equality check and the
				// change notifications run. Assigning buttonPropertyStorage directly would change
				// the value without either. The getter reads the field directly and raises
				// nothing.
				ButtonPropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion
		#region PlayerDomainPropertyId

		/// <summary>
		/// ButtonPressedTrigger.Player domain property Id.
		/// </summary>
		public static readonly global::System.Guid PlayerDomainPropertyId = new global::System.Guid(0x3fd2ad55, 0x47c1, 0x47c3, 0x9b, 0xcb, 0x53, 0x1e, 0xf5, 0xff, 0xc4, 0xf6);

		#region Player domain property Id

		internal sealed partial class PlayerPropertyHandler : DomainPropertyValueHandler<ButtonPressedTrigger, global::JALMERA.ObnoRex.GameDefinitionDSL.Player>
		{
			/// <summary>
			/// Constructor.
			/// </summary>
			private PlayerPropertyHandler() { }

			/// <summary>
			/// ButtonPressedTrigger.Player domain property Id.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				// Must stay equal to the DomainObjectId string on the Player property,
				// "3fd2ad55-47c1-47c3-9bcb-531ef5ffc4f6".
				[global::System.Diagnostics.DebuggerStepThrough]
				get { return PlayerDomainPropertyId; }
			}

			/// <summary>
			/// Gets the value of the Player property.
			/// </summary>
			/// <param name="element">element the property is to be retrieved from.</param>
			/// <returns>property value.</returns>
			public sealed override global::JALMERA.ObnoRex.GameDefinitionDSL.Player GetValue(ButtonPressedTrigger element)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				return element.playerPropertyStorage;
			}

			/// <summary>
			/// Sets the value of the Player property.
			/// </summary>
			/// <param name="element">element the property is to be set in.</param>
			/// <param name="newValue">new value to be set.</param>
			public sealed override void SetValue(ButtonPressedTrigger element, global::JALMERA.ObnoRex.GameDefinitionDSL.Player newValue)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				global::JALMERA.ObnoRex.GameDefinitionDSL.Player oldValue = GetValue(element);
				// Setting the same Player again is a no-op with no change notifications.
				if (newValue != oldValue)
				{
					// Rule checking
					ValueChanging(element, oldValue, newValue);
					// Same order as for Button: the field changes only after ValueChanging
					// returns, and ValueChanged sees the stored Player.
					element.playerPropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}

			/// <summary>
			/// The singleton Player domain property's value handler.
			/// </summary>
			public static readonly PlayerPropertyHandler Instance = new PlayerPropertyHandler();
		};

		#endregion
		/// <summary>
		/// Player1 here must match the DefaultValue attribute on the Player property. Designers
		/// compare the current value against that attribute to decide whether it counts as the
		/// default. Changing one without the other makes a new trigger show a non-default value.
		/// </summary>
		private global::JALMERA.ObnoRex.GameDefinitionDSL.Player playerPropertyStorage = global::JALMERA.ObnoRex.GameDefinitionDSL.Player.Player1;

		/// <summary>
		/// Gets or sets the value of the Player domain property.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("3fd2ad55-47c1-47c3-9bcb-531ef5ffc4f6")]
		[global::System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.Naming", "CA1721:PropertyNamesShouldNotMatchGetMethods", Justification="Clash is between property Player and the DomainProperty Player. The stongly-typed accessor names took precedence hence DSL user is not affected.")]
		[global::System.ComponentModel.DefaultValue(global::JALMERA.ObnoRex.GameDefinitionDSL.Player.Player1)]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("JALMERA.ObnoRex.GameDefinitionDSL.ButtonPressedTrigger/Player.DisplayName", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.ButtonPressedTrigger/Player.Description", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		public global::JALMERA.ObnoRex.GameDefinitionDSL.Player Player
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.playerPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Writes must go through PlayerPropertyHandler. Writing playerPropertyStorage
				// directly skips the ValueChanging and ValueChanged calls.
				PlayerPropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion

		#endregion
	}
	#endregion

	#region TimerTrigger domain class

	/// <summary>
	/// Domain Class TimerTrigger.
	/// </summary>
	/// <remarks>
	/// <para>
	/// A trigger that waits for a certain amount of time.
	/// </para>
	/// </remarks>
	[DomainObjectId("103f7eba-b578-4e1e-8b45-e7e07c69314b")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("JALMERA.ObnoRex.GameDefinitionDSL.TimerTrigger.DisplayName", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.TimerTrigger.Description", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
	[CLSCompliant(true)]
	public partial class TimerTrigger : global::JALMERA.ObnoRex.GameDefinitionDSL.TransitionTrigger
	{
		#region Constructor, domain class Id

		/// <summary>
		/// TimerTrigger domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x103f7eba, 0xb578, 0x4e1e, 0x8b, 0x45, 0xe7, 0xe0, 0x7c, 0x69, 0x31, 0x4b);

		/// <summary>
		/// Initializes a new TimerTrigger instance.
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain properties and their corresponding values.</param>
		public TimerTrigger(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store == null ? (global::Microsoft.VisualStudio.Modeling.Partition)null : store.DefaultPartition), propertyAssignments)
		{
		}

		/// <summary>
		/// Initializes a new TimerTrigger instance.
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain properties and their corresponding values.</param>
		public TimerTrigger(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion

		#region Domain Properties

		#region DelayDomainPropertyId

		/// <summary>
		/// TimerTrigger.Delay domain property Id.
		/// </summary>
		public static readonly global::System.Guid DelayDomainPropertyId = new global::System.Guid(0xd65a7d2e, 0x4417, 0x453c, 0x81, 0xd7, 0xaf, 0x76, 0xff, 0xf9, 0x2d, 0x89);

		#region Delay domain property Id

		internal sealed partial class DelayPropertyHandler : DomainPropertyValueHandler<TimerTrigger, double>
		{
			/// <summary>
			/// Constructor.
			/// </summary>
			private DelayPropertyHandler() { }

			/// <summary>
			/// TimerTrigger.Delay domain property Id.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				// Must stay equal to the DomainObjectId string on the Delay property,
				// "d65a7d2e-4417-453c-81d7-af76fff92d89".
				[global::System.Diagnostics.DebuggerStepThrough]
				get { return DelayDomainPropertyId; }
			}

			/// <summary>
			/// Gets the value of the Delay property.
			/// </summary>
			/// <param name="element">element the property is to be retrieved from.</param>
			/// <returns>property value.</returns>
			public sealed override double GetValue(TimerTrigger element)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				return element.delayPropertyStorage;
			}

			/// <summary>
			/// Sets the value of the Delay property.
			/// </summary>
			/// <param name="element">element the property is to be set in.</param>
			/// <param name="newValue">new value to be set.</param>
			public sealed override void SetValue(TimerTrigger element, double newValue)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				double oldValue = GetValue(element);
				// Doubles are compared with an absolute tolerance of 1E-15 rather than !=, so a
				// change no larger than that is dropped and raises no events. For example, 1.0 to
				// 1.0000000000000004 (a difference of about 4E-16) leaves Delay at 1.0, while 0.0
				// to 2E-15 is stored. Because the tolerance is absolute, it matters only for small
				// values: near 10.0 adjacent doubles are about 1.8E-15 apart, so every distinct
				// value there passes.
				if (System.Math.Abs(newValue - oldValue) > 1E-15d)
				{
					// Rule checking
					ValueChanging(element, oldValue, newValue);
					// Same order as the other handlers: ValueChanging sees the old Delay in the
					// field, and ValueChanged sees the new one.
					element.delayPropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}

			/// <summary>
			/// The singleton Delay domain property's value handler.
			/// </summary>
			public static readonly DelayPropertyHandler Instance = new DelayPropertyHandler();
		};

		#endregion
		/// <summary>
		/// Starts at 0.0. No range is enforced in this class: SetValue stores any value that passes
		/// the tolerance check, including negative ones.
		/// </summary>
		private double delayPropertyStorage;

		/// <summary>
		/// Gets or sets the value of the Delay domain property.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("d65a7d2e-4417-453c-81d7-af76fff92d89")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("JALMERA.ObnoRex.GameDefinitionDSL.TimerTrigger/Delay.DisplayName", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.TimerTrigger/Delay.Description", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		public double Delay
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.delayPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Routed through DelayPropertyHandler so that the 1E-15 tolerance check and the
				// change notifications apply to every assignment.
				DelayPropertyHandler.Instance.SetValue(this, value);
			}
		}
		#endregion

		#endregion
	}
	#endregion


	#region GameHasScreens domain relationship

	/// <summary>
	/// Relationship GameHasScreens.
	/// </summary>
	[DomainObjectId("bfd2bf2a-445e-473e-9053-f6d5e724c972")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("JALMERA.ObnoRex.GameDefinitionDSL.GameHasScreens.DisplayName", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.GameHasScreens.Description", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.DomainRelationship(IsEmbedding = true)]
	[CLSCompliant(true)]
	public partial class GameHasScreens : global::Microsoft.VisualStudio.Modeling.ElementLink
	{
		#region Constructor, domain relationship Id

		/// <summary>
		/// GameHasScreens domain relationship Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xbfd2bf2a, 0x445e, 0x473e, 0x90, 0x53, 0xf6, 0xd5, 0xe7, 0x24, 0xc9, 0x72);

		/// <summary>
		/// Initializes a new GameHasScreens instance.
		/// </summary>
		/// <param name="source">Source Game in the GameHasScreens relationship.</param>
		/// <param name="target">Target Screen in the GameHasScreens relationship.</param>
		public GameHasScreens(global::JALMERA.ObnoRex.GameDefinitionDSL.Game source, global::JALMERA.ObnoRex.GameDefinitionDSL.Screen target)
			: base((source == null ? (global::Microsoft.VisualStudio.Modeling.Partition)null : source.Partition), new global::Microsoft.VisualStudio.Modeling.RoleAssignment[]{
				new global::Microsoft.VisualStudio.Modeling.RoleAssignment(GameDomainRoleId, source),
				new global::Microsoft.VisualStudio.Modeling.RoleAssignment(ScreenDomainRoleId, target)}, null)
		{
		}

		/// <summary>
		/// Initializes a new GameHasScreens instance.
		/// </summary>
		/// <param name="store">Store where the relationship is to be created.</param>
		/// <param name="roleAssignments">List of domain roles and their corresponding role players.</param>
		public GameHasScreens(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this((store == null ? (global::Microsoft.VisualStudio.Modeling.Partition)null : store.DefaultPartition), roleAssignments, null)
		{
		}

		/// <summary>
		/// Initializes a new GameHasScreens instance.
		/// </summary>
		/// <param name="store">Store where the relationship is to be created.</param>
		/// <param name="roleAssignments">List of domain roles and their corresponding role players.</param>
		/// <param name="propertyAssignments">List of domain properties and their corresponding values.</param>
		public GameHasScreens(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store == null ? (global::Microsoft.VisualStudio.Modeling.Partition)null : store.DefaultPartition), roleAssignments, propertyAssignments)
		{
		}

		/// <summary>
		/// Initializes a new GameHasScreens instance.
		/// </summary>
		/// <param name="partition">Partition where the relationship is to be created.</param>
		/// <param name="roleAssignments">List of domain roles and their corresponding role players.</param>
		public GameHasScreens(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: this(partition, roleAssignments, null)
		{
		}

		/// <summary>
		/// Initializes a new GameHasScreens instance.
		/// </summary>
		/// <param name="partition">Partition where the relationship is to be created.</param>
		/// <param name="roleAssignments">List of domain roles and their corresponding role players.</param>
		/// <param name="propertyAssignments">List of domain properties and their corresponding values.</param>
		public GameHasScreens(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}
		#endregion

		#region Domain Roles

		#region GameDomainRoleId

		/// <summary>
		/// GameHasScreens.Game domain role Id.
		/// </summary>
		public static readonly global::System.Guid GameDomainRoleId = new global::System.Guid(0xac33a212, 0xed6a, 0x4ddf, 0x9c, 0x3e, 0xd2, 0x8f, 0xf7, 0x98, 0xc0, 0xc2);
		#endregion

		#region ScreenDomainRoleId

		/// <summary>
		/// GameHasScreens.Screen domain role Id.
		/// </summary>
		public static readonly global::System.Guid ScreenDomainRoleId = new global::System.Guid(0x3fdef552, 0xee15, 0x4c50, 0xad, 0x69, 0x29, 0xc3, 0x99, 0x4c, 0x7c, 0x77);
		/// <summary>
		/// Gets a reference to the role played by an element linked to this Screen through this GameHasScreens.
		/// </summary> 
		/// <param name="element">ModelElement.</param>
		/// <returns>Game instance.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::JALMERA.ObnoRex.GameDefinitionDSL.Game GetGame(global::JALMERA.ObnoRex.GameDefinitionDSL.Screen element)
		{
			// GetLinkedElement is given the role that the element itself plays (Screen) and
			// returns the player at the other end of the link. The as cast yields null instead of
			// throwing if that player is not a Game.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element,ScreenDomainRoleId) as global::JALMERA.ObnoRex.GameDefinitionDSL.Game;
		}

		/// <summary>
		/// Sets the Game element of the Screen through its GameHasScreens link.
		/// </summary>
		/// <param name="element">ModelElement instance.</param>
		/// <param name="newGame">New target for the relationship.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetGame(global::JALMERA.ObnoRex.GameDefinitionDSL.Screen element, global::JALMERA.ObnoRex.GameDefinitionDSL.Game newGame)
		{
			// The Screen role is passed for the same reason as in GetGame. A Screen has
			// Multiplicity One in this relationship, so giving it another Game replaces its link
			// instead of adding a second one.
			global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, ScreenDomainRoleId, newGame);
		}
		#endregion

		/// <summary>
		/// Gets or sets the linked element playing the Game role.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName = "Screens", PropertyDisplayNameKey = "JALMERA.ObnoRex.GameDefinitionDSL.GameHasScreens/Game.PropertyDisplayName", Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("ac33a212-ed6a-4ddf-9c3e-d28ff798c0c2")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("JALMERA.ObnoRex.GameDefinitionDSL.GameHasScreens/Game.DisplayName", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.GameHasScreens/Game.Description", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		public virtual global::JALMERA.ObnoRex.GameDefinitionDSL.Game Game
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The explicit cast throws InvalidCastException if the element in the Game role is
				// not a Game, whereas GetGame returns null in that case.
				return ((global::JALMERA.ObnoRex.GameDefinitionDSL.Game)(global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, GameDomainRoleId)));
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Changes the Game end of this existing link in place; no new GameHasScreens
				// element is created.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, GameDomainRoleId, value);
			}
		}

		/// <summary>
		/// Gets or sets the linked element playing the Screen role.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyName = "Game", PropertyDisplayNameKey = "JALMERA.ObnoRex.GameDefinitionDSL.GameHasScreens/Screen.PropertyDisplayName", PropagatesDelete = true, PropagatesCopy = true, Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.One)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("3fdef552-ee15-4c50-ad69-29c3994c7c77")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResource("JALMERA.ObnoRex.GameDefinitionDSL.GameHasScreens/Screen.DisplayName", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.GameHasScreens/Screen.Description", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		public virtual global::JALMERA.ObnoRex.GameDefinitionDSL.Screen Screen
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The Screen role is marked PropagatesDelete and PropagatesCopy in an embedding
				// relationship. Deleting this link, or the Game that owns it, also deletes the
				// Screen, and copying a Game carries its Screens along.
				return ((global::JALMERA.ObnoRex.GameDefinitionDSL.Screen)(global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, ScreenDomainRoleId)));
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Changes which Screen this link embeds. The Multiplicity One rule on the Screen
				// role still applies to the new Screen.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, ScreenDomainRoleId, value);
			}
		}
		/// <summary>
		/// Gets a collection of linked elements related through GameHasScreens relationship.
		/// </summary> 
		/// <param name="element">ModelElement instance.</param>
		/// <returns>Linked elements playing the Screen role.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::JALMERA.ObnoRex.GameDefinitionDSL.Screen> GetScreens(global::JALMERA.ObnoRex.GameDefinitionDSL.Game element)
		{
			// A new collection object over the Game's links under GameDomainRoleId is created on
			// every call. It is built from the Game role, so its items are the Screen players.
			return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::JALMERA.ObnoRex.GameDefinitionDSL.Screen>(element, GameDomainRoleId);
		}

		/// <summary>
		/// Gets a read only collection of all the GameHasScreens links that join the specified instance (as source) and any target.
		/// </summary>
		/// <param name="gameInstance">Game instance to get the links from.</param>
		/// <returns>A read only collection of the links.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::JALMERA.ObnoRex.GameDefinitionDSL.GameHasScreens> GetLinksToScreens(global::JALMERA.ObnoRex.GameDefinitionDSL.Game gameInstance)
		{
			// The result is a ReadOnlyCollection, so callers cannot add or remove links through
			// it. New links are made with the GameHasScreens constructors.
			return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::JALMERA.ObnoRex.GameDefinitionDSL.GameHasScreens>(gameInstance, GameDomainRoleId);
		}

		/// <summary>
		/// Gets a GameHasScreens link from the Screen role.
		/// </summary> 
		/// <param name="screenInstance">Screen instance.</param>
		/// <returns>GameHasScreens link.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::JALMERA.ObnoRex.GameDefinitionDSL.GameHasScreens GetLinkToGame(global::JALMERA.ObnoRex.GameDefinitionDSL.Screen screenInstance)
		{
			global::System.Collections.Generic.IList<global::JALMERA.ObnoRex.GameDefinitionDSL.GameHasScreens> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::JALMERA.ObnoRex.GameDefinitionDSL.GameHasScreens>(screenInstance, ScreenDomainRoleId);
			// The Screen role has Multiplicity One, so at most one link is expected. Debug.Assert
			// is compiled out of release builds; there, extra links go unreported and only the
			// first is returned.
			global::System.Diagnostics.Debug.Assert(links.Count <= 1, "Multiplicity of Screen not obeyed.");
			// A screen that belongs to no game has no link. Null is returned here rather than
			// indexing an empty list.
			if (links.Count == 0)
			{
				return null;
			}
			return links[0];
		}

		/// <summary>
		/// Gets a read only collection of all the GameHasScreens links that join the specified source and target.
		/// </summary>
		/// <param name="source">Specified source for the relationship instance collection.</param>
		/// <param name="target">Specified target for the relationship instance collection.</param>
		/// <returns>A read only collection of the links.</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::JALMERA.ObnoRex.GameDefinitionDSL.GameHasScreens> GetLinks(global::JALMERA.ObnoRex.GameDefinitionDSL.Game source, global::JALMERA.ObnoRex.GameDefinitionDSL.Screen target)
		{
			System.Collections.Generic.List<global::JALMERA.ObnoRex.GameDefinitionDSL.GameHasScreens> links = new System.Collections.Generic.List<global::JALMERA.ObnoRex.GameDefinitionDSL.GameHasScreens>();
			// Scans every link owned by source and keeps those whose Screen is target, so the cost
			// grows with the number of screens in the game. Equals is called on target, so a null
			// target throws NullReferenceException as soon as source has at least one link.
			foreach (global::JALMERA.ObnoRex.GameDefinitionDSL.GameHasScreens item in global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::JALMERA.ObnoRex.GameDefinitionDSL.GameHasScreens>(source, GameDomainRoleId))
			{
				if (target.Equals(item.Screen))
				{
					links.Add(item);
				}
			}
			// An empty read-only list is returned, not null, when no link joins source and target.
			return links.AsReadOnly();
		}

		/// <summary>
		/// Gets a GameHasScreens link that join the specified source and target.
		/// </summary>
		/// <param name="source">Specified source for the relationship instance.</param>
		/// <param name="target">Specified target for the relationship instance.</param>
		/// <returns>A GameHasScreens instance</returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::JALMERA.ObnoRex.GameDefinitionDSL.GameHasScreens GetLink(global::JALMERA.ObnoRex.GameDefinitionDSL.Game source, global::JALMERA.ObnoRex.GameDefinitionDSL.Screen target)
		{
			// Returns the first matching link in the order GetElementLinks yields them, or null
			// when source has no link to target. As in GetLinks, target must not be null if source
			// owns any link.
			foreach (global::JALMERA.ObnoRex.GameDefinitionDSL.GameHasScreens item in global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::JALMERA.ObnoRex.GameDefinitionDSL.GameHasScreens>(source, GameDomainRoleId))
			{
				if (target.Equals(item.Screen))
				{
					return item;
				}
			}
			return null;
		}
		#endregion

	}
	#endregion
}
#pragma warning restore 1591
