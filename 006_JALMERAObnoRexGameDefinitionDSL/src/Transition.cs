/*
 * Defines the Transition relationship of the game-definition model: a link from a source Screen to
 * a target Screen, tied to a TransitionTrigger through a separate relationship. Role properties
 * and static helpers read and write the two screens through the store's role ids, and the link
 * accessors scan a screen's outgoing links to find transitions to a given target. Two calculated,
 * read-only properties rebuild display text from the attached trigger on every read, using
 * singleton handlers that call GetTriggerInfoValue and GetTriggerValue. The stored
 * TriggerTypeString is written through its own handler so that changes raise the store's
 * notifications, and a validation method flags transitions that have no trigger.
 */
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.ComponentModel;
using System.Diagnostics;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Design;
using JALMERA.ObnoRex.GameDefinitionDSL.PropertyEditors;
using System.Drawing.Design;
using Microsoft.VisualStudio.Modeling.Validation;
using JALMERA.ObnoRex.GameDefinitionDSL;

namespace JALMERA.ObnoRex.GameDefinitionDSL
{
    /// <summary>
    /// ValidationState.Enabled lets the modeling framework run the ValidationMethod members below,
    /// such as ValidateTransitionTrigger. The DomainObjectId here repeats the DomainClassId Guid,
    /// and the two must stay identical.
    /// </summary>
    [DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.Transition.Description", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
    [ValidationState(ValidationState.Enabled)]
    [DisplayNameResource("JALMERA.ObnoRex.GameDefinitionDSL.Transition.DisplayName", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
    [DomainObjectId("aac80d87-6e04-4b56-ab0f-c694b8fbc82c")]
    [CLSCompliant(true)]
    [DomainRelationship]
    public class Transition : ElementLink
    {
        #region Domain class and role ids
        /// <summary>
        /// Transition domain class Id.
        /// </summary>
        public static readonly Guid DomainClassId = new Guid("aac80d87-6e04-4b56-ab0f-c694b8fbc82c");
        /// <summary>
        /// SourceScreen domain role Id.
        /// </summary>
        public static readonly Guid SourceScreenDomainRoleId = new Guid("8cea5a26-02e3-4bf7-a258-91a90c4c150a");
        /// <summary>
        /// TargetScreen domain role Id.
        /// </summary>
        public static readonly Guid TargetScreenDomainRoleId = new Guid("93d2f7d9-707f-4c23-930f-6bd8fcfcc81b");
        /// <summary>
        /// TriggerTypeString domain property Id.
        /// </summary>
        public static readonly Guid TriggerTypeStringDomainPropertyId = new Guid("e125d517-24ca-4278-b1b9-7b5100cd3ac9");
        /// <summary>
        /// TriggerInfo domain property Id.
        /// </summary>
        public static readonly Guid TriggerInfoDomainPropertyId = new Guid("932ddc70-9e82-467a-92c1-bfc38fe7c7cb");
        /// <summary>
        /// Trigger domain property Id.
        /// </summary>
        public static readonly Guid TriggerDomainPropertyId = new Guid("46fa417b-e0a2-46dc-b037-76c4d773aba0");
        #endregion

        /// <summary>
        /// Backing field for TriggerTypeString. It starts as an empty string, so a new link reads
        /// "" rather than null, and it is written only through
        /// TriggerTypeStringPropertyHandler.SetValue.
        /// </summary>
        private string triggerTypeStringPropertyStorage = string.Empty;
        #region Constructor
        /// <summary>
        /// Create a the link between two screens.
        /// </summary>
        /// <param name="source"></param>
        /// <param name="target"></param>
        public Transition(Screen source, Screen target) : base(source != null ? source.Partition : null, new RoleAssignment[] { new RoleAssignment(SourceScreenDomainRoleId, source), new RoleAssignment(TargetScreenDomainRoleId, target) }, null) { }
        /// <summary>
        /// Transition constructor.
        /// </summary>
        /// <param name="store">Domain Store containing this element</param>
        /// <param name="roleAssignments">Optional role assignments</param>
        public Transition(Store store, params RoleAssignment[] roleAssignments) : this(store != null ? store.DefaultPartition : null, roleAssignments, null) { }
        /// <summary>
        /// Transition constructor.
        /// </summary>
        /// <param name="store">Domain Store containing this element</param>
        /// <param name="roleAssignments">Optional role assignments</param>
        /// <param name="propertyAssignments">Optional property assignments</param>
        public Transition(Store store, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments) : this(store != null ? store.DefaultPartition : null, roleAssignments, propertyAssignments) { }
        /// <summary>
        /// Transition constructor.
        /// </summary>
        /// <param name="partition">Domain Partition containing this element</param>
        /// <param name="roleAssignments">Optional role assignments</param>
        public Transition(Partition partition, params RoleAssignment[] roleAssignments) : this(partition, roleAssignments, null) { }
        /// <summary>
        /// Transition constructor.
        /// </summary>
        /// <param name="partition">Domain Partition containing this element</param>
        /// <param name="roleAssignments">Optional role assignments</param>
        /// <param name="propertyAssignments">Optional property assignments</param>
        public Transition(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments) : base(partition, roleAssignments, propertyAssignments) { }

        #endregion
        #region ToString
        /// <summary>
        /// Get the enum value that characterizes the transition's trigger as string.
        /// </summary>
        /// <returns>The trigger type.</returns>
        public string GetTriggerInfoValue()
        {
            // Stays empty when there is no trigger or when the trigger is none of the three types
            // tested below, so callers get "" rather than null.
            string value = String.Empty;
            // The type tests run in order and the first match decides the text. The short form
            // drops the player and uses a compact unit.
            if (this.TransitionTrigger is ButtonPressedTrigger)
            {
                ButtonPressedTrigger trigger = this.TransitionTrigger as ButtonPressedTrigger;
                // Only the Button value is used here. GetTriggerValue also adds the player.
                value = trigger.Button.ToString();
            }
            else if (this.TransitionTrigger is TimerTrigger)
            {
                // Compact timer form: a Delay of 5 gives "5s".
                value = (this.TransitionTrigger as TimerTrigger).Delay.ToString() + "s";
            }
            else if (this.TransitionTrigger is CustomMethodTrigger)
            {
                // Returns the method name alone, which may itself be null or empty if the trigger
                // has none set.
                value = (this.TransitionTrigger as CustomMethodTrigger).MethodName;
            }
            // Read by TriggerInfoPropertyHandler each time the TriggerInfo property is shown, so
            // the text always reflects the current trigger.
            return value;
        }

        /// <summary>
        /// Returns the transition trigger value as string.
        /// </summary>
        /// <returns>The trigger value.</returns>
        public string GetTriggerValue()
        {
            // Same dispatch as GetTriggerInfoValue but produces the longer wording that backs the
            // Trigger property. With no trigger, or an unmatched type, the result is "".
            string value = String.Empty;
            if (this.TransitionTrigger is ButtonPressedTrigger)
            {
                ButtonPressedTrigger trigger = this.TransitionTrigger as ButtonPressedTrigger;
                // For a button trigger the result is the button, the word "button", then the
                // player in parentheses; a Player value P1 gives "<button> button (P1)".
                value = trigger.Button.ToString() + " button (" + trigger.Player + ")";
            }
            else if (this.TransitionTrigger is TimerTrigger)
            {
                // A Delay of 5 gives "5 seconds"; compare "5s" from the short form.
                value = (this.TransitionTrigger as TimerTrigger).Delay + " seconds";
            }
            else if (this.TransitionTrigger is CustomMethodTrigger)
            {
                // A MethodName of OnWin gives "OnWin custom method".
                value = (this.TransitionTrigger as CustomMethodTrigger).MethodName + " custom method";
            }
            return value;
        }

        /// <summary>
        /// Validate if all critical fields are filled with valid values.
        /// </summary>
        /// <param name="validationContext"></param>
        [ValidationMethod]
        internal void ValidateTransitionTrigger(ValidationContext validationContext)
        {
            // Only the presence of a trigger is checked here; the trigger's own fields are not
            // inspected. The error is logged against this link with an empty error code.
            if (this.TransitionTrigger == null)
                validationContext.LogError("A transition cannot have en empty Transition Trigger.", "", this);
        }
        #endregion

        #region Roles
        /// <summary>
        /// Screen the transition starts from.
        /// </summary>
        [DisplayNameResource("JALMERA.ObnoRex.GameDefinitionDSL.Transition/SourceScreen.DisplayName", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
        [DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.Transition/SourceScreen.Description", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
        [Browsable(false)]
        [DomainObjectId("8cea5a26-02e3-4bf7-a258-91a90c4c150a")]
        [DomainRole(DomainRoleOrder.Source, PropertyName = "TargetScreens", PropertyDisplayNameKey = "JALMERA.ObnoRex.GameDefinitionDSL.Transition/SourceScreen.PropertyDisplayName", Multiplicity = Multiplicity.ZeroMany)]
        public virtual Screen SourceScreen
        {
            // DebuggerStepThrough makes the debugger step over these accessors. The getter casts
            // the role player to Screen, and the setter replaces the source role player in the
            // store.
            [DebuggerStepThrough]
            get { return (Screen)DomainRoleInfo.GetRolePlayer(this, SourceScreenDomainRoleId); }
            [DebuggerStepThrough]
            set { DomainRoleInfo.SetRolePlayer(this, SourceScreenDomainRoleId, value); }
        }

        /// <summary>
        /// Gets the screens that lead to the given screen.
        /// </summary>
        [DebuggerStepThrough]
        public static LinkedElementCollection<Screen> GetSourceScreens(Screen element)
        {
            // The role id passed is the role the given screen plays. Passing
            // TargetScreenDomainRoleId selects links where the screen is the target and collects
            // the opposite ends, which are the source screens.
            return new LinkedElementCollection<Screen>(element, TargetScreenDomainRoleId);
        }

        /// <summary>
        /// Screen the transition leads to.
        /// </summary>
        [DomainRole(DomainRoleOrder.Target, PropertyName = "SourceScreens", PropertyDisplayNameKey = "JALMERA.ObnoRex.GameDefinitionDSL.Transition/TargetScreen.PropertyDisplayName", Multiplicity = Multiplicity.ZeroMany)]
        [DomainObjectId("93d2f7d9-707f-4c23-930f-6bd8fcfcc81b")]
        [DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.Transition/TargetScreen.Description", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
        [Browsable(false)]
        [DisplayNameResource("JALMERA.ObnoRex.GameDefinitionDSL.Transition/TargetScreen.DisplayName", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
        public virtual Screen TargetScreen
        {
            // Mirror of SourceScreen for the target end of the link.
            [DebuggerStepThrough]
            get { return (Screen)DomainRoleInfo.GetRolePlayer(this, TargetScreenDomainRoleId); }
            [DebuggerStepThrough]
            set { DomainRoleInfo.SetRolePlayer(this, TargetScreenDomainRoleId, value); }
        }

        /// <summary>
        /// Gets the screens the given screen leads to.
        /// </summary>
        [DebuggerStepThrough]
        public static LinkedElementCollection<Screen> GetTargetScreens(Screen element)
        {
            // Passing SourceScreenDomainRoleId treats the screen as a source, so the collection
            // holds the screens at the target ends of its outgoing transitions.
            return new LinkedElementCollection<Screen>(element, SourceScreenDomainRoleId);
        }
        #endregion

        #region Domain properties
        /// <summary>
        /// Stored trigger type text.
        /// </summary>
        [DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.Transition/TriggerTypeString.Description", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
        [DisplayNameResource("JALMERA.ObnoRex.GameDefinitionDSL.Transition/TriggerTypeString.DisplayName", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
        [DomainObjectId("e125d517-24ca-4278-b1b9-7b5100cd3ac9")]
        [Browsable(false)]
        public string TriggerTypeString
        {
            // Reads the backing field directly. Writes go through the handler so that old and new
            // values can be compared and notifications raised.
            [DebuggerStepThrough]
            get { return triggerTypeStringPropertyStorage; }
            [DebuggerStepThrough]
            set { TriggerTypeStringPropertyHandler.Instance.SetValue(this, value); }
        }

        /// <summary>
        /// Short description of the trigger.
        /// </summary>
        [Browsable(false)]
        [DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.Transition/TriggerInfo.Description", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
        [DisplayNameResource("JALMERA.ObnoRex.GameDefinitionDSL.Transition/TriggerInfo.DisplayName", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
        [ReadOnly(true)]
        [DomainProperty(Kind = DomainPropertyKind.Calculated)]
        [DomainObjectId("932ddc70-9e82-467a-92c1-bfc38fe7c7cb")]
        public string TriggerInfo
        {
            // Calculated property with no storage: each read asks the handler, which builds the
            // text again from the current trigger.
            [DebuggerStepThrough]
            get { return TriggerInfoPropertyHandler.Instance.GetValue(this); }
        }

        /// <summary>
        /// Full description of the trigger.
        /// </summary>
        [ReadOnly(true)]
        [DomainObjectId("46fa417b-e0a2-46dc-b037-76c4d773aba0")]
        [Editor(typeof(TransitionTriggerPropertyEditor), typeof(UITypeEditor))]
        [DisplayNameResource("JALMERA.ObnoRex.GameDefinitionDSL.Transition/Trigger.DisplayName", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
        [DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.Transition/Trigger.Description", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
        [DomainProperty(Kind = DomainPropertyKind.Calculated)]
        public string Trigger
        {
            // Also calculated and read-only. The Editor attribute gives the property grid
            // TransitionTriggerPropertyEditor for this entry, while the displayed text comes from
            // GetTriggerValue.
            [DebuggerStepThrough]
            get { return TriggerPropertyHandler.Instance.GetValue(this); }
        }

        /// <summary>
        /// Trigger that fires the transition.
        /// </summary>
        public virtual TransitionTrigger TransitionTrigger
        {
            // Follows the TransitionHasTransitionTrigger relationship from this link. The "as"
            // cast yields null when no element is linked or when the linked element is not a
            // TransitionTrigger.
            [DebuggerStepThrough]
            get { return DomainRoleInfo.GetLinkedElement(this, TransitionHasTransitionTrigger.TransitionDomainRoleId) as TransitionTrigger; }
            // SetLinkedElement replaces whatever trigger is currently linked to this transition
            // with the given value.
            [DebuggerStepThrough]
            set { DomainRoleInfo.SetLinkedElement(this, TransitionHasTransitionTrigger.TransitionDomainRoleId, value); }
        }
        #endregion

        #region Link accessors
        /// <summary>
        /// Gets the transitions starting at the given screen.
        /// </summary>
        [DebuggerStepThrough]
        public static ReadOnlyCollection<Transition> GetLinksToTargetScreens(Screen sourceScreenInstance)
        {
            // Returns the transitions in which the screen plays the source role, which are its
            // outgoing links.
            return DomainRoleInfo.GetElementLinks<Transition>(sourceScreenInstance, SourceScreenDomainRoleId);
        }

        /// <summary>
        /// Gets the transitions ending at the given screen.
        /// </summary>
        [DebuggerStepThrough]
        public static ReadOnlyCollection<Transition> GetLinksToSourceScreens(Screen targetScreenInstance)
        {
            // Returns the transitions in which the screen plays the target role, which are its
            // incoming links.
            return DomainRoleInfo.GetElementLinks<Transition>(targetScreenInstance, TargetScreenDomainRoleId);
        }

        /// <summary>
        /// Gets all transitions between the two screens.
        /// </summary>
        [DebuggerStepThrough]
        public static ReadOnlyCollection<Transition> GetLinks(Screen source, Screen target)
        {
            // Both roles allow many links, so two screens can be joined by several transitions.
            // All matches are collected in the order the store returns the source's links.
            List<Transition> result = new List<Transition>();
            // Only the source's outgoing links are scanned, so the cost grows with the source's
            // number of outgoing transitions, not with the size of the model.
            IList<Transition> links = DomainRoleInfo.GetElementLinks<Transition>(source, SourceScreenDomainRoleId);
            foreach (Transition link in links)
            {
                // target.Equals is called on the argument, so a null target throws
                // NullReferenceException as soon as the source has any outgoing link.
                if (target.Equals(link.TargetScreen))
                {
                    result.Add(link);
                }
            }
            // Wraps the list in a read-only view. With no matches the result is an empty
            // collection, not null.
            return result.AsReadOnly();
        }

        /// <summary>
        /// Gets the first transition between the two screens, or null.
        /// </summary>
        [DebuggerStepThrough]
        public static Transition GetLink(Screen source, Screen target)
        {
            // Same scan as GetLinks but stops at the first match. Where several transitions join
            // the pair, which one comes back depends on the store's link order.
            IList<Transition> links = DomainRoleInfo.GetElementLinks<Transition>(source, SourceScreenDomainRoleId);
            foreach (Transition link in links)
            {
                // The same null-target rule applies as in GetLinks.
                if (target.Equals(link.TargetScreen))
                {
                    return link;
                }
            }
            // Null means the source has no outgoing transition to this target.
            return null;
        }
        #endregion

        #region Property handlers
        /// <summary>
        /// Handler for the stored TriggerTypeString property. The store uses it to read and write
        /// the value by property id, and the property setter routes through it.
        /// </summary>
        internal sealed class TriggerTypeStringPropertyHandler : DomainPropertyValueHandler<Transition, string>
        {
            /// <summary>
            /// The private constructor together with the static Instance field keeps exactly one
            /// handler per property type.
            /// </summary>
            private TriggerTypeStringPropertyHandler() { }

            public static readonly TriggerTypeStringPropertyHandler Instance = new TriggerTypeStringPropertyHandler();

            /// <summary>
            /// Ties this handler to the TriggerTypeString Guid declared at the top of the class.
            /// </summary>
            public sealed override Guid DomainPropertyId
            {
                [DebuggerStepThrough]
                get { return TriggerTypeStringDomainPropertyId; }
            }

            public sealed override string GetValue(Transition element)
            {
                // A null element is rejected before the backing field is read.
                if (element == null) throw new ArgumentNullException("element");
                return element.triggerTypeStringPropertyStorage;
            }

            public sealed override void SetValue(Transition element, string newValue)
            {
                if (element == null) throw new ArgumentNullException("element");
                // The old value is read through GetValue so that the comparison and the
                // notifications use the same source as the getter.
                string oldValue = GetValue(element);
                // String comparison is by value, so setting an equal string changes nothing and
                // raises no notifications.
                if (newValue != oldValue)
                {
                    // ValueChanging and ValueChanged bracket the write, so listeners see the old
                    // value before the change and both values after it.
                    ValueChanging(element, oldValue, newValue);
                    element.triggerTypeStringPropertyStorage = newValue;
                    ValueChanged(element, oldValue, newValue);
                }
            }
        }

        /// <summary>
        /// Handler for the calculated TriggerInfo property. It has no storage and no setter; each
        /// read delegates to GetTriggerInfoValue.
        /// </summary>
        internal sealed class TriggerInfoPropertyHandler : CalculatedPropertyValueHandler<Transition, string>
        {
            /// <summary>
            /// Private constructor, so Instance is the only object of this type.
            /// </summary>
            private TriggerInfoPropertyHandler() { }

            public static readonly TriggerInfoPropertyHandler Instance = new TriggerInfoPropertyHandler();

            /// <summary>
            /// Ties this handler to TriggerInfoDomainPropertyId.
            /// </summary>
            public sealed override Guid DomainPropertyId
            {
                [DebuggerStepThrough]
                get { return TriggerInfoDomainPropertyId; }
            }

            public sealed override string GetValue(Transition element)
            {
                // A null element is rejected before the trigger text is built.
                if (element == null) throw new ArgumentNullException("element");
                return element.GetTriggerInfoValue();
            }
        }

        /// <summary>
        /// Handler for the calculated Trigger property. It mirrors TriggerInfoPropertyHandler but
        /// returns the longer wording.
        /// </summary>
        internal sealed class TriggerPropertyHandler : CalculatedPropertyValueHandler<Transition, string>
        {
            /// <summary>
            /// Private constructor, so Instance is the only object of this type.
            /// </summary>
            private TriggerPropertyHandler() { }

            public static readonly TriggerPropertyHandler Instance = new TriggerPropertyHandler();

            /// <summary>
            /// Ties this handler to TriggerDomainPropertyId.
            /// </summary>
            public sealed override Guid DomainPropertyId
            {
                [DebuggerStepThrough]
                get { return TriggerDomainPropertyId; }
            }

            public sealed override string GetValue(Transition element)
            {
                // A null element is rejected here as in the other handlers. Otherwise the call
                // goes straight to GetTriggerValue, which returns "" when no trigger is attached.
                if (element == null) throw new ArgumentNullException("element");
                return element.GetTriggerValue();
            }
        }
        #endregion
    }
}
