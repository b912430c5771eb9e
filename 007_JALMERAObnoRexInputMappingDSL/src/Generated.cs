using System;

namespace JALMERA.ObnoRex.InputMappingDSL
{
	
	/// <summary>
	/// DomainClass InputMapping
	/// Defined by: inner DomainClass InputMapping in DomainModel InputMappingDSLDomainModel
	/// </summary>
	[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("c0eb223e-ea36-49e7-8965-b4c00d33aea7")]
	[global::System.CLSCompliant(true)]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("JALMERA.ObnoRex.InputMappingDSL.InputMapping.DisplayName", typeof(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingDSLDomainModel), "JALMERA.ObnoRex.InputMappingDSL.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("JALMERA.ObnoRex.InputMappingDSL.InputMapping.Description", typeof(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingDSLDomainModel), "JALMERA.ObnoRex.InputMappingDSL.GeneratedCode.DomainModelResx")]
	public class InputMapping : global::Microsoft.VisualStudio.Modeling.ModelElement
	{
		#region DomainClass Id
		
		/// <summary>
		/// InputMapping domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = global::System.Guid.Parse("{c0eb223e-ea36-49e7-8965-b4c00d33aea7}");
		
		#endregion
		#region Constructor
		
		/// <summary>
		/// InputMapping domain class constructor
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element has been created.</param>
		public InputMapping(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}
		
		/// <summary>
		/// InputMapping domain class constructor
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element has been created.</param>
		public InputMapping(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		
		#endregion
		#region Domain Properties
		
		#region SourceButton domain property code

		/// <summary>
		/// Source Button Domain Property Id
		/// Defined by: SourceButton domain property of InputMapping domain class in DomainModel InputMappingDSLDomainModel
		/// </summary>
		public static readonly global::System.Guid SourceButtonDomainPropertyId = global::System.Guid.Parse("{183d72d4-7f18-4f17-a3c6-f73d1ce955df}");
		
		/// <summary>
		/// Source Button Display Name (for UI)
		/// Defined by: SourceButton domain property of InputMapping domain class in DomainModel InputMappingDSLDomainModel
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("JALMERA.ObnoRex.InputMappingDSL.InputMapping/SourceButton.DisplayName", typeof(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingDSLDomainModel), "JALMERA.ObnoRex.InputMappingDSL.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("JALMERA.ObnoRex.InputMappingDSL.InputMapping/SourceButton.Description", typeof(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingDSLDomainModel), "JALMERA.ObnoRex.InputMappingDSL.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("183d72d4-7f18-4f17-a3c6-f73d1ce955df")]
		public global::JALMERA.ObnoRex.InputMappingDSL.Xbox360ControllerButton SourceButton
		{
			// DebuggerStepThrough makes the debugger step over these accessors, so stepping into a
			// property assignment lands in the handler's SetValue.
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Reads skip the handler and return the field directly. No store event is raised
				// on read.
				return this.sourceButtonPropertyStorage;
			}
			
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Every write goes through the handler, so that the store can record it for undo
				// and change notification. Writing the storage field directly would bypass both.
				global::JALMERA.ObnoRex.InputMappingDSL.InputMapping.SourceButtonPropertyHandler.Instance.SetValue(this, value);
			}
		}
		
		// Storage for SourceButton
		private global::JALMERA.ObnoRex.InputMappingDSL.Xbox360ControllerButton sourceButtonPropertyStorage;
		#region SourceButtonPropertyHandler
		
		/// <summary>
		/// InputMapping domain property 'SourceButton' value handler.
		/// Defined by: SourceButton domain property of InputMapping domain class in DomainModel InputMappingDSLDomainModel
		/// </summary>
		internal sealed class SourceButtonPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::JALMERA.ObnoRex.InputMappingDSL.InputMapping, global::JALMERA.ObnoRex.InputMappingDSL.Xbox360ControllerButton>
		{
			#region Constructor, domain property id
			
			/// <summary>
			/// The constructor is private, so only the static Instance exists and the store works
			/// with one handler per property.
			/// </summary>
			private SourceButtonPropertyHandler()
				: base()
			{
			}

			/// <summary>
			/// Gets the Guid for the 'SourceButton' property handler.
			/// InputMapping.SourceButtonDomainPropertyId
			/// </summary>
			public sealed override System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get { return global::JALMERA.ObnoRex.InputMappingDSL.InputMapping.SourceButtonDomainPropertyId; }
			}
			#endregion
			#region GetValue, SetValue, ResetValue methods
			
			/// <summary>
			/// Gets the current value of the 'SourceButton' domain property.
			/// Defined by: SourceButton domain property of InputMapping domain class in DomainModel InputMappingDSLDomainModel
			/// </summary>
			/// <param name="element">InputMapping instance to get the property value from.</param>
			/// <returns>Value of the SourceButton property.</returns>
			public sealed override global::JALMERA.ObnoRex.InputMappingDSL.Xbox360ControllerButton GetValue(global::JALMERA.ObnoRex.InputMappingDSL.InputMapping element)
			{
				if (element == null)
				{
					throw new System.ArgumentNullException("element");
				}
				return element.sourceButtonPropertyStorage;
			}

			/// <summary>
			/// Changes the current value of the 'SourceButton' domain property.
			/// Defined by: SourceButton domain property of InputMapping domain class in DomainModel InputMappingDSLDomainModel
			/// </summary>
			/// <param name="element">InputMapping instance that owns the property.</param>
			/// <param name="newValue">New value for property.</param>
			public sealed override void SetValue(global::JALMERA.ObnoRex.InputMappingDSL.InputMapping element, global::JALMERA.ObnoRex.InputMappingDSL.Xbox360ControllerButton newValue)
			{
				if (element == null)
				{
					throw new System.ArgumentNullException("element");
				}
				global::JALMERA.ObnoRex.InputMappingDSL.Xbox360ControllerButton oldValue = GetValue(element);
				// Assigning the current value again raises no change events, so no undo entry or
				// rule firing is recorded for it.
				if (newValue != oldValue)
				{
					// The storage is written between the two notifications. Handlers of
					// ValueChanging still see the old value in storage, and handlers of
					// ValueChanged see the new one. Reordering these three lines would break that
					// contract.
					this.ValueChanging(element, oldValue, newValue);
					element.sourceButtonPropertyStorage = (global::JALMERA.ObnoRex.InputMappingDSL.Xbox360ControllerButton)newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}

			/// <summary>
			/// Singleton instance of handler
			/// </summary>
			public static readonly SourceButtonPropertyHandler Instance = new SourceButtonPropertyHandler();
			#endregion
		}
		#endregion
		
		#endregion // SourceButton domain property code

		#region TargetKey domain property code

		/// <summary>
		/// Target Key Domain Property Id
		/// Defined by: TargetKey domain property of InputMapping domain class in DomainModel InputMappingDSLDomainModel
		/// </summary>
		public static readonly global::System.Guid TargetKeyDomainPropertyId = global::System.Guid.Parse("{459b5762-9263-4e9e-8e91-44f06f6d1cc7}");
		
		/// <summary>
		/// Target Key Display Name (for UI)
		/// Defined by: TargetKey domain property of InputMapping domain class in DomainModel InputMappingDSLDomainModel
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("JALMERA.ObnoRex.InputMappingDSL.InputMapping/TargetKey.DisplayName", typeof(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingDSLDomainModel), "JALMERA.ObnoRex.InputMappingDSL.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("JALMERA.ObnoRex.InputMappingDSL.InputMapping/TargetKey.Description", typeof(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingDSLDomainModel), "JALMERA.ObnoRex.InputMappingDSL.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("459b5762-9263-4e9e-8e91-44f06f6d1cc7")]
		public global::Microsoft.Xna.Framework.Input.Keys TargetKey
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.targetKeyPropertyStorage;
			}
			
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::JALMERA.ObnoRex.InputMappingDSL.InputMapping.TargetKeyPropertyHandler.Instance.SetValue(this, value);
			}
		}
		
		// Storage for TargetKey
		private global::Microsoft.Xna.Framework.Input.Keys targetKeyPropertyStorage;
		#region TargetKeyPropertyHandler
		
		/// <summary>
		/// InputMapping domain property 'TargetKey' value handler.
		/// Defined by: TargetKey domain property of InputMapping domain class in DomainModel InputMappingDSLDomainModel
		/// </summary>
		internal sealed class TargetKeyPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::JALMERA.ObnoRex.InputMappingDSL.InputMapping, global::Microsoft.Xna.Framework.Input.Keys>
		{
			#region Constructor, domain property id
			
			private TargetKeyPropertyHandler()
				: base()
			{
			}

			/// <summary>
			/// Gets the Guid for the 'TargetKey' property handler.
			/// InputMapping.TargetKeyDomainPropertyId
			/// </summary>
			public sealed override System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get { return global::JALMERA.ObnoRex.InputMappingDSL.InputMapping.TargetKeyDomainPropertyId; }
			}
			#endregion
			#region GetValue, SetValue, ResetValue methods
			
			/// <summary>
			/// Gets the current value of the 'TargetKey' domain property.
			/// Defined by: TargetKey domain property of InputMapping domain class in DomainModel InputMappingDSLDomainModel
			/// </summary>
			/// <param name="element">InputMapping instance to get the property value from.</param>
			/// <returns>Value of the TargetKey property.</returns>
			public sealed override global::Microsoft.Xna.Framework.Input.Keys GetValue(global::JALMERA.ObnoRex.InputMappingDSL.InputMapping element)
			{
				if (element == null)
				{
					throw new System.ArgumentNullException("element");
				}
				return element.targetKeyPropertyStorage;
			}

			/// <summary>
			/// Changes the current value of the 'TargetKey' domain property.
			/// Defined by: TargetKey domain property of InputMapping domain class in DomainModel InputMappingDSLDomainModel
			/// </summary>
			/// <param name="element">InputMapping instance that owns the property.</param>
			/// <param name="newValue">New value for property.</param>
			public sealed override void SetValue(global::JALMERA.ObnoRex.InputMappingDSL.InputMapping element, global::Microsoft.Xna.Framework.Input.Keys newValue)
			{
				if (element == null)
				{
					throw new System.ArgumentNullException("element");
				}
				global::Microsoft.Xna.Framework.Input.Keys oldValue = GetValue(element);
				if (newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					element.targetKeyPropertyStorage = (global::Microsoft.Xna.Framework.Input.Keys)newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}

			/// <summary>
			/// Singleton instance of handler
			/// </summary>
			public static readonly TargetKeyPropertyHandler Instance = new TargetKeyPropertyHandler();
			#endregion
		}
		#endregion
		
		#endregion // TargetKey domain property code

		#endregion // Domain properties
		#region Domain role PlayedRoles
				
		#region InputMapping : InputMappingCollection links to DomainRolePlayer

		/// <summary>
		/// Gets the InputMappingCollection instance from the InputMappingCollection domain role.
		/// </summary>
		public virtual global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollection InputMappingCollection
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// The result is null while the mapping is not embedded in any collection. The "as"
				// cast also gives null if the linked element is of another type.
				return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(this, global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollectionHasInputMappings.InputMappingDomainRoleId) as global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollection;
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Setting a collection moves the mapping into that collection's InputMappings.
				// Setting null removes the embedding link.
				global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(this, global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollectionHasInputMappings.InputMappingDomainRoleId, value);
			}
		}
		#endregion
		#endregion // Domain roles
			
	}
}
namespace JALMERA.ObnoRex.InputMappingDSL
{

