#pragma warning disable 1591

namespace JALMERA.ObnoRex.GameDefinitionDSL
{
	#region Screen domain class

	/// <summary>
	/// DomainClass Screen.
	/// </summary>
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("JALMERA.ObnoRex.GameDefinitionDSL.Screen.Description", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("JALMERA.ObnoRex.GameDefinitionDSL.Screen.DisplayName", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	[global::System.Diagnostics.DebuggerDisplay("{GetType().Name,nq} (Name = {namePropertyStorage})")]
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("fd5173df-4876-4a69-9ba7-d3dcd3541d3e")]
	[global::Microsoft.VisualStudio.Modeling.Validation.ValidationState(global::Microsoft.VisualStudio.Modeling.Validation.ValidationState.Enabled)]
	public class Screen : global::Microsoft.VisualStudio.Modeling.ModelElement
	{
		#region Visited

		/// <summary>
		/// Per-instance marker with no property handler behind it, unlike the domain properties
		/// below. It starts false for each new Screen and keeps whatever value was last set, so any
		/// walk that uses it has to clear it itself before the next walk.
		/// </summary>
		private bool visited;

		/// <summary>
		/// Marks the screen while the screen graph is being walked.
		/// </summary>
		internal bool Visited
		{
			get { return visited; }
			// Assigns straight to the field, with no old/new comparison and no store notification,
			// unlike the handler-backed setters below.
			set { visited = value; }
		}

		#endregion

		#region Validation

		/// <summary>
		/// Run by the validation framework, which finds the method through this attribute. The
		/// class-level ValidationState(Enabled) attribute keeps validation switched on for Screen
		/// elements.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Validation.ValidationMethod]
		internal void ValidateName(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext validationContext)
		{
			// Both null and empty fail, but a name made only of spaces passes, because
			// IsNullOrEmpty does not trim.
			if (string.IsNullOrEmpty(this.Name))
			{
				// The error is attached to this screen so that the error list can lead back to it;
				// the empty second argument is the error code.
				validationContext.LogError("A screen name cannot be empty", "", this);
			}
		}

		/// <summary>
		/// Two checks that apply only when MusicBehavior is StartNew. A missing asset name is an
		/// error, and a name not found among the audio assets is a warning; any other behavior
		/// skips both checks.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Validation.ValidationMethod]
		internal void ValidateMusicAssetName(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext validationContext)
		{
			// Example: StartNew with an empty MusicAssetName logs this error, while
			// KeepPlayingCurrent with an empty name logs nothing in this method.
			if (this.MusicBehavior == global::JALMERA.ObnoRex.GameDefinitionDSL.MusicBehavior.StartNew && string.IsNullOrEmpty(this.MusicAssetName))
			{
				string message = string.Format("A Music Asset Name should be provided for screen {0}, since its music behavior is StartNew.", this.Name);
				validationContext.LogError(message, string.Empty, this);
			}

			// This condition is the exact opposite of the first one on the name, so at most one of
			// the two messages is logged per run.
			if (this.MusicBehavior == global::JALMERA.ObnoRex.GameDefinitionDSL.MusicBehavior.StartNew && !string.IsNullOrEmpty(this.MusicAssetName))
			{
				// Asks DteHelper for the asset names under the owning Game's audio subfolder and
				// tests whether the exact string is in the returned collection. The lookup is
				// repeated on every validation run, and it reads Game, so the screen must already
				// be linked to a game here.
				if (!DteHelper.GetAssetNamesUnderContentSubfolder(this.Game.AudioContentSubDirectory).Contains(this.MusicAssetName))
				{
					string message = string.Format("The Music Asset Name \"{0}\", provided for screen \"{1}\", does not seem to exist in the game audio content subfolder (\"{2}\").", this.MusicAssetName, this.Name, this.Game.AudioContentSubDirectory);
					// Logged as a warning, not an error, so an unmatched name is reported without
					// being treated like the empty-name case above.
					validationContext.LogWarning(message, string.Empty, this);
				}
			}
		}

		/// <summary>
		/// Checks the background texture name in two independent steps. First it warns when a
		/// standalone screen has no name at all, then it warns when a given name is not among the
		/// texture assets.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Validation.ValidationMethod]
		internal void ValidateBackgroundAssetName(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext validationContext)
		{
			// Read once into a local so that both checks below see the same value.
			string backgroundAssetName = this.BackgroundAssetName;

			// The empty-name warning fires only for a screen with neither a base nor children. For
			// example, a screen that has a Base, or one that other screens inherit from, may leave
			// BackgroundAssetName empty without a warning here.
			if (this.Base == null && (this.Children == null || this.Children.Count == 0) && string.IsNullOrEmpty(backgroundAssetName))
			{
				string message = string.Format("The screen \"{0}\" does not specify any Background Picture Asset Name.", this.Name);
				validationContext.LogWarning(message, string.Empty, this);
			}

			// Runs whatever the screen's inheritance: any non-empty name, on a base, child or
			// standalone screen, has to match a texture asset or a warning follows.
			if (!string.IsNullOrEmpty(backgroundAssetName))
			{
				// Same lookup as the music check, but against the Game's texture subfolder instead
				// of its audio subfolder.
				if (!DteHelper.GetAssetNamesUnderContentSubfolder(this.Game.TextureContentSubDirectory).Contains(backgroundAssetName))
				{
					string message = string.Format("The Background Picture Asset Name \"{0}\", provided for screen \"{1}\", does not seem to exist in the game textures content subfolder (\"{2}\").", backgroundAssetName, this.Name, this.Game.TextureContentSubDirectory);
					validationContext.LogWarning(message, string.Empty, this);
				}
			}
		}

		/// <summary>
		/// An Inherit music behavior requires a base screen, so Inherit with no Base is an error.
		/// Only the presence of Base is checked here, not what the base itself plays.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Validation.ValidationMethod]
		internal void ValidateInheritMusicBehavior(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext validationContext)
		{
			if (this.MusicBehavior == global::JALMERA.ObnoRex.GameDefinitionDSL.MusicBehavior.Inherit && this.Base == null)
			{
				validationContext.LogError("The screen \"" + this.Name + "\" has an Inherit music behavior, therefore it should have a base screen.", string.Empty, this);
			}
		}

		/// <summary>
		/// Sorts every Transition link leaving this screen by trigger type and then enforces four
		/// rules: at most one timer transition, unique method names among custom-method
		/// transitions, unique buttons among button-pressed transitions, and no Back button on a
		/// Start screen. A link whose trigger is none of the three types, or null, fails every type
		/// test and is not checked at all.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Validation.ValidationMethod]
		internal void ValidateTransitions(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext validationContext)
		{
			// One bucket per trigger kind. The loop below fills them, and the checks afterward
			// read them in this order: timer, custom method, button.
			global::System.Collections.Generic.List<global::JALMERA.ObnoRex.GameDefinitionDSL.Transition> timerTransitions = new global::System.Collections.Generic.List<global::JALMERA.ObnoRex.GameDefinitionDSL.Transition>();
			global::System.Collections.Generic.List<global::JALMERA.ObnoRex.GameDefinitionDSL.Transition> customMethodTransitions = new global::System.Collections.Generic.List<global::JALMERA.ObnoRex.GameDefinitionDSL.Transition>();
			global::System.Collections.Generic.List<global::JALMERA.ObnoRex.GameDefinitionDSL.Transition> buttonPressedTransitions = new global::System.Collections.Generic.List<global::JALMERA.ObnoRex.GameDefinitionDSL.Transition>();

			// TargetScreens lists the screens this one points to. For each of them, GetLinks
			// returns every Transition link between this source and that target, so several
			// transitions to the same target are all visited.
			foreach (global::JALMERA.ObnoRex.GameDefinitionDSL.Screen targetScreen in this.TargetScreens)
			{
				foreach (global::JALMERA.ObnoRex.GameDefinitionDSL.Transition transition in global::JALMERA.ObnoRex.GameDefinitionDSL.Transition.GetLinks(this, targetScreen))
				{
					// The type tests run in this order, and each trigger goes into the first
					// bucket whose type it matches.
					if (transition.TransitionTrigger is global::JALMERA.ObnoRex.GameDefinitionDSL.ButtonPressedTrigger)
					{
						buttonPressedTransitions.Add(transition);
					}
					else if (transition.TransitionTrigger is global::JALMERA.ObnoRex.GameDefinitionDSL.TimerTrigger)
					{
						timerTransitions.Add(transition);
					}
					else if (transition.TransitionTrigger is global::JALMERA.ObnoRex.GameDefinitionDSL.CustomMethodTrigger)
					{
						customMethodTransitions.Add(transition);
					}
				}
			}

			// All timer transitions are reported in a single error. For example, three timer links
			// produce one message that is attached to all three links.
			if (timerTransitions.Count > 1)
			{
				string message = string.Format("Screen \"{0}\" should not have more than one Timer-Based transition", this.Name);
				validationContext.LogError(message, string.Empty, timerTransitions.ToArray());
			}

			// Maps a method name to the first transition seen using it, so that a later duplicate
			// can be reported together with it.
			global::System.Collections.Generic.Dictionary<string, global::JALMERA.ObnoRex.GameDefinitionDSL.Transition> transitionsByMethodName = new global::System.Collections.Generic.Dictionary<string, global::JALMERA.ObnoRex.GameDefinitionDSL.Transition>();

			foreach (global::JALMERA.ObnoRex.GameDefinitionDSL.Transition transition in customMethodTransitions)
			{
				// Only CustomMethodTrigger instances were put in this bucket, so the as-cast
				// always finds one here.
				string methodName = (transition.TransitionTrigger as global::JALMERA.ObnoRex.GameDefinitionDSL.CustomMethodTrigger).MethodName;

				// Uses the dictionary's default string comparer, so the match is case-sensitive:
				// OnWin and onWin are different keys.
				if (transitionsByMethodName.ContainsKey(methodName))
				{
					string message = string.Format("Screen \"{0}\" should not have more than one Custom Method Transition named \"{1}\"", this.Name, methodName);
					// Both the duplicate and the earlier transition with the same name are
					// attached to the error.
					validationContext.LogError(message, string.Empty, transition, transitionsByMethodName[methodName]);
					// Stops at the first duplicate. With three transitions named OnWin, one error
					// (second against first) is logged, and names after it are not checked in this
					// run.
					break;
				}

				// The key is known to be absent at this point, so the indexer simply adds it.
				transitionsByMethodName[methodName] = transition;
			}

			// The same first-seen map as above, keyed by controller button instead of method name.
			global::System.Collections.Generic.Dictionary<global::JALMERA.ObnoRex.GameDefinitionDSL.Xbox360ControllerButton, global::JALMERA.ObnoRex.GameDefinitionDSL.Transition> transitionsByButton = new global::System.Collections.Generic.Dictionary<global::JALMERA.ObnoRex.GameDefinitionDSL.Xbox360ControllerButton, global::JALMERA.ObnoRex.GameDefinitionDSL.Transition>();

			foreach (global::JALMERA.ObnoRex.GameDefinitionDSL.Transition transition in buttonPressedTransitions)
			{
				global::JALMERA.ObnoRex.GameDefinitionDSL.Xbox360ControllerButton button = (transition.TransitionTrigger as global::JALMERA.ObnoRex.GameDefinitionDSL.ButtonPressedTrigger).Button;

				if (transitionsByButton.ContainsKey(button))
				{
					// string.Format writes the button enum value by its name.
					string message = string.Format("Screen \"{0}\" should not have more than one Button Pressed Transition for button \"{1}\"", this.Name, button);
					validationContext.LogError(message, string.Empty, transition, transitionsByButton[button]);
					// Ends the whole loop, so the Start/Back check below is also skipped for this
					// transition and for every later one.
					break;
				}

				// Recorded before the Back check, so a Back transition still counts toward
				// duplicate detection.
				transitionsByButton[button] = transition;

				// Only Start screens are restricted, so a Regular screen may bind Back. Example: a
				// Start screen with transitions on A and on Back gets one error, on the Back link.
				if (this.FlowRole == global::JALMERA.ObnoRex.GameDefinitionDSL.FlowRole.Start && button == global::JALMERA.ObnoRex.GameDefinitionDSL.Xbox360ControllerButton.Back)
				{
					string message = string.Format("Screen \"{0}\" is a Start screen and should not have a Button Pressed Transition using the Back button (which is reserved for quitting the game).", this.Name);
					// The error is attached to the offending transition and to this screen.
					validationContext.LogError(message, string.Empty, transition, this, transition);
				}
			}
		}

		/// <summary>
		/// Compares only against the direct Base. Because every screen is validated, a chain A ← B
		/// ← C is covered pairwise: C against B, and B against A. A screen without a Base always
		/// passes.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Validation.ValidationMethod]
		internal void ValidateFlowRole(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext validationContext)
		{
			if (this.Base != null && this.FlowRole != this.Base.FlowRole)
			{
				string message = string.Format("The screen \"{0}\" should have the same FlowRole of its parent screen (FlowRole override is not supported).", this.Name);
				// Both the child and its base are attached, so both can be reached from the error.
				validationContext.LogError(message, string.Empty, this, this.Base);
			}
		}

		#endregion

		#region Constructor

		/// <summary>
		/// DomainClass Screen domain type Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid("fd5173df-4876-4a69-9ba7-d3dcd3541d3e");

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="store">Store in which element is to be created.</param>
		/// <param name="propertyAssignments">Initial property assignments.</param>
		public Screen(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="partition">Partition where instance is to be created.</param>
		/// <param name="propertyAssignments">Initial property assignments.</param>
		public Screen(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}


		#endregion

		#region BackgroundAssetName Domain Property

		/// <summary>
		/// DomainProperty BackgroundAssetName Id.
		/// </summary>
		public static readonly global::System.Guid BackgroundAssetNameDomainPropertyId = new global::System.Guid("1ca1d2f5-1fde-4f27-9706-1dd9b8d4a2cf");

		/// <summary>
		/// Storage for BackgroundAssetName.
		/// </summary>
		private string backgroundAssetNamePropertyStorage = string.Empty;

		/// <summary>
		/// Texture asset name for the screen's background. It is empty by default, edited through a
		/// custom property editor, and checked by ValidateBackgroundAssetName.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.CategoryResource("JALMERA.ObnoRex.GameDefinitionDSL.Screen/BackgroundAssetName.Category", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("1ca1d2f5-1fde-4f27-9706-1dd9b8d4a2cf")]
		[global::System.ComponentModel.Editor(typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.PropertyEditors.TextureAssetNamePropertyEditor), typeof(global::System.Drawing.Design.UITypeEditor))]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("JALMERA.ObnoRex.GameDefinitionDSL.Screen/BackgroundAssetName.Description", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("JALMERA.ObnoRex.GameDefinitionDSL.Screen/BackgroundAssetName.DisplayName", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		public string BackgroundAssetName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return backgroundAssetNamePropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Each domain-property setter in this class hands the value to its handler
				// singleton instead of writing the field, so the store is notified. Only the
				// getter reads the field directly.
				global::JALMERA.ObnoRex.GameDefinitionDSL.Screen.BackgroundAssetNamePropertyHandler.Instance.SetValue(this, value);
			}
		}

		/// <summary>
		/// DomainProperty BackgroundAssetName ValueHandler.
		/// </summary>
		internal sealed class BackgroundAssetNamePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::JALMERA.ObnoRex.GameDefinitionDSL.Screen, string>
		{
			/// <summary>
			/// The private constructor plus the static Instance field give one shared handler
			/// object per property.
			/// </summary>
			private BackgroundAssetNamePropertyHandler()
				: base()
			{
			}

			/// <summary>
			/// Access the singleton instance.
			/// </summary>
			public static readonly global::JALMERA.ObnoRex.GameDefinitionDSL.Screen.BackgroundAssetNamePropertyHandler Instance = new global::JALMERA.ObnoRex.GameDefinitionDSL.Screen.BackgroundAssetNamePropertyHandler();

			/// <summary>
			/// Access the Id of the property this handler works for.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get { return global::JALMERA.ObnoRex.GameDefinitionDSL.Screen.BackgroundAssetNameDomainPropertyId; }
			}

			/// <summary>
			/// Get the value of the property for the given element.
			/// </summary>
			public sealed override string GetValue(global::JALMERA.ObnoRex.GameDefinitionDSL.Screen element)
			{
				// Rejects a null element before touching any storage.
				if (element == null) throw new global::System.ArgumentNullException("element");
				return element.backgroundAssetNamePropertyStorage;
			}

			/// <summary>
			/// Set the value of the property for the given element.
			/// </summary>
			public sealed override void SetValue(global::JALMERA.ObnoRex.GameDefinitionDSL.Screen element, string newValue)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				// Reads through GetValue, so the comparison uses the same field that the setter
				// writes.
				string oldValue = GetValue(element);
				// Assigning an equal value does nothing and fires no notifications. For strings,
				// != compares contents, so setting "bg" over "bg" is a no-op, while a change of
				// case counts as a change.
				if (newValue != oldValue)
				{
					// ValueChanging runs before the field is written and ValueChanged after it, so
					// the base handler's notifications bracket the actual write with the old and
					// new values.
					ValueChanging(element, oldValue, newValue);
					element.backgroundAssetNamePropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion

		#region FlowRole Domain Property

		/// <summary>
		/// DomainProperty FlowRole Id.
		/// </summary>
		public static readonly global::System.Guid FlowRoleDomainPropertyId = new global::System.Guid("0068b60a-fab5-4298-b98c-ee4517eb7baf");

		/// <summary>
		/// Storage for FlowRole.
		/// </summary>
		private global::JALMERA.ObnoRex.GameDefinitionDSL.FlowRole flowRolePropertyStorage = global::JALMERA.ObnoRex.GameDefinitionDSL.FlowRole.Regular;

		/// <summary>
		/// Start or Regular, with Regular as the default. ValidateTransitions reserves the Back
		/// button on Start screens, and ValidateFlowRole requires a child to match its base's role.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("JALMERA.ObnoRex.GameDefinitionDSL.Screen/FlowRole.Description", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.DefaultValue(global::JALMERA.ObnoRex.GameDefinitionDSL.FlowRole.Regular)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("0068b60a-fab5-4298-b98c-ee4517eb7baf")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("JALMERA.ObnoRex.GameDefinitionDSL.Screen/FlowRole.DisplayName", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.CategoryResourceAttribute("JALMERA.ObnoRex.GameDefinitionDSL.Screen/FlowRole.Category", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		public global::JALMERA.ObnoRex.GameDefinitionDSL.FlowRole FlowRole
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return flowRolePropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Goes through the handler, like every domain-property setter in this class.
				global::JALMERA.ObnoRex.GameDefinitionDSL.Screen.FlowRolePropertyHandler.Instance.SetValue(this, value);
			}
		}

		/// <summary>
		/// DomainProperty FlowRole ValueHandler.
		/// </summary>
		internal sealed class FlowRolePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::JALMERA.ObnoRex.GameDefinitionDSL.Screen, global::JALMERA.ObnoRex.GameDefinitionDSL.FlowRole>
		{
			private FlowRolePropertyHandler()
				: base()
			{
			}

			/// <summary>
			/// Access the singleton instance.
			/// </summary>
			public static readonly global::JALMERA.ObnoRex.GameDefinitionDSL.Screen.FlowRolePropertyHandler Instance = new global::JALMERA.ObnoRex.GameDefinitionDSL.Screen.FlowRolePropertyHandler();

			/// <summary>
			/// Access the Id of the property this handler works for.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get { return global::JALMERA.ObnoRex.GameDefinitionDSL.Screen.FlowRoleDomainPropertyId; }
			}

			/// <summary>
			/// Get the value of the property for the given element.
			/// </summary>
			public sealed override global::JALMERA.ObnoRex.GameDefinitionDSL.FlowRole GetValue(global::JALMERA.ObnoRex.GameDefinitionDSL.Screen element)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				return element.flowRolePropertyStorage;
			}

