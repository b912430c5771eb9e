using System;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Validation;

namespace JALMERA.ObnoRex.GameDefinitionDSL
{
	#region DomainClass TransitionTrigger

	/// <summary>
	/// DomainClass TransitionTrigger
	/// </summary>
	[DomainObjectId("de33f3e7-80c8-44bd-9f96-2b7a92162855")]
	[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.TransitionTrigger.Description", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
	[DisplayNameResource("JALMERA.ObnoRex.GameDefinitionDSL.TransitionTrigger.DisplayName", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
	[CLSCompliant(true)]
	public abstract class TransitionTrigger : ModelElement
	{
		#region Constructor, domain properties

		/// <summary>
		/// TransitionTrigger domain class Id.
		/// </summary>
		public static readonly System.Guid DomainClassId = new System.Guid(0xde33f3e7, 0x80c8, 0x44bd, 0x9f, 0x96, 0x2b, 0x7a, 0x92, 0x16, 0x28, 0x55);

		/// <summary>
		/// Initializes a new instance of <see cref="TransitionTrigger"/>.
		/// </summary>
		/// <param name="partition">Partition where new element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		protected TransitionTrigger(Partition partition, PropertyAssignment[] propertyAssignments) : base(partition, propertyAssignments) {}
		#endregion

		#region Explicit roles

		#region TransitionTrigger.Transition
		/// <summary>
		/// Gets of sets the Transition that plays the role of the transition role
		/// </summary>
		/// <value>Role transition: Transition</value>
		public virtual global::JALMERA.ObnoRex.GameDefinitionDSL.Transition Transition
		{
			// The role is read through the link, so a trigger not attached to any transition
			// returns null here.
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return DomainRoleInfo.GetLinkedElement(this, TransitionHasTransitionTrigger.TransitionTriggerDomainRoleId) as global::JALMERA.ObnoRex.GameDefinitionDSL.Transition; }
			[global::System.Diagnostics.DebuggerStepThrough]
			set { DomainRoleInfo.SetLinkedElement(this, TransitionHasTransitionTrigger.TransitionTriggerDomainRoleId, value); }
		}
		#endregion
		#endregion
	}
	#endregion // TransitionTrigger

	#region DomainClass CustomMethodTrigger

	/// <summary>
	/// DomainClass CustomMethodTrigger
	/// </summary>
	[DomainObjectId("119e4152-740d-4a7d-bfea-67d7795ed173")]
	[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.CustomMethodTrigger.Description", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
	[ValidationState(ValidationState.Enabled)]
	[DisplayNameResource("JALMERA.ObnoRex.GameDefinitionDSL.CustomMethodTrigger.DisplayName", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
	[CLSCompliant(true)]
	public class CustomMethodTrigger : TransitionTrigger
	{
		#region Validation methods
		/// <summary>
		/// ValidateMethodName
		/// </summary>
		[ValidationMethod]
		public void ValidateMethodName(ValidationContext validationContext)
		{
			// The check uses the C# code provider's identifier rules, so an empty name, a name
			// starting with a digit or containing spaces fails, while a reserved keyword such as
			// "class" also fails because it cannot be used unescaped.
			if (!System.CodeDom.Compiler.CodeDomProvider.CreateProvider("C#").IsValidIdentifier(this.MethodName))
			{
				// Validation only reports the problem and leaves the name unchanged; the error is
				// attached to this trigger so the user can navigate to it from the error list.
				validationContext.LogError(
					"\"" + this.MethodName + "\" is not a valid method name",
					"",
					this);
			}
		}
		#endregion

		#region Constructor, domain properties
		/// <summary>
		/// Initializes a new instance of <see cref="CustomMethodTrigger"/>.
		/// </summary>
		/// <param name="store">Store where new element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		/// <remarks>Calling this constructor will cause the element to be created in the store.</remarks>
		public CustomMethodTrigger(Store store, params PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}

		

		/// <summary>
		/// Starts as an empty string so the property is never null on a new element, which also
		/// means a freshly created trigger fails the method name check until it is given a name.
		/// </summary>
		private System.String methodNamePropertyStorage = string.Empty;

		/// <summary>
		/// Initializes a new instance of <see cref="CustomMethodTrigger"/>.
		/// </summary>
		/// <param name="partition">Partition where new element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		/// <remarks>Calling this constructor will cause the element to be created in the store.</remarks>
		public CustomMethodTrigger(Partition partition, params PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}

		/// <summary>
		/// CustomMethodTrigger domain class Id.
		/// </summary>
		public static readonly new System.Guid DomainClassId = new System.Guid(0x119e4152, 0x740d, 0x4a7d, 0xbf, 0xea, 0x67, 0xd7, 0x79, 0x5e, 0xd1, 0x73);

		#region MethodNameDomainPropertyId

		/// <summary>
		/// MethodName domain property Id.
		/// </summary>
		public static readonly System.Guid MethodNameDomainPropertyId = new System.Guid(0x9bc889d8, 0x9a9c, 0x4c5c, 0x86, 0xfc, 0x2a, 0x24, 0x18, 0x46, 0xba, 0xb9);

		/// <summary>
		/// Gets or sets MethodName.
		/// </summary>
		/// <value>System.String, not null</value>
		[DescriptionResource("JALMERA.ObnoRex.GameDefinitionDSL.CustomMethodTrigger/MethodName.Description", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		[DisplayNameResource("JALMERA.ObnoRex.GameDefinitionDSL.CustomMethodTrigger/MethodName.DisplayName", typeof(GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
		[DomainObjectId("9bc889d8-9a9c-4c5c-86fc-2a241846bab9")]
		public global::System.String MethodName
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.methodNamePropertyStorage;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Goes through the handler rather than writing the field so the store records the
				// change for undo and raises change events; a direct field write would skip both.
				MethodNamePropertyHandler.Instance.SetValue(this, value);
			}
		}

		/// <summary>
		/// MethodName domain property Value Handler.
		/// </summary>
		internal sealed class MethodNamePropertyHandler : DomainPropertyValueHandler<CustomMethodTrigger, global::System.String>
		{
			/// <summary>
			/// Private so that the single Instance below is the only handler for this property.
			/// </summary>
			private MethodNamePropertyHandler()
			{
			}

			/// <summary>
			/// MethodName domain property Id.
			/// </summary>
			/// <value>9bc889d8-9a9c-4c5c-86fc-2a241846bab9</value>
			public sealed override Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get { return MethodNameDomainPropertyId; }
			}

			/// <summary>
			/// Gets the value of the MethodName domain property.
			/// </summary>
			/// <param name="element">CustomMethodTrigger instance that is the target of the property.</param>
			public sealed override System.String GetValue(CustomMethodTrigger element)
			{
				// A null element would otherwise surface as a NullReferenceException on the field
				// read.
				if (element == null) throw new ArgumentNullException("element");
				return element.methodNamePropertyStorage;
			}

			/// <summary>
			/// Sets new value for the MethodName domain property.
			/// </summary>
			/// <param name="element">CustomMethodTrigger instance that is the target of the property.</param>
			/// <param name="newValue">The new value for the domain property. Must not be null.</param>
			public sealed override void SetValue(CustomMethodTrigger element, System.String newValue)
			{
				if (element == null) throw new ArgumentNullException("element");
				System.String oldValue = GetValue(element);
				// Equal values are skipped, so setting the same name again raises no changing or
				// changed events and adds nothing to undo.
				if( newValue != oldValue)
				{
					// Changing must run before the field is written and Changed after, so
					// listeners see the old value first and the new value last.
					ValueChanging(element, oldValue, newValue);
					element.methodNamePropertyStorage = newValue;
					ValueChanged(element, oldValue, newValue);
				}
			}

			/// <summary>
			/// Singleton instance of <see cref="MethodNamePropertyHandler"/>.
			/// </summary>
			public static readonly MethodNamePropertyHandler Instance = new MethodNamePropertyHandler();
		}
		#endregion // MethodNameDomainPropertyId

		#endregion
	}
	#endregion // CustomMethodTrigger
}