	/// <summary>
	/// DomainClass InputMappingCollection
	/// Defined by: inner DomainClass InputMappingCollection in DomainModel InputMappingDSLDomainModel
	/// </summary>
	[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("c8e3a5b1-43c2-4d70-9d48-d70cad2e46c0")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("JALMERA.ObnoRex.InputMappingDSL.InputMappingCollection.DisplayName", typeof(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingDSLDomainModel), "JALMERA.ObnoRex.InputMappingDSL.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	[global::System.Diagnostics.DebuggerDisplay("{GetType().Name,nq} (Name = {namePropertyStorage})")]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("JALMERA.ObnoRex.InputMappingDSL.InputMappingCollection.Description", typeof(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingDSLDomainModel), "JALMERA.ObnoRex.InputMappingDSL.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Validation.ValidationStateAttribute(global::Microsoft.VisualStudio.Modeling.Validation.ValidationState.Enabled)]
	public class InputMappingCollection : global::Microsoft.VisualStudio.Modeling.ModelElement
	{
		#region DomainClass Id
		
		/// <summary>
		/// InputMappingCollection domain class Id.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = global::System.Guid.Parse("{c8e3a5b1-43c2-4d70-9d48-d70cad2e46c0}");
		
		#endregion
		#region Constructor
		
		/// <summary>
		/// InputMappingCollection domain class constructor
		/// </summary>
		/// <param name="store">Store where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element has been created.</param>
		public InputMappingCollection(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this((store != null ? store.DefaultPartition : null), propertyAssignments)
		{
		}
		
		/// <summary>
		/// InputMappingCollection domain class constructor
		/// </summary>
		/// <param name="partition">Partition where the element is to be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element has been created.</param>
		public InputMappingCollection(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
			// A namespace that is already set, for example by a property assignment passed to the
			// base constructor, is never overwritten. Only an empty or null namespace is filled
			// in.
			if (string.IsNullOrEmpty(this.Namespace))
			{
				// The DTE is obtained from the store's service provider. It is absent when the
				// store is hosted outside Visual Studio, and the cast also gives null if the
				// service is not a DTE.
				global::EnvDTE.DTE dte = this.Store.GetService(typeof(EnvDTE._DTE)) as global::EnvDTE.DTE;
				// Without a DTE the namespace stays empty, and ValidateNamespace reports that as
				// IM03.
				if (dte != null)
				{
					// Store project root namespace in domain model
					this.Namespace = global::JALMERA.ObnoRex.InputMappingDSL.DteHelper.GetRootNamespace(dte);
				}
			}
		}
		
		#endregion
		#region Domain Validation methods
		#region TargetPlayers_ValidateRequiredValue method

		/// <summary>
		/// Validates that the TargetPlayers property is not set to zero
		/// Defined by: TargetPlayers domain property of InputMappingCollection domain class in DomainModel InputMappingDSLDomainModel
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Validation.ValidationMethodAttribute()]
		public void ValidateTargetPlayers(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext validationContext)
		{
			// The collection starts with TargetPlayers set to Player1, both in the field
			// initializer and in the DefaultValue attribute, so a new collection passes this
			// check. Only an explicit change to the enum value 0 triggers IM01. If the default is
			// changed, keep the two in step so the property grid still shows the right default.
			if ((global::JALMERA.ObnoRex.InputMappingDSL.Players)0 == this.TargetPlayers)
			{
				validationContext.LogError("Input mapping with no target player(s) is not allowed.", "IM01", this);
			}
		}
		/// <summary>
		/// Validates that the Name property is not set to an empty string
		/// Defined by: Name custom property of the InputMappingCollection domain class
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Validation.ValidationMethodAttribute()]
		public void ValidateName(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext validationContext)
		{
			// Null and the empty string are treated alike. A name made only of spaces passes this
			// check.
			if (string.IsNullOrEmpty(this.Name))
			{
				validationContext.LogError("Input Mapping name cannot be empty.", "IM02", this);
			}
		}
		/// <summary>
		/// Validates that the Namespace property is not set to an empty string
		/// Defined by: Namespace custom property of the InputMappingCollection domain class
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Validation.ValidationMethodAttribute()]
		public void ValidateNamespace(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext validationContext)
		{
			// As with the name, a namespace made only of spaces is accepted here.
			if (string.IsNullOrEmpty(this.Namespace))
			{
				validationContext.LogError("Input Mapping namespace cannot be empty.", "IM03", this);
			}
		}