			/// <summary>
			/// Set the value of the property for the given element.
			/// </summary>
			public sealed override void SetValue(global::JALMERA.ObnoRex.GameDefinitionDSL.Screen element, global::JALMERA.ObnoRex.GameDefinitionDSL.FlowRole newValue)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				global::JALMERA.ObnoRex.GameDefinitionDSL.FlowRole oldValue = GetValue(element);
				// Enum values are compared by value; the same no-op rule applies as in the other
				// handlers.
				if (newValue != oldValue)
				{
					ValueChanging(element, oldValue, newValue);
					element.flowRolePropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion

		#region MusicAssetName Domain Property

		/// <summary>
		/// DomainProperty MusicAssetName Id.
		/// </summary>
		public static readonly global::System.Guid MusicAssetNameDomainPropertyId = new global::System.Guid("a2bfc3d4-5b1e-4faf-86a5-3c8c101cfe3e");

		/// <summary>
		/// Storage for MusicAssetName.
		/// </summary>
		private string musicAssetNamePropertyStorage = string.Empty;

		/// <summary>
		/// Music asset name, checked only when MusicBehavior is StartNew. It is empty by default
		/// and edited with its own property editor.
		/// </summary>
		[global::System.ComponentModel.Editor(typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.PropertyEditors.MusicAssetNamePropertyEditor), typeof(global::System.Drawing.Design.UITypeEditor))]
		[global::Microsoft.VisualStudio.Modeling.Design.CategoryResourceAttribute("JALMERA.ObnoRex.GameDefinitionDSL.Screen/MusicAssetName.Category", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("a2bfc3d4-5b1e-4faf-86a5-3c8c101cfe3e")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("JALMERA.ObnoRex.GameDefinitionDSL.Screen/MusicAssetName.Description", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("JALMERA.ObnoRex.GameDefinitionDSL.Screen/MusicAssetName.DisplayName", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		public string MusicAssetName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return musicAssetNamePropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::JALMERA.ObnoRex.GameDefinitionDSL.Screen.MusicAssetNamePropertyHandler.Instance.SetValue(this, value);
			}
		}

		/// <summary>
		/// DomainProperty MusicAssetName ValueHandler.
		/// </summary>
		internal sealed class MusicAssetNamePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::JALMERA.ObnoRex.GameDefinitionDSL.Screen, string>
		{
			private MusicAssetNamePropertyHandler()
				: base()
			{
			}

			/// <summary>
			/// Access the singleton instance.
			/// </summary>
			public static readonly global::JALMERA.ObnoRex.GameDefinitionDSL.Screen.MusicAssetNamePropertyHandler Instance = new global::JALMERA.ObnoRex.GameDefinitionDSL.Screen.MusicAssetNamePropertyHandler();

			/// <summary>
			/// Access the Id of the property this handler works for.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get { return global::JALMERA.ObnoRex.GameDefinitionDSL.Screen.MusicAssetNameDomainPropertyId; }
			}

			/// <summary>
			/// Get the value of the property for the given element.
			/// </summary>
			public sealed override string GetValue(global::JALMERA.ObnoRex.GameDefinitionDSL.Screen element)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				return element.musicAssetNamePropertyStorage;
			}

			/// <summary>
			/// Set the value of the property for the given element.
			/// </summary>
			public sealed override void SetValue(global::JALMERA.ObnoRex.GameDefinitionDSL.Screen element, string newValue)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				string oldValue = GetValue(element);
				if (newValue != oldValue)
				{
					ValueChanging(element, oldValue, newValue);
					element.musicAssetNamePropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion

		#region MusicBehavior Domain Property

		/// <summary>
		/// DomainProperty MusicBehavior Id.
		/// </summary>
		public static readonly global::System.Guid MusicBehaviorDomainPropertyId = new global::System.Guid("a3c82d69-66a4-4636-b398-36eb0a7e84cc");

		/// <summary>
		/// Storage for MusicBehavior.
		/// </summary>
		private global::JALMERA.ObnoRex.GameDefinitionDSL.MusicBehavior musicBehaviorPropertyStorage = global::JALMERA.ObnoRex.GameDefinitionDSL.MusicBehavior.KeepPlayingCurrent;

		/// <summary>
		/// Defaults to KeepPlayingCurrent, which needs neither an asset name nor a base. Under the
		/// validation methods above, StartNew requires MusicAssetName and Inherit requires Base.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("a3c82d69-66a4-4636-b398-36eb0a7e84cc")]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("JALMERA.ObnoRex.GameDefinitionDSL.Screen/MusicBehavior.DisplayName", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.CategoryResourceAttribute("JALMERA.ObnoRex.GameDefinitionDSL.Screen/MusicBehavior.Category", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.DefaultValue(global::JALMERA.ObnoRex.GameDefinitionDSL.MusicBehavior.KeepPlayingCurrent)]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("JALMERA.ObnoRex.GameDefinitionDSL.Screen/MusicBehavior.Description", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		public global::JALMERA.ObnoRex.GameDefinitionDSL.MusicBehavior MusicBehavior
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return musicBehaviorPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::JALMERA.ObnoRex.GameDefinitionDSL.Screen.MusicBehaviorPropertyHandler.Instance.SetValue(this, value);
			}
		}