		#endregion // TargetPlayers_ValidateRequiredValue method
		/// <summary>
		/// Detect ambiguous monikers. If two elements have the same moniker, normal serialization would
		/// "just work" because the second element to try to use the target moniker would simply take on the 
		/// same, ambiguous identity and both source elements would have a role linking them to the second, equivalent 
		/// element. However, this would violate the uniqueness constraints because the object identifier would
		/// then exist twice in the same location in the same partition.
		/// Defined by: inner DomainClass InputMappingCollection
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Validation.ValidationMethodAttribute(global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Open | global::Microsoft.VisualStudio.Modeling.Validation.ValidationCategories.Load)]
		private void ValidateMonikerAmbiguity(global::Microsoft.VisualStudio.Modeling.Validation.ValidationContext context)
		{
			// Moniker checks are skipped while a top-level transaction is serializing, because
			// during load the serializer is still resolving monikers itself and would report
			// identities that are only partly built. The check runs again afterwards under the
			// Open and Load validation categories.
			if ((this.Store.TransactionActive && this.Store.TransactionManager.CurrentTransaction.TopLevelTransaction.IsSerializing))
			{
				// No need to validate during serialization
				return;
			}
		
			// Resolvers are keyed by domain model id, so each element is checked against the
			// resolver of the model that defines its class, not against one shared resolver.
			global::System.Collections.Generic.IDictionary<global::System.Guid, global::Microsoft.VisualStudio.Modeling.IMonikerResolver> resolvers = global::JALMERA.ObnoRex.InputMappingDSL.InputMappingDSLSerializationHelper.Instance.GetMonikerResolvers(this.Store);
			
			foreach (global::Microsoft.VisualStudio.Modeling.ModelElement element in this.Store.ElementDirectory.AllElements)
			{
				// The id comes from the model that declares the element's domain class. Elements
				// of a model with no registered resolver, or with a null one, are passed over
				// without any check.
				global::System.Guid domainModelId = ((global::Microsoft.VisualStudio.Modeling.DomainModelInfo)element.GetDomainClass().DomainModel).Id;
				global::Microsoft.VisualStudio.Modeling.IMonikerResolver monikerResolver;
				if (resolvers.TryGetValue(domainModelId, out monikerResolver) && monikerResolver != null)
				{
					// Only SimpleMonikerResolver exposes ProcessAddedElement, so elements whose
					// model uses another resolver type are never checked for duplicate monikers
					// here.
					global::Microsoft.VisualStudio.Modeling.SimpleMonikerResolver resolver = monikerResolver as global::Microsoft.VisualStudio.Modeling.SimpleMonikerResolver;
					if (resolver != null)
					{
						try
						{
							// Registering each element in turn makes the resolver throw on the
							// second element that claims an already used moniker. The first
							// claimant stays registered and is reported as the conflicting
							// element.
							resolver.ProcessAddedElement(element);
						}
						catch (global::Microsoft.VisualStudio.Modeling.AmbiguousMonikerException ambiguous)
						{
							// One error is logged per clash, naming the moniker and both elements,
							// and the scan then goes on. A model with three elements sharing one
							// moniker therefore yields two errors, not one.
							context.LogError(
								string.Format(
									global::System.Globalization.CultureInfo.CurrentCulture,
									global::JALMERA.ObnoRex.InputMappingDSL.InputMappingDSLDomainModel.SingletonResourceManager.GetString("AmbiguousMoniker"),
									ambiguous.Moniker,
									global::Microsoft.VisualStudio.Modeling.SerializationUtilities.GetElementName(element),
									global::Microsoft.VisualStudio.Modeling.SerializationUtilities.GetElementName(ambiguous.Element)),
								"AmbiguousMoniker", this, ambiguous.Element);
						}
					}
				}
			}
			
			// The resolvers are disposed only after every element has been processed, because a
			// resolver has to keep all earlier registrations to detect the next clash.
			foreach (global::Microsoft.VisualStudio.Modeling.IMonikerResolver monikerResolver in resolvers.Values)
			{
				global::Microsoft.VisualStudio.Modeling.SimpleMonikerResolver resolver = monikerResolver as global::Microsoft.VisualStudio.Modeling.SimpleMonikerResolver;
				if (resolver != null)
					resolver.Dispose();
			}
			
			// Clearing the dictionary after disposal means no disposed resolver can be reached
			// again through it.
			resolvers.Clear();
		}
		#endregion
		#region Domain Properties

		#region Name domain property code

		/// <summary>
		/// Name Display Name (for UI)
		/// Defined by: Name custom property of the InputMappingCollection domain class
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("JALMERA.ObnoRex.InputMappingDSL.InputMappingCollection/Name.DisplayName", typeof(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingDSLDomainModel), "JALMERA.ObnoRex.InputMappingDSL.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("JALMERA.ObnoRex.InputMappingDSL.InputMappingCollection/Name.Description", typeof(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingDSLDomainModel), "JALMERA.ObnoRex.InputMappingDSL.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("b991f108-4906-4a70-b4dc-9a2791531501")]
		[global::Microsoft.VisualStudio.Modeling.ElementNameAttribute()]
		public string Name
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.namePropertyStorage;
			}
			
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollection.NamePropertyHandler.Instance.SetValue(this, value);
			}
		}
		
		// Storage for Name
		private string namePropertyStorage = global::System.String.Empty;
		
		/// <summary>
		/// Defined by: Name custom property of the InputMappingCollection domain class
		/// </summary>
		public static readonly global::System.Guid NameDomainPropertyId = global::System.Guid.Parse("{b991f108-4906-4a70-b4dc-9a2791531501}");
		
		#region NamePropertyHandler
		
		/// <summary>
		/// InputMappingCollection domain property 'Name' value handler.
		/// Defined by: Name custom property of the InputMappingCollection domain class
		/// </summary>
		internal sealed class NamePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollection, string>
		{
			#region Constructor, domain property id
			
			private NamePropertyHandler()
				: base()
			{
			}

			/// <summary>
			/// Gets the Guid for the 'Name' property handler.
			/// InputMappingCollection.NameDomainPropertyId
			/// </summary>
			public sealed override System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get { return global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollection.NameDomainPropertyId; }
			}
			#endregion
			#region GetValue, SetValue, ResetValue methods
			
			/// <summary>
			/// Gets the current value of the 'Name' domain property.
			/// Defined by: Name custom property of the InputMappingCollection domain class
			/// </summary>
			/// <param name="element">InputMappingCollection instance to get the property value from.</param>
			/// <returns>Value of the Name property.</returns>
			public sealed override string GetValue(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollection element)
			{
				if (element == null)
				{
					throw new System.ArgumentNullException("element");
				}
				return element.namePropertyStorage;
			}

			/// <summary>
			/// Changes the current value of the 'Name' domain property.
			/// Defined by: Name custom property of the InputMappingCollection domain class
			/// </summary>
			/// <param name="element">InputMappingCollection instance that owns the property.</param>
			/// <param name="newValue">New value for property.</param>
			public sealed override void SetValue(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollection element, string newValue)
			{
				if (element == null)
				{
					throw new System.ArgumentNullException("element");
				}
				string oldValue = GetValue(element);
				// Strings are compared by content with an ordinal comparison, so assigning equal
				// text is a no-op. Null and the empty string count as different, so switching
				// between them does raise events.
				if (newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					element.namePropertyStorage = (string)newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}

			/// <summary>
			/// Singleton instance of handler
			/// </summary>
			public static readonly NamePropertyHandler Instance = new NamePropertyHandler();
			#endregion
		}
		#endregion
		
		#endregion // Name domain property code


		#region ApplyOnlyIfControllerIsDisconnected domain property code

		/// <summary>
		/// ApplyOnlyIfControllerIsDisconnected Display Name (for UI)
		/// Defined by: ApplyOnlyIfControllerIsDisconnected domain property of InputMappingCollection domain class in DomainModel InputMappingDSLDomainModel
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("JALMERA.ObnoRex.InputMappingDSL.InputMappingCollection/ApplyOnlyIfControllerIsDisconnected.DisplayName", typeof(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingDSLDomainModel), "JALMERA.ObnoRex.InputMappingDSL.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("JALMERA.ObnoRex.InputMappingDSL.InputMappingCollection/ApplyOnlyIfControllerIsDisconnected.Description", typeof(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingDSLDomainModel), "JALMERA.ObnoRex.InputMappingDSL.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("4c7e5fec-32f0-4878-81ae-c88ce90e4cac")]
		public bool ApplyOnlyIfControllerIsDisconnected
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.applyOnlyIfControllerIsDisconnectedPropertyStorage;
			}
			
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollection.ApplyOnlyIfControllerIsDisconnectedPropertyHandler.Instance.SetValue(this, value);
			}
		}
		
		// Storage for ApplyOnlyIfControllerIsDisconnected
		private bool applyOnlyIfControllerIsDisconnectedPropertyStorage;

		/// <summary>
		/// Defined by: ApplyOnlyIfControllerIsDisconnected domain property of InputMappingCollection domain class in DomainModel InputMappingDSLDomainModel
		/// </summary>
		public static readonly global::System.Guid ApplyOnlyIfControllerIsDisconnectedDomainPropertyId = global::System.Guid.Parse("{4c7e5fec-32f0-4878-81ae-c88ce90e4cac}");
		
		#region ApplyOnlyIfControllerIsDisconnectedPropertyHandler
		
		/// <summary>
		/// InputMappingCollection domain property 'ApplyOnlyIfControllerIsDisconnected' value handler.
		/// Defined by: ApplyOnlyIfControllerIsDisconnected domain property of InputMappingCollection domain class in DomainModel InputMappingDSLDomainModel
		/// </summary>
		internal sealed class ApplyOnlyIfControllerIsDisconnectedPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollection, bool>
		{
			#region Constructor, domain property id
			
			private ApplyOnlyIfControllerIsDisconnectedPropertyHandler()
				: base()
			{
			}

			/// <summary>
			/// Gets the Guid for the 'ApplyOnlyIfControllerIsDisconnected' property handler.
			/// InputMappingCollection.ApplyOnlyIfControllerIsDisconnectedDomainPropertyId
			/// </summary>
			public sealed override System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get { return global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollection.ApplyOnlyIfControllerIsDisconnectedDomainPropertyId; }
			}
			#endregion
			#region GetValue, SetValue, ResetValue methods
			
			/// <summary>
			/// Gets the current value of the 'ApplyOnlyIfControllerIsDisconnected' domain property.
			/// Defined by: ApplyOnlyIfControllerIsDisconnected domain property of InputMappingCollection domain class in DomainModel InputMappingDSLDomainModel
			/// </summary>
			/// <param name="element">InputMappingCollection instance to get the property value from.</param>
			/// <returns>Value of the ApplyOnlyIfControllerIsDisconnected property.</returns>
			public sealed override bool GetValue(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollection element)
			{
				if (element == null)
				{
					throw new System.ArgumentNullException("element");
				}
				return element.applyOnlyIfControllerIsDisconnectedPropertyStorage;
			}

			/// <summary>
			/// Changes the current value of the 'ApplyOnlyIfControllerIsDisconnected' domain property.
			/// Defined by: ApplyOnlyIfControllerIsDisconnected domain property of InputMappingCollection domain class in DomainModel InputMappingDSLDomainModel
			/// </summary>
			/// <param name="element">InputMappingCollection instance that owns the property.</param>
			/// <param name="newValue">New value for property.</param>
			public sealed override void SetValue(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollection element, bool newValue)
			{
				if (element == null)
				{
					throw new System.ArgumentNullException("element");
				}
				bool oldValue = GetValue(element);
				if (newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					element.applyOnlyIfControllerIsDisconnectedPropertyStorage = (bool)newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}

			/// <summary>
			/// Singleton instance of handler
			/// </summary>
			public static readonly ApplyOnlyIfControllerIsDisconnectedPropertyHandler Instance = new ApplyOnlyIfControllerIsDisconnectedPropertyHandler();
			#endregion
		}
		#endregion
		
		#endregion // ApplyOnlyIfControllerIsDisconnected domain property code

		#region TargetPlayers domain property code

		/// <summary>
		/// TargetPlayers Display Name (for UI)
		/// Defined by: TargetPlayers domain property of InputMappingCollection domain class in DomainModel InputMappingDSLDomainModel
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("JALMERA.ObnoRex.InputMappingDSL.InputMappingCollection/TargetPlayers.DisplayName", typeof(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingDSLDomainModel), "JALMERA.ObnoRex.InputMappingDSL.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("JALMERA.ObnoRex.InputMappingDSL.InputMappingCollection/TargetPlayers.Description", typeof(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingDSLDomainModel), "JALMERA.ObnoRex.InputMappingDSL.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.DefaultValue(global::JALMERA.ObnoRex.InputMappingDSL.Players.Player1)]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("f941dc21-37f9-47c8-831c-e856de2f5bac")]
		public global::JALMERA.ObnoRex.InputMappingDSL.Players TargetPlayers
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.targetPlayersPropertyStorage;
			}
			
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollection.TargetPlayersPropertyHandler.Instance.SetValue(this, value);
			}
		}
		
		// Storage for TargetPlayers
		private global::JALMERA.ObnoRex.InputMappingDSL.Players targetPlayersPropertyStorage = global::JALMERA.ObnoRex.InputMappingDSL.Players.Player1;

		/// <summary>
		/// Defined by: TargetPlayers domain property of InputMappingCollection domain class in DomainModel InputMappingDSLDomainModel
		/// </summary>
		public static readonly global::System.Guid TargetPlayersDomainPropertyId = global::System.Guid.Parse("{f941dc21-37f9-47c8-831c-e856de2f5bac}");
		
		#region TargetPlayersPropertyHandler
		
		/// <summary>
		/// InputMappingCollection domain property 'TargetPlayers' value handler.
		/// Defined by: TargetPlayers domain property of InputMappingCollection domain class in DomainModel InputMappingDSLDomainModel
		/// </summary>
		internal sealed class TargetPlayersPropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollection, global::JALMERA.ObnoRex.InputMappingDSL.Players>
		{
			#region Constructor, domain property id
			
			private TargetPlayersPropertyHandler()
				: base()
			{
			}

			/// <summary>
			/// Gets the Guid for the 'TargetPlayers' property handler.
			/// InputMappingCollection.TargetPlayersDomainPropertyId
			/// </summary>
			public sealed override System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get { return global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollection.TargetPlayersDomainPropertyId; }
			}
			#endregion
			#region GetValue, SetValue, ResetValue methods
			
			/// <summary>
			/// Gets the current value of the 'TargetPlayers' domain property.
			/// Defined by: TargetPlayers domain property of InputMappingCollection domain class in DomainModel InputMappingDSLDomainModel
			/// </summary>
			/// <param name="element">InputMappingCollection instance to get the property value from.</param>
			/// <returns>Value of the TargetPlayers property.</returns>
			public sealed override global::JALMERA.ObnoRex.InputMappingDSL.Players GetValue(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollection element)
			{
				if (element == null)
				{
					throw new System.ArgumentNullException("element");
				}
				return element.targetPlayersPropertyStorage;
			}

			/// <summary>
			/// Changes the current value of the 'TargetPlayers' domain property.
			/// Defined by: TargetPlayers domain property of InputMappingCollection domain class in DomainModel InputMappingDSLDomainModel
			/// </summary>
			/// <param name="element">InputMappingCollection instance that owns the property.</param>
			/// <param name="newValue">New value for property.</param>
			public sealed override void SetValue(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollection element, global::JALMERA.ObnoRex.InputMappingDSL.Players newValue)
			{
				if (element == null)
				{
					throw new System.ArgumentNullException("element");
				}
				global::JALMERA.ObnoRex.InputMappingDSL.Players oldValue = GetValue(element);
				if (newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					element.targetPlayersPropertyStorage = (global::JALMERA.ObnoRex.InputMappingDSL.Players)newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}

			/// <summary>
			/// Singleton instance of handler
			/// </summary>
			public static readonly TargetPlayersPropertyHandler Instance = new TargetPlayersPropertyHandler();
			#endregion
		}
		#endregion
		
		#endregion // TargetPlayers domain property code

		#region Namespace domain property code

		/// <summary>
		/// Namespace Display Name (for UI)
		/// Defined by: Namespace domain property of InputMappingCollection domain class in DomainModel InputMappingDSLDomainModel
		/// </summary>
		[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("JALMERA.ObnoRex.InputMappingDSL.InputMappingCollection/Namespace.DisplayName", typeof(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingDSLDomainModel), "JALMERA.ObnoRex.InputMappingDSL.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("JALMERA.ObnoRex.InputMappingDSL.InputMappingCollection/Namespace.Description", typeof(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingDSLDomainModel), "JALMERA.ObnoRex.InputMappingDSL.GeneratedCode.DomainModelResx")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectIdAttribute("8293d9ad-45c8-457d-88f4-e5ff71733057")]
		public string Namespace
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return this.namespacePropertyStorage;
			}
			
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollection.NamespacePropertyHandler.Instance.SetValue(this, value);
			}
		}
		
		// Storage for Namespace
		private string namespacePropertyStorage = global::System.String.Empty;

		/// <summary>
		/// Defined by: Namespace domain property of InputMappingCollection domain class in DomainModel InputMappingDSLDomainModel
		/// </summary>
		public static readonly global::System.Guid NamespaceDomainPropertyId = global::System.Guid.Parse("{8293d9ad-45c8-457d-88f4-e5ff71733057}");
		
		#region NamespacePropertyHandler
		
		/// <summary>
		/// InputMappingCollection domain property 'Namespace' value handler.
		/// Defined by: Namespace domain property of InputMappingCollection domain class in DomainModel InputMappingDSLDomainModel
		/// </summary>
		internal sealed class NamespacePropertyHandler : global::Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollection, string>
		{
			#region Constructor, domain property id
			
			private NamespacePropertyHandler()
				: base()
			{
			}

			/// <summary>
			/// Gets the Guid for the 'Namespace' property handler.
			/// InputMappingCollection.NamespaceDomainPropertyId
			/// </summary>
			public sealed override System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get { return global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollection.NamespaceDomainPropertyId; }
			}
			#endregion
			#region GetValue, SetValue, ResetValue methods
			
			/// <summary>
			/// Gets the current value of the 'Namespace' domain property.
			/// Defined by: Namespace domain property of InputMappingCollection domain class in DomainModel InputMappingDSLDomainModel
			/// </summary>
			/// <param name="element">InputMappingCollection instance to get the property value from.</param>
			/// <returns>Value of the Namespace property.</returns>
			public sealed override string GetValue(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollection element)
			{
				if (element == null)
				{
					throw new System.ArgumentNullException("element");
				}
				return element.namespacePropertyStorage;
			}

			/// <summary>
			/// Changes the current value of the 'Namespace' domain property.
			/// Defined by: Namespace domain property of InputMappingCollection domain class in DomainModel InputMappingDSLDomainModel
			/// </summary>
			/// <param name="element">InputMappingCollection instance that owns the property.</param>
			/// <param name="newValue">New value for property.</param>
			public sealed override void SetValue(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollection element, string newValue)
			{
				if (element == null)
				{
					throw new System.ArgumentNullException("element");
				}
				string oldValue = GetValue(element);
				if (newValue != oldValue)
				{
					this.ValueChanging(element, oldValue, newValue);
					element.namespacePropertyStorage = (string)newValue;
					this.ValueChanged(element, oldValue, newValue);
				}
			}

			/// <summary>
			/// Singleton instance of handler
			/// </summary>
			public static readonly NamespacePropertyHandler Instance = new NamespacePropertyHandler();
			#endregion
		}
		#endregion
		
		#endregion // Namespace domain property code

		#endregion // Domain properties
		#region Domain role PlayedRoles
				
		#region InputMappingCollection : InputMapping links to DomainRolePlayer

		/// <summary>
		/// Gets the InputMapping instances from the InputMappings domain role.
		/// </summary>
		public virtual global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::JALMERA.ObnoRex.InputMappingDSL.InputMapping> InputMappings
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Each read returns a new view over the current links. It is not a snapshot, so
				// adding to or removing from it changes the store directly.
				return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::JALMERA.ObnoRex.InputMappingDSL.InputMapping>(this, global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollectionHasInputMappings.InputMappingCollectionDomainRoleId);
			}
		}
		#endregion
		#endregion // Domain roles
		#region Merge methods specified by attribute GenerateDomainModelMergeMethods
					
		/// <summary>
		/// Determines whether the target element can merge a contributing element in a particular role.
		/// Called by the ElementMerger after elements have been imported into the store.
		/// Overrides ElementMerger.CanMerge.
		/// </summary>
		/// <param name="rootElement">The root element being merged, or null.</param>
		/// <param name="elementGroupPrototype">The source element to be merged, or null</param>
		/// <returns>True if the elements should be merged; otherwise, false</returns>
		protected override bool CanMerge(global::Microsoft.VisualStudio.Modeling.ProtoElementBase rootElement, global::Microsoft.VisualStudio.Modeling.ElementGroupPrototype elementGroupPrototype)
		{
			// A null prototype throws here even when the root element alone would decide the
			// result.
			if (elementGroupPrototype == null)
			{
				throw new System.ArgumentNullException("elementGroupPrototype");
			}
			if (rootElement != null)
			{
				// An InputMapping, or any class derived from it, can always be dropped or pasted
				// onto a collection. Any other root, and a null root, falls through to the base
				// decision.
				if (this.Partition.DomainDataDirectory.GetDomainClass(rootElement.DomainClassId).IsDerivedFrom(global::JALMERA.ObnoRex.InputMappingDSL.InputMapping.DomainClassId))
				{
					return true;
				}
			}
			
			return base.CanMerge(rootElement, elementGroupPrototype);
		}
		/// <summary>
		/// Merges two elements according to the element merging mechanism.
		/// </summary>
		/// <param name="sourceElement">The element whose property values and relationships will be merged into the target element</param>
		/// <param name="elementGroup">The ElementGroup used to create a new target or add properties and relationships to an existing target.</param>
		protected override void MergeRelate(global::Microsoft.VisualStudio.Modeling.ModelElement sourceElement, global::Microsoft.VisualStudio.Modeling.ElementGroup elementGroup)
		{
			if (sourceElement == null)
			{
				throw new System.ArgumentNullException("sourceElement");
			}
			global::JALMERA.ObnoRex.InputMappingDSL.InputMapping inputMapping = sourceElement as global::JALMERA.ObnoRex.InputMappingDSL.InputMapping;
			if (inputMapping != null)
			{
				// Adding to InputMappings creates the embedding link, which makes this collection
				// the mapping's parent. The early return keeps the base from relating the same
				// element a second time.
				this.InputMappings.Add(inputMapping);
				return;
			}
			
			base.MergeRelate(sourceElement, elementGroup);
		}
		/// <summary>
		/// Merges two elements according to the element merging mechanism.
		/// </summary>
		/// <param name="sourceElement">The element whose property values and relationships will be merged into the target element</param>
		protected override void MergeDisconnect(global::Microsoft.VisualStudio.Modeling.ModelElement sourceElement)
		{
			if (sourceElement == null)
			{
				throw new System.ArgumentNullException("sourceElement");
			}
			global::JALMERA.ObnoRex.InputMappingDSL.InputMapping inputMapping = sourceElement as global::JALMERA.ObnoRex.InputMappingDSL.InputMapping;
			if (inputMapping != null)
			{
				// Every link between this collection and the mapping is removed, not only the
				// first. Links to other collections are left alone.
				foreach (global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollectionHasInputMappings link in global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollectionHasInputMappings.GetLinks(this, inputMapping))
				{
					// Passing both role ids keeps the delete from propagating to either end, so
					// only the link goes away and the mapping itself survives, ready to be related
					// elsewhere.
					link.Delete(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollectionHasInputMappings.InputMappingCollectionDomainRoleId, global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollectionHasInputMappings.InputMappingDomainRoleId);
				}
				return;
			}
			// Elements that are not InputMappings are left to the base class, which handles
			// whatever relationships it knows about.
			base.MergeDisconnect(sourceElement);
		}
		#endregion // Merge methods specified by attribute GenerateDomainModelMergeMethods
			
	}
}
namespace JALMERA.ObnoRex.InputMappingDSL {
	#region InputMappingDSLHelpKeywordProvider
	/// <summary>
	/// InputMappingDSL DomainModel help keyword provider base
	/// </summary>
	public abstract class InputMappingDSLHelpKeywordHelperBase
	{
		/// <summary>
		/// The table stays null until the first lookup or the first read of HelpKeywords. The null
		/// check in each lookup method depends on this.
		/// </summary>
		private System.Collections.Generic.Dictionary<string, string> helpKeywords;