		/// <summary>
		/// DomainProperty MusicBehavior ValueHandler.
		/// </summary>
		internal sealed class MusicBehaviorPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::JALMERA.ObnoRex.GameDefinitionDSL.Screen, global::JALMERA.ObnoRex.GameDefinitionDSL.MusicBehavior>
		{
			private MusicBehaviorPropertyHandler()
				: base()
			{
			}

			/// <summary>
			/// Access the singleton instance.
			/// </summary>
			public static readonly global::JALMERA.ObnoRex.GameDefinitionDSL.Screen.MusicBehaviorPropertyHandler Instance = new global::JALMERA.ObnoRex.GameDefinitionDSL.Screen.MusicBehaviorPropertyHandler();

			/// <summary>
			/// Access the Id of the property this handler works for.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get { return global::JALMERA.ObnoRex.GameDefinitionDSL.Screen.MusicBehaviorDomainPropertyId; }
			}

			/// <summary>
			/// Get the value of the property for the given element.
			/// </summary>
			public sealed override global::JALMERA.ObnoRex.GameDefinitionDSL.MusicBehavior GetValue(global::JALMERA.ObnoRex.GameDefinitionDSL.Screen element)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				return element.musicBehaviorPropertyStorage;
			}

			/// <summary>
			/// Set the value of the property for the given element.
			/// </summary>
			public sealed override void SetValue(global::JALMERA.ObnoRex.GameDefinitionDSL.Screen element, global::JALMERA.ObnoRex.GameDefinitionDSL.MusicBehavior newValue)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				global::JALMERA.ObnoRex.GameDefinitionDSL.MusicBehavior oldValue = GetValue(element);
				if (newValue != oldValue)
				{
					ValueChanging(element, oldValue, newValue);
					element.musicBehaviorPropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion

		#region Name Domain Property

		/// <summary>
		/// DomainProperty Name Id.
		/// </summary>
		public static readonly global::System.Guid NameDomainPropertyId = new global::System.Guid("2cedb6c1-e9ec-441e-9d32-b2469ec36561");

		/// <summary>
		/// Storage for Name.
		/// </summary>
		private string namePropertyStorage = string.Empty;

		/// <summary>
		/// ElementName marks this as the element's name for the modeling framework, and the
		/// class-level debugger display shows its storage. It defaults to empty, which ValidateName
		/// rejects.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.ElementName]
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("JALMERA.ObnoRex.GameDefinitionDSL.Screen/Name.DisplayName", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.CategoryResourceAttribute("JALMERA.ObnoRex.GameDefinitionDSL.Screen/Name.Category", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("2cedb6c1-e9ec-441e-9d32-b2469ec36561")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("JALMERA.ObnoRex.GameDefinitionDSL.Screen/Name.Description", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		public string Name
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return namePropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::JALMERA.ObnoRex.GameDefinitionDSL.Screen.NamePropertyHandler.Instance.SetValue(this, value);
			}
		}

		/// <summary>
		/// DomainProperty Name ValueHandler.
		/// </summary>
		internal sealed class NamePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::JALMERA.ObnoRex.GameDefinitionDSL.Screen, string>
		{
			private NamePropertyHandler()
				: base()
			{
			}

			/// <summary>
			/// Access the singleton instance.
			/// </summary>
			public static readonly global::JALMERA.ObnoRex.GameDefinitionDSL.Screen.NamePropertyHandler Instance = new global::JALMERA.ObnoRex.GameDefinitionDSL.Screen.NamePropertyHandler();

			/// <summary>
			/// Access the Id of the property this handler works for.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get { return global::JALMERA.ObnoRex.GameDefinitionDSL.Screen.NameDomainPropertyId; }
			}

			/// <summary>
			/// Get the value of the property for the given element.
			/// </summary>
			public sealed override string GetValue(global::JALMERA.ObnoRex.GameDefinitionDSL.Screen element)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				return element.namePropertyStorage;
			}

			/// <summary>
			/// Set the value of the property for the given element.
			/// </summary>
			public sealed override void SetValue(global::JALMERA.ObnoRex.GameDefinitionDSL.Screen element, string newValue)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				string oldValue = GetValue(element);
				// A name differing only in case counts as a change and fires both notifications.
				if (newValue != oldValue)
				{
					ValueChanging(element, oldValue, newValue);
					element.namePropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion

		#region PlayMusicInLoop Domain Property

		/// <summary>
		/// DomainProperty PlayMusicInLoop Id.
		/// </summary>
		public static readonly global::System.Guid PlayMusicInLoopDomainPropertyId = new global::System.Guid("6733fd14-cf3a-4a5f-a7bb-dea3fcadd829");

		/// <summary>
		/// Storage for PlayMusicInLoop.
		/// </summary>
		private bool playMusicInLoopPropertyStorage = true;

		/// <summary>
		/// Defaults to true. No validation method in this class reads it.
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("JALMERA.ObnoRex.GameDefinitionDSL.Screen/PlayMusicInLoop.DisplayName", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.DefaultValue(true)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("6733fd14-cf3a-4a5f-a7bb-dea3fcadd829")]
		[global::Microsoft.VisualStudio.Modeling.Design.CategoryResourceAttribute("JALMERA.ObnoRex.GameDefinitionDSL.Screen/PlayMusicInLoop.Category", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("JALMERA.ObnoRex.GameDefinitionDSL.Screen/PlayMusicInLoop.Description", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		public bool PlayMusicInLoop
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return playMusicInLoopPropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::JALMERA.ObnoRex.GameDefinitionDSL.Screen.PlayMusicInLoopPropertyHandler.Instance.SetValue(this, value);
			}
		}

		/// <summary>
		/// DomainProperty PlayMusicInLoop ValueHandler.
		/// </summary>
		internal sealed class PlayMusicInLoopPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::JALMERA.ObnoRex.GameDefinitionDSL.Screen, bool>
		{
			private PlayMusicInLoopPropertyHandler()
				: base()
			{
			}

			/// <summary>
			/// Access the singleton instance.
			/// </summary>
			public static readonly global::JALMERA.ObnoRex.GameDefinitionDSL.Screen.PlayMusicInLoopPropertyHandler Instance = new global::JALMERA.ObnoRex.GameDefinitionDSL.Screen.PlayMusicInLoopPropertyHandler();

			/// <summary>
			/// Access the Id of the property this handler works for.
			/// </summary>
			public sealed override global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get { return global::JALMERA.ObnoRex.GameDefinitionDSL.Screen.PlayMusicInLoopDomainPropertyId; }
			}

			/// <summary>
			/// Get the value of the property for the given element.
			/// </summary>
			public sealed override bool GetValue(global::JALMERA.ObnoRex.GameDefinitionDSL.Screen element)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				return element.playMusicInLoopPropertyStorage;
			}

			/// <summary>
			/// Set the value of the property for the given element.
			/// </summary>
			public sealed override void SetValue(global::JALMERA.ObnoRex.GameDefinitionDSL.Screen element, bool newValue)
			{
				if (element == null) throw new global::System.ArgumentNullException("element");
				bool oldValue = GetValue(element);
				// A bool compare, so only a real flip between true and false reaches the
				// notifications.
				if (newValue != oldValue)
				{
					ValueChanging(element, oldValue, newValue);
					element.playMusicInLoopPropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}
		}
		#endregion

		#region GameHasScreens link

		/// <summary>
		/// Gets the Game.
		/// </summary>
		public virtual global::JALMERA.ObnoRex.GameDefinitionDSL.Game Game
		{
			// The owning game, reached through the GameHasScreens relationship. Its content
			// subfolders feed the asset checks above.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{

				// GetLinkedElement returns the element at the far end of the link in which this
				// screen plays the Screen role. The as-cast yields null when no Game is linked.
				return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(this, global::JALMERA.ObnoRex.GameDefinitionDSL.GameHasScreens.ScreenDomainRoleId) as global::JALMERA.ObnoRex.GameDefinitionDSL.Game;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Writes through the store's link API rather than a field, so the GameHasScreens
				// link itself is what changes.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(this, global::JALMERA.ObnoRex.GameDefinitionDSL.GameHasScreens.ScreenDomainRoleId, value);
			}
		}

		#endregion

		#region Transition link

		/// <summary>
		/// Returns the screens whose roles are played by TargetScreen.
		/// </summary>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::JALMERA.ObnoRex.GameDefinitionDSL.Screen> TargetScreens
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// A new collection wrapper is built on each read, over the Transition links in
				// which this screen plays the source role; it yields the screens at the target
				// end.
				return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::JALMERA.ObnoRex.GameDefinitionDSL.Screen>(this, global::JALMERA.ObnoRex.GameDefinitionDSL.Transition.SourceScreenDomainRoleId);
			}
		}

		/// <summary>
		/// Returns the screens whose roles are played by SourceScreen.
		/// </summary>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::JALMERA.ObnoRex.GameDefinitionDSL.Screen> SourceScreens
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The mirror of TargetScreens: the screens whose Transition links point at this
				// one.
				return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::JALMERA.ObnoRex.GameDefinitionDSL.Screen>(this, global::JALMERA.ObnoRex.GameDefinitionDSL.Transition.TargetScreenDomainRoleId);
			}
		}
		#endregion

		#region Inheritance link

		/// <summary>
		/// Gets the base screen.
		/// </summary>
		public virtual global::JALMERA.ObnoRex.GameDefinitionDSL.Screen Base
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{

				// The element at the far end of the Inheritance link in which this screen plays
				// the SourceScreen role. It is null when there is no base, and the validation
				// methods above treat that screen as standalone or as the top of a chain.
				return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(this, global::JALMERA.ObnoRex.GameDefinitionDSL.Inheritance.SourceScreenDomainRoleId) as global::JALMERA.ObnoRex.GameDefinitionDSL.Screen;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Changes the Inheritance link rather than a field.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(this, global::JALMERA.ObnoRex.GameDefinitionDSL.Inheritance.SourceScreenDomainRoleId, value);
			}
		}

		/// <summary>
		/// Gets the children screens.
		/// </summary>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::JALMERA.ObnoRex.GameDefinitionDSL.Screen> Children
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The screens at the far end of Inheritance links in which this screen plays the
				// TargetScreen role. Base and Children are therefore the two directions of one
				// relationship: if B.Base is A, then B appears in A.Children.
				return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::JALMERA.ObnoRex.GameDefinitionDSL.Screen>(this, global::JALMERA.ObnoRex.GameDefinitionDSL.Inheritance.TargetScreenDomainRoleId);
			}
		}
		#endregion
	}
	#endregion
}
#pragma warning restore 1591