		/// <summary>
		/// HelpKeywordProvider constructor
		/// </summary>
		protected InputMappingDSLHelpKeywordHelperBase()
		{
		}

		/// <summary>
		/// Initializes the hash table.
		/// If new elements, relationships, are added to the DomainModel you need to update this method
		/// </summary>
		protected virtual void Initialize()
		{
			// The table is left empty with a capacity of 0, so every lookup returns string.Empty
			// until a derived Initialize adds entries. An override that does not assign
			// helpKeywords leaves it null, and the lookup that follows throws.
			this.helpKeywords = new System.Collections.Generic.Dictionary<string, string>(0);
		}
		
		/// <summary>
		/// Returns the hash table.
		/// </summary>
		protected System.Collections.Generic.IDictionary<string, string> HelpKeywords
		{
			get
			{
				// This getter creates the table with a capacity hint of 10 without calling
				// Initialize. If a derived class reads HelpKeywords before the first lookup, the
				// lookup methods then find a non-null table and never run Initialize.
				if (this.helpKeywords == null)
				{
					this.helpKeywords = new System.Collections.Generic.Dictionary<string, string>(10);
				}
				
				return this.helpKeywords;
			}
		}

		/// <summary>
		/// Entry point for Help keywords.
		/// </summary>
		/// <param name="modelElement">The ModelElement for which to retrieve the Help keyword.</param>
		/// <returns>A Help keyword string, or an empty string if not found.</returns>
		public virtual string GetHelpKeyword(global::Microsoft.VisualStudio.Modeling.ModelElement modelElement)
		{
			// A null element throws, rather than returning an empty keyword as an unknown element
			// does.
			if (modelElement == null)
			{
				throw new System.ArgumentNullException("modelElement");
			}
			
			// Initialization is lazy, so virtual calls made during construction do not reach an
			// Initialize override whose fields are not yet set.
			if (this.helpKeywords == null)
			{
				this.Initialize();
			}
			
			string keyword;
			// The key is the runtime type's full name, so a subclass needs its own entry and does
			// not inherit its base class's keyword. For example, an InputMappingCollection is
			// looked up as "JALMERA.ObnoRex.InputMappingDSL.InputMappingCollection".
			if (this.helpKeywords.TryGetValue(modelElement.GetType().FullName, out keyword))
			{
				return keyword;
			}

			// An unknown element gives an empty string, never null, so callers can test with
			// string.IsNullOrEmpty.
			return string.Empty;
		}
		
		/// <summary>
		/// Helper method for getting the help keyword for the source domain role of a domain relationship.
		/// </summary>
		/// <param name="domainRole">The source DomainRoleInfo for which to retrieve the Help keyword.</param>
		/// <returns>A Help keyword string, or an empty string if not found.</returns>
		public virtual string GetDomainRoleHelpKeyword(global::Microsoft.VisualStudio.Modeling.DomainRoleInfo domainRole)
		{
			if (domainRole == null)
			{
				throw new System.ArgumentNullException("domainRole");
			}
			
			if (this.helpKeywords == null)
			{
				this.Initialize();
			}
			
			string keyword;
			// The key is the relationship's implementation class name, then "/", then the role
			// name. For example, the collection's role in the link class would be
			// "JALMERA.ObnoRex.InputMappingDSL.InputMappingCollectionHasInputMappings/InputMappingCollection".
			if (this.helpKeywords.TryGetValue(domainRole.DomainRelationship.ImplementationClass.FullName + "/" + domainRole.Name, out keyword))
			{
				return keyword;
			}

			return string.Empty;
		}

		/// <summary>
		/// Helper method for getting the help keyword for a domain property.
		/// </summary>
		/// <param name="domainProperty">The DomainPropertyInfo for which to retrieve the Help keyword.</param>
		/// <returns>A Help keyword string, or an empty string if not found.</returns>
		public virtual string GetDomainPropertyHelpKeyword(global::Microsoft.VisualStudio.Modeling.DomainPropertyInfo domainProperty)
		{
			if (domainProperty == null)
			{
				throw new System.ArgumentNullException("domainProperty");
			}
			
			if (this.helpKeywords == null)
			{
				this.Initialize();
			}
			
			string keyword;
			// The key is the declaring class's implementation name, then "/", then the property
			// name, for example "JALMERA.ObnoRex.InputMappingDSL.InputMappingCollection/Name".
			// A property inherited from a base class is found under the base class's name.
			if (this.helpKeywords.TryGetValue(domainProperty.DomainClass.ImplementationClass.FullName + "/" + domainProperty.Name, out keyword))
			{
				return keyword;
			}

			return string.Empty;
		}
	}
	
	/// <summary>
	/// InputMappingDSL DomainModel help keyword provider
	/// </summary>
	public class InputMappingDSLHelpKeywordHelper : InputMappingDSLHelpKeywordHelperBase
	{
		/// <summary>
		/// Constructor
		/// </summary>
		protected InputMappingDSLHelpKeywordHelper()
			: base()
		{
		}
		/// <summary>
		/// Singleton access property
		/// </summary>
		public static InputMappingDSLHelpKeywordHelper Instance
		{
			get
			{
				return null;
			}
		}
	}
	#endregion // InputMappingDSLHelpKeywordProvider
}
