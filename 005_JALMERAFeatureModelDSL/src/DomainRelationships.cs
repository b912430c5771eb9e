#pragma warning disable 162,219,1591,1692
namespace JALMERA.FeatureModelDSL
{
	#region Constrains domain relationship

	/// <summary>
	/// There are no comments for Constrains in the schema.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectId("d7947b3c-6e0f-4b62-8634-bc18df843893")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource(@"JALMERA.FeatureModelDSL.Constrains.Description", typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel), @"JALMERA.FeatureModelDSL.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	[Microsoft.VisualStudio.Modeling.DomainModelOwner(typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel))]
	[Microsoft.VisualStudio.Modeling.DomainRelationship()]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource(@"JALMERA.FeatureModelDSL.Constrains.DisplayName", typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel), @"JALMERA.FeatureModelDSL.GeneratedCode.DomainModelResx")]	
	public class Constrains : Microsoft.VisualStudio.Modeling.ElementLink
	{
		#region Constructor, domain properties and domain roles

		/// <summary>
		/// Domain Class Id for Constrains.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0xd7947b3c, 0x6e0f, 0x4b62, 0x86, 0x34, 0xbc, 0x18, 0xdf, 0x84, 0x38, 0x93);
		/// <summary>
		/// Domain Role Id for SourceFeature.
		/// </summary>
		public static readonly global::System.Guid SourceFeatureDomainRoleId = new global::System.Guid(0x24f0d74a, 0xbc8c, 0x4122, 0x9d, 0x43, 0x3a, 0x40, 0x0a, 0x47, 0xb8, 0xe6);
		/// <summary>
		/// Domain Role Id for TargetFeature.
		/// </summary>
		public static readonly global::System.Guid TargetFeatureDomainRoleId = new global::System.Guid(0xeefdccdd, 0x6722, 0x489a, 0x8b, 0x91, 0x27, 0x4e, 0xef, 0x15, 0x7d, 0xaa);
		/// <summary>
		/// Domain Property Id for Constraint.
		/// </summary>
		public static readonly global::System.Guid ConstraintDomainPropertyId = new global::System.Guid(0x9a439ed0, 0x5191, 0x487f, 0x92, 0xc4, 0x3f, 0xe0, 0x84, 0x32, 0x5b, 0x0b);

		/// <summary>
		/// Constructor. Takes the two roles being related to.
		/// </summary>
		/// <param name="source">Source role.</param>
		/// <param name="target">Target role.</param>
		public Constrains(global::JALMERA.FeatureModelDSL.Feature source, global::JALMERA.FeatureModelDSL.Feature target)
			: base((source != null ? source.Partition : null), new Microsoft.VisualStudio.Modeling.RoleAssignment[]{
				new Microsoft.VisualStudio.Modeling.RoleAssignment(global::JALMERA.FeatureModelDSL.Constrains.SourceFeatureDomainRoleId, source),
				new Microsoft.VisualStudio.Modeling.RoleAssignment(global::JALMERA.FeatureModelDSL.Constrains.TargetFeatureDomainRoleId, target)}, null)
		{
		}
		
		/// <summary>
		/// Constructor. Takes the store where the element is to be created and any role assignments and property 
		/// assignments to be set as part of the creation.
		/// </summary>
		public Constrains(Microsoft.VisualStudio.Modeling.Store store, params Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: base((store != null ? store.DefaultPartitionForClass(global::JALMERA.FeatureModelDSL.Constrains.DomainClassId) : null), roleAssignments, null){}

		/// <summary>
		/// Constructor. Takes the store where the element is to be created and any role assignments and property 
		/// assignments to be set as part of the creation.
		/// </summary>
		public Constrains(Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base((store != null ? store.DefaultPartitionForClass(global::JALMERA.FeatureModelDSL.Constrains.DomainClassId) : null), roleAssignments, propertyAssignments){}

		/// <summary>
		/// Constructor. Takes the partition where the element is to be created and any role assignments and property 
		/// assignments to be set as part of the creation.
		/// </summary>
		public Constrains(Microsoft.VisualStudio.Modeling.Partition partition, params Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: base(partition, roleAssignments, null){}

		/// <summary>
		/// Constructor. Takes the partition where the element is to be created and any role assignments and property 
		/// assignments to be set as part of the creation.
		/// </summary>
		public Constrains(Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}

		#region Domain role wrappers

		/// <summary>
		/// The role for the source side of the Constrains domain relationship.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource(@"JALMERA.FeatureModelDSL.Constrains/SourceFeature.DisplayName", typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel), @"JALMERA.FeatureModelDSL.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource(@"JALMERA.FeatureModelDSL.Constrains/SourceFeature.Description", typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel), @"JALMERA.FeatureModelDSL.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.DomainObjectId("24f0d74a-bc8c-4122-9d43-3a400a47b8e6")]
		[Microsoft.VisualStudio.Modeling.DomainRole(Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName = "ConstrainedFeatures", PropertyDisplayNameKey = @"JALMERA.FeatureModelDSL.Constrains/SourceFeature.PropertyDisplayName", PropagatesCopy = Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy, Multiplicity = Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		public virtual global::JALMERA.FeatureModelDSL.Feature SourceFeature
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Reads the role player from the store rather than from a field, so the value
				// follows undo, redo and role changes made elsewhere. It can be null while the
				// link is being created or deleted.
				return ((global::JALMERA.FeatureModelDSL.Feature)(Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::JALMERA.FeatureModelDSL.Constrains.SourceFeatureDomainRoleId)));
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Re-points this link to a different source Feature inside the store. As with
				// other store changes, this is expected to run inside a transaction.
				Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::JALMERA.FeatureModelDSL.Constrains.SourceFeatureDomainRoleId, value);
			}
		}

		/// <summary>
		/// Gets the opposite Domain Role Player from a Feature 
		/// Source Role Player.
		/// </summary>
		/// <param name="element">Role Player from which to find the Linked Element for TargetFeature.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::JALMERA.FeatureModelDSL.Feature> GetConstrainedBy(global::JALMERA.FeatureModelDSL.Feature element)
		{
			// The role id passed here is the target role. The store returns the Features at the
			// opposite end of the links where element is the TargetFeature, so the result is the
			// sources that constrain element. The method names ConstrainedBy and
			// ConstrainedFeatures read the other way round from the role ids. Check the role ids,
			// not the names, before swapping these calls.
			return Microsoft.VisualStudio.Modeling.ModelElement.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::JALMERA.FeatureModelDSL.Feature>, global::JALMERA.FeatureModelDSL.Feature>(element, global::JALMERA.FeatureModelDSL.Constrains.TargetFeatureDomainRoleId); 
		}

		/// <summary>
		/// The role for the target side of the Constrains domain relationship.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource(@"JALMERA.FeatureModelDSL.Constrains/TargetFeature.DisplayName", typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel), @"JALMERA.FeatureModelDSL.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource(@"JALMERA.FeatureModelDSL.Constrains/TargetFeature.Description", typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel), @"JALMERA.FeatureModelDSL.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.DomainObjectId("eefdccdd-6722-489a-8b91-274eef157daa")]
		[Microsoft.VisualStudio.Modeling.DomainRole(Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyName = "ConstrainedBy", PropertyDisplayNameKey = @"JALMERA.FeatureModelDSL.Constrains/TargetFeature.PropertyDisplayName", PropagatesCopy = Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy, Multiplicity = Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
		public virtual global::JALMERA.FeatureModelDSL.Feature TargetFeature
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Reads the role player from the store rather than from a field, so the value
				// follows undo, redo and role changes made elsewhere. It can be null while the
				// link is being created or deleted.
				return ((global::JALMERA.FeatureModelDSL.Feature)(Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::JALMERA.FeatureModelDSL.Constrains.TargetFeatureDomainRoleId)));
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				// Re-points this link to a different target Feature inside the store. As with
				// other store changes, this is expected to run inside a transaction.
				Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::JALMERA.FeatureModelDSL.Constrains.TargetFeatureDomainRoleId, value);
			}
		}

		/// <summary>
		/// Gets the opposite Domain Role Player from a Feature 
		/// Target Role Player.
		/// </summary>
		/// <param name="element">Role Player from which to find the Linked Element for SourceFeature.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::JALMERA.FeatureModelDSL.Feature> GetConstrainedFeatures(global::JALMERA.FeatureModelDSL.Feature element)
		{
			// Passes the source role id. The result is every Feature that element, as
			// SourceFeature, points to through a Constrains link. Changes made to the returned
			// collection create or delete Constrains links in the store.
			return Microsoft.VisualStudio.Modeling.ModelElement.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::JALMERA.FeatureModelDSL.Feature>, global::JALMERA.FeatureModelDSL.Feature>(element, global::JALMERA.FeatureModelDSL.Constrains.SourceFeatureDomainRoleId); 
		}
		#endregion Domain role wrappers
		#endregion Constructor, domain properties and domain roles

		#region Domain properties

		/// <summary>
		/// There are no comments for Constraint in the schema.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource(@"JALMERA.FeatureModelDSL.Constrains/Constraint.Description", typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel), @"JALMERA.FeatureModelDSL.GeneratedCode.DomainModelResx")]
		[global::System.ComponentModel.DefaultValueAttribute("Requires")]
		[global::Microsoft.VisualStudio.Modeling.DomainObjectId("9a439ed0-5191-487f-92c4-3fe084325b0b")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource(@"JALMERA.FeatureModelDSL.Constrains/Constraint.DisplayName", typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel), @"JALMERA.FeatureModelDSL.GeneratedCode.DomainModelResx")]
		public string Constraint
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					// The getter reads the field directly without raising events. Only writes need
					// to go through the handler.
					return this.constraintPropertyStorage;
				}
				[global::System.Diagnostics.DebuggerStepThrough]
				set
				{
					// Routes the assignment through the handler instead of writing the field
					// directly. This way the change raises the store's changing and changed
					// notifications and can be undone.
					global::JALMERA.FeatureModelDSL.Constrains.ConstraintPropertyHandler.Instance.SetValue(this, value);
				}
			}

		#region Property storage

		/// <summary>
		/// The initial value must stay equal to the DefaultValueAttribute on Constraint.
		/// Serialization and the property grid compare against that attribute to decide whether the
		/// value is the default. Any string is accepted; "Requires" is only the starting value.
		/// </summary>
		private string constraintPropertyStorage = "Requires";

		#endregion //Property storage

		/// <summary>
		/// Handler class for the Constrains.Constraint domain property.
		/// </summary>
		internal sealed class ConstraintPropertyHandler : Microsoft.VisualStudio.Modeling.DomainPropertyValueHandler<global::JALMERA.FeatureModelDSL.Constrains, string>
		{
			#region Constructor
			
			/// <summary>
			/// Singleton constructor.
			/// </summary>
			private ConstraintPropertyHandler()
				: base()
			{
			}
			
			#endregion //Constructor

			#region Properties
			
			/// <summary>
			/// The singleton instance of the property handler.
			/// </summary> 
			public static readonly global::JALMERA.FeatureModelDSL.Constrains.ConstraintPropertyHandler Instance = new global::JALMERA.FeatureModelDSL.Constrains.ConstraintPropertyHandler();
			
			/// <summary>
			/// The Id of the property for which this is a handler.
			/// </summary>
			/// <value>Guid</value>
			public override sealed global::System.Guid DomainPropertyId
			{
				[global::System.Diagnostics.DebuggerStepThrough]
				get
				{
					return global::JALMERA.FeatureModelDSL.Constrains.ConstraintDomainPropertyId;
				}
			}
			
			#endregion //Properties
			
			#region Methods

			/// <summary>
			/// Gets the value assigned to the property.
			/// </summary>
			/// <param name="element">Constrains instance to get the Constraint domain property value from.</param>
			/// <returns>string containing the property value.</returns>
			public override sealed string GetValue(global::JALMERA.FeatureModelDSL.Constrains element)
			{
				// GetValue is public on the singleton handler, so it checks for null itself
				// instead of relying on the caller.
				if (element == null)
					throw new global::System.ArgumentNullException("element");
				return element.constraintPropertyStorage;
			}

			/// <summary>
			/// Sets the value assigned to the property.
			/// </summary>
			/// <param name="element">Constrains instance that will have the Constraint domain property value set.</param>
			/// <param name="newValue">string value that will be assigned to the property.</param>
			public override sealed void SetValue(global::JALMERA.FeatureModelDSL.Constrains element, string newValue)
			{
				if (element == null)
					throw new global::System.ArgumentNullException("element");
				// Comparison uses string value equality. Assigning the same text again, or null
				// over null, changes nothing and raises no events or undo entry.
				string oldValue = this.GetValue(element);
				if (newValue != oldValue)
				{
					// ValueChanging must run before the field is written and ValueChanged after
					// it. Rules and undo record the old and new values around the write, so
					// reordering these three lines breaks undo and change notification.
					this.ValueChanging(element, oldValue, newValue);			
					element.constraintPropertyStorage = newValue;			
					this.ValueChanged(element, oldValue, newValue);
				}
			}
			#endregion //Methods
		}
		#endregion //Domain properties

		#region Load and merge rule utilities

		/// <summary>
		/// Get all List&lt;Constrains&gt; for which the specified Feature is the source of 
		/// this link. Returns an empty list if the specified Feature fulfills a role other than 
		/// the source Feature in this link, or if the link is not populated. 
		/// </summary>
		/// <remarks>The return list is automatically created and populated.</remarks>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static System.Collections.ObjectModel.ReadOnlyCollection<global::JALMERA.FeatureModelDSL.Constrains> GetLinksToConstrainedFeatures(global::JALMERA.FeatureModelDSL.Feature sourceFeatureInstance)
		{
			return Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::JALMERA.FeatureModelDSL.Constrains>(sourceFeatureInstance, global::JALMERA.FeatureModelDSL.Constrains.SourceFeatureDomainRoleId);
		}
		/// <summary>
		/// Get all List&lt;Constrains&gt; for which the specified Feature is the target of 
		/// this link. Returns an empty list if the specified Feature fulfills a role other than 
		/// the target Feature in this link, or if the link is not populated. 
		/// </summary>
		/// <remarks>The return list is automatically created and populated.</remarks>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static System.Collections.ObjectModel.ReadOnlyCollection<global::JALMERA.FeatureModelDSL.Constrains> GetLinksToConstrainedBy(global::JALMERA.FeatureModelDSL.Feature targetFeatureInstance)
		{
			return Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::JALMERA.FeatureModelDSL.Constrains>(targetFeatureInstance, global::JALMERA.FeatureModelDSL.Constrains.TargetFeatureDomainRoleId);
		}


		/// <summary>
		/// Get all List&lt;Constrains&gt; instances that match the specified 
		/// role players.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static System.Collections.ObjectModel.ReadOnlyCollection<global::JALMERA.FeatureModelDSL.Constrains> GetLinks(global::JALMERA.FeatureModelDSL.Feature source, global::JALMERA.FeatureModelDSL.Feature target)
		{
			global::System.Collections.Generic.List<global::JALMERA.FeatureModelDSL.Constrains> result = new global::System.Collections.Generic.List<global::JALMERA.FeatureModelDSL.Constrains>();
			global::System.Collections.Generic.IList<global::JALMERA.FeatureModelDSL.Constrains> links = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::JALMERA.FeatureModelDSL.Constrains>(source, global::JALMERA.FeatureModelDSL.Constrains.SourceFeatureDomainRoleId);
			int linksCount = links.Count;
			// Both role multiplicities are ZeroMany, and nothing here stops two links between the
			// same source and target. For example, a Requires link and a second link with another
			// Constraint value from A to B both match, and both are returned.
			for (int i = 0; i < linksCount; i++)
			{
				// target.Equals is called on the caller's argument, so a null target throws
				// NullReferenceException once source has at least one Constrains link. With no
				// links, a null target returns an empty result without throwing.
				if (target.Equals(links[i].TargetFeature))
				{
					result.Add(links[i]);
				}
			}
			// Returns a new list on every call, so callers may keep or modify it without affecting
			// the store. When no link from source reaches target, the result is empty, not null.
			return result.AsReadOnly();
		}

		/// <summary>
		/// Get the List&lt;Constrains&gt; instance that matches the specified 
		/// role players.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::JALMERA.FeatureModelDSL.Constrains GetLink(global::JALMERA.FeatureModelDSL.Feature source, global::JALMERA.FeatureModelDSL.Feature target)
		{
			// Only links where source plays SourceFeature are searched. The relationship is
			// directed, so GetLink(a, b) and GetLink(b, a) can give different results.
			global::System.Collections.Generic.IList<global::JALMERA.FeatureModelDSL.Constrains> links = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::JALMERA.FeatureModelDSL.Constrains>(source, global::JALMERA.FeatureModelDSL.Constrains.SourceFeatureDomainRoleId);
			int linkCount = links.Count;
			for (int i = 0; i < linkCount; i++)
			{
				// Stops at the first link whose TargetFeature equals target. When several links
				// join the same pair, the one returned is whichever comes first in the store's
				// link order for source. Callers that need every parallel link must use GetLinks.
				if (target.Equals(links[i].TargetFeature))
				{
					return links[i];
				}
			}
			// Null means no Constrains link runs from source to target. A link running only from
			// target to source does not count, because only source's SourceFeature role is
			// searched.
			return null;
		}
		#endregion
	}
	#endregion //Constrains domain relationship

	#region FeatureModelHasFeatureModelElements domain relationship
	/// <summary>
	/// There are no comments for FeatureModelHasFeatureModelElements in the schema.
	/// </summary>
	[Microsoft.VisualStudio.Modeling.DomainObjectId("33c9b855-3892-4651-b48c-9b0184c93424")]
	[Microsoft.VisualStudio.Modeling.Design.DescriptionResource(@"JALMERA.FeatureModelDSL.FeatureModelHasFeatureModelElements.Description", typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel), @"JALMERA.FeatureModelDSL.GeneratedCode.DomainModelResx")]
	[global::System.CLSCompliant(true)]
	[Microsoft.VisualStudio.Modeling.DomainModelOwner(typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel))]
	[Microsoft.VisualStudio.Modeling.DomainRelationship(IsEmbedding = true)]
	[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource(@"JALMERA.FeatureModelDSL.FeatureModelHasFeatureModelElements.DisplayName", typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel), @"JALMERA.FeatureModelDSL.GeneratedCode.DomainModelResx")]
	public class FeatureModelHasFeatureModelElements : Microsoft.VisualStudio.Modeling.ElementLink
	{
		#region Constructor, domain properties and domain roles

		/// <summary>
		/// Domain Class Id for FeatureModelHasFeatureModelElements.
		/// </summary>
		public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x33c9b855, 0x3892, 0x4651, 0xb4, 0x8c, 0x9b, 0x01, 0x84, 0xc9, 0x34, 0x24);
		/// <summary>
		/// Domain Role Id for FeatureModel.
		/// </summary>
		public static readonly global::System.Guid FeatureModelDomainRoleId = new global::System.Guid(0xa244800, 0xa887, 0x4208, 0x9b, 0x82, 0x25, 0x9a, 0x87, 0xfb, 0xb4, 0xb5);
		/// <summary>
		/// Domain Role Id for FeatureModelElement.
		/// </summary>
		public static readonly global::System.Guid FeatureModelElementDomainRoleId = new global::System.Guid(0x47eb23e4, 0x89ee, 0x4ed7, 0xb7, 0x22, 0xe3, 0xcd, 0x75, 0xe4, 0x77, 0xfb);

		/// <summary>
		/// Constructor. Takes the two roles being related to.
		/// </summary>
		/// <param name="source">Source role.</param>
		/// <param name="target">Target role.</param>
		public FeatureModelHasFeatureModelElements(global::JALMERA.FeatureModelDSL.FeatureModel source, global::JALMERA.FeatureModelDSL.FeatureModelElement target)
			: base((source != null ? source.Partition : null), new Microsoft.VisualStudio.Modeling.RoleAssignment[]{
				new Microsoft.VisualStudio.Modeling.RoleAssignment(global::JALMERA.FeatureModelDSL.FeatureModelHasFeatureModelElements.FeatureModelDomainRoleId, source),
				new Microsoft.VisualStudio.Modeling.RoleAssignment(global::JALMERA.FeatureModelDSL.FeatureModelHasFeatureModelElements.FeatureModelElementDomainRoleId, target)}, null)
		{
		}
		
		/// <summary>
		/// Constructor. Takes the store where the element is to be created and any role assignments and property 
		/// assignments to be set as part of the creation.
		/// </summary>
		public FeatureModelHasFeatureModelElements(Microsoft.VisualStudio.Modeling.Store store, params Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: base((store != null ? store.DefaultPartitionForClass(global::JALMERA.FeatureModelDSL.FeatureModelHasFeatureModelElements.DomainClassId) : null), roleAssignments, null){}

		/// <summary>
		/// Constructor. Takes the store where the element is to be created and any role assignments and property 
		/// assignments to be set as part of the creation.
		/// </summary>
		public FeatureModelHasFeatureModelElements(Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base((store != null ? store.DefaultPartitionForClass(global::JALMERA.FeatureModelDSL.FeatureModelHasFeatureModelElements.DomainClassId) : null), roleAssignments, propertyAssignments){}

		/// <summary>
		/// Constructor. Takes the partition where the element is to be created and any role assignments and property 
		/// assignments to be set as part of the creation.
		/// </summary>
		public FeatureModelHasFeatureModelElements(Microsoft.VisualStudio.Modeling.Partition partition, params Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
			: base(partition, roleAssignments, null){}

		/// <summary>
		/// Constructor. Takes the partition where the element is to be created and any role assignments and property 
		/// assignments to be set as part of the creation.
		/// </summary>
		public FeatureModelHasFeatureModelElements(Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, roleAssignments, propertyAssignments)
		{
		}

		#region Domain role wrappers

		/// <summary>
		/// The role for the source side of the FeatureModelHasFeatureModelElements domain relationship.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainRole(Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName = "FeatureModelElements", PropertyDisplayNameKey = @"JALMERA.FeatureModelDSL.FeatureModelHasFeatureModelElements/FeatureModel.PropertyDisplayName", PropagatesCopy = Microsoft.VisualStudio.Modeling.PropagatesCopyOption.DoNotPropagateCopy, Multiplicity = Microsoft.VisualStudio.Modeling.Multiplicity.OneMany)]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource(@"JALMERA.FeatureModelDSL.FeatureModelHasFeatureModelElements/FeatureModel.DisplayName", typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel), @"JALMERA.FeatureModelDSL.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource(@"JALMERA.FeatureModelDSL.FeatureModelHasFeatureModelElements/FeatureModel.Description", typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel), @"JALMERA.FeatureModelDSL.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.DomainObjectId("0a244800-a887-4208-9b82-259a87fbb4b5")]
		public virtual global::JALMERA.FeatureModelDSL.FeatureModel FeatureModel
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Read from the store, so the value can be null while the link is being created or
				// deleted.
				return ((global::JALMERA.FeatureModelDSL.FeatureModel)(Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::JALMERA.FeatureModelDSL.FeatureModelHasFeatureModelElements.FeatureModelDomainRoleId)));
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::JALMERA.FeatureModelDSL.FeatureModelHasFeatureModelElements.FeatureModelDomainRoleId, value);
			}
		}

		/// <summary>
		/// Gets the opposite Domain Role Player from a FeatureModelElement 
		/// Source Role Player.
		/// </summary>
		/// <param name="element">Role Player from which to find the Linked Element for FeatureModel.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::JALMERA.FeatureModelDSL.FeatureModel GetFeatureModel(global::JALMERA.FeatureModelDSL.FeatureModelElement element)
		{
			// Returns null when element has no embedding link. The "as" cast also gives null if
			// the element at the other end is not a FeatureModel.
			return Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, global::JALMERA.FeatureModelDSL.FeatureModelHasFeatureModelElements.FeatureModelElementDomainRoleId) as global::JALMERA.FeatureModelDSL.FeatureModel; 
		}

		/// <summary>
		/// Sets the opposite Domain Role Player from a FeatureModelElement
		/// Source Role Player.
		/// </summary>
		/// <param name="newFeatureModel">Domain Role Player to use to set Linked Element for role FeatureModel.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static void SetFeatureModel(global::JALMERA.FeatureModelDSL.FeatureModelElement element, global::JALMERA.FeatureModelDSL.FeatureModel newFeatureModel)
		{
			// SetLinkedElement replaces the single embedding link of element. Because of the
			// ZeroOne multiplicity, assigning a new FeatureModel moves element out of its old
			// model rather than adding a second parent.
			Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, global::JALMERA.FeatureModelDSL.FeatureModelHasFeatureModelElements.FeatureModelElementDomainRoleId, newFeatureModel); 
		}

		/// <summary>
		/// The role for the target side of the FeatureModelHasFeatureModelElements domain relationship.
		/// </summary>
		[Microsoft.VisualStudio.Modeling.DomainRole(Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyName = "FeatureModel", PropertyDisplayNameKey = @"JALMERA.FeatureModelDSL.FeatureModelHasFeatureModelElements/FeatureModelElement.PropertyDisplayName", PropagatesDelete = true, PropagatesCopy = Microsoft.VisualStudio.Modeling.PropagatesCopyOption.PropagatesCopyToLinkAndOppositeRolePlayer, Multiplicity = Microsoft.VisualStudio.Modeling.Multiplicity.ZeroOne)]
		[Microsoft.VisualStudio.Modeling.DomainObjectId("47eb23e4-89ee-4ed7-b722-e3cd75e477fb")]
		[Microsoft.VisualStudio.Modeling.Design.DisplayNameResource(@"JALMERA.FeatureModelDSL.FeatureModelHasFeatureModelElements/FeatureModelElement.DisplayName", typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel), @"JALMERA.FeatureModelDSL.GeneratedCode.DomainModelResx")]
		[Microsoft.VisualStudio.Modeling.Design.DescriptionResource(@"JALMERA.FeatureModelDSL.FeatureModelHasFeatureModelElements/FeatureModelElement.Description", typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel), @"JALMERA.FeatureModelDSL.GeneratedCode.DomainModelResx")]
		public virtual global::JALMERA.FeatureModelDSL.FeatureModelElement FeatureModelElement
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Read from the store, so the value can be null while the link is being created or
				// deleted.
				return ((global::JALMERA.FeatureModelDSL.FeatureModelElement)(Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::JALMERA.FeatureModelDSL.FeatureModelHasFeatureModelElements.FeatureModelElementDomainRoleId)));
			}
			[global::System.Diagnostics.DebuggerStepThrough]
			set
			{
				Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::JALMERA.FeatureModelDSL.FeatureModelHasFeatureModelElements.FeatureModelElementDomainRoleId, value);
			}
		}

		/// <summary>
		/// Gets the opposite Domain Role Player from a FeatureModel 
		/// Target Role Player.
		/// </summary>
		/// <param name="element">Role Player from which to find the Linked Element for FeatureModelElements.</param>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::JALMERA.FeatureModelDSL.FeatureModelElement> GetFeatureModelElements(global::JALMERA.FeatureModelDSL.FeatureModel element)
		{
			// The FeatureModel role is declared OneMany. Adding to this collection embeds elements
			// in this model; removing from it deletes the embedding link.
			return Microsoft.VisualStudio.Modeling.ModelElement.GetRoleCollection<global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::JALMERA.FeatureModelDSL.FeatureModelElement>, global::JALMERA.FeatureModelDSL.FeatureModelElement>(element, global::JALMERA.FeatureModelDSL.FeatureModelHasFeatureModelElements.FeatureModelDomainRoleId); 
		}
		#endregion Domain role wrappers
		#endregion Constructor, domain properties and domain roles

		#region Load and merge rule utilities

		/// <summary>
		/// Get all List&lt;FeatureModelHasFeatureModelElements&gt; for which the specified FeatureModel is the source of 
		/// this link. Returns an empty list if the specified FeatureModel fulfills a role other than 
		/// the source FeatureModel in this link, or if the link is not populated. 
		/// </summary>
		/// <remarks>The return list is automatically created and populated.</remarks>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static System.Collections.ObjectModel.ReadOnlyCollection<global::JALMERA.FeatureModelDSL.FeatureModelHasFeatureModelElements> GetLinksToFeatureModelElements(global::JALMERA.FeatureModelDSL.FeatureModel featureModelInstance)
		{
			return Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::JALMERA.FeatureModelDSL.FeatureModelHasFeatureModelElements>(featureModelInstance, global::JALMERA.FeatureModelDSL.FeatureModelHasFeatureModelElements.FeatureModelDomainRoleId);
		}

		/// <summary>
		/// Get the FeatureModelHasFeatureModelElements link for which the specified 
		/// FeatureModelElement is the target, or null if the specified 
		/// FeatureModelElement does not participate in such a link.
		/// </summary>
		/// <param name="featureModelElementInstance">The FeatureModelElement to find the link for.</param>
		/// <returns>
		/// FeatureModelHasFeatureModelElements link or null.
		/// </returns>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::JALMERA.FeatureModelDSL.FeatureModelHasFeatureModelElements GetLinkToFeatureModel(global::JALMERA.FeatureModelDSL.FeatureModelElement featureModelElementInstance)
		{
			global::System.Collections.Generic.IList<global::JALMERA.FeatureModelDSL.FeatureModelHasFeatureModelElements> links = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::JALMERA.FeatureModelDSL.FeatureModelHasFeatureModelElements>(featureModelElementInstance, global::JALMERA.FeatureModelDSL.FeatureModelHasFeatureModelElements.FeatureModelElementDomainRoleId);
			// The FeatureModelElement role has multiplicity ZeroOne, so an element is embedded in
			// at most one FeatureModel. The check runs only in debug builds. A release build with
			// two links silently returns the first one.
			global::System.Diagnostics.Debug.Assert(links.Count <= 1, "Multiplicity of FeatureModelElement not obeyed.");
			// An element not yet embedded, or already removed from its model, has no link, and
			// this returns null instead of throwing.
			if (links.Count == 0)
			{
				return null;
			}
			return links[0];
		}

		/// <summary>
		/// Get all List&lt;FeatureModelHasFeatureModelElements&gt; instances that match the specified 
		/// role players.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static System.Collections.ObjectModel.ReadOnlyCollection<global::JALMERA.FeatureModelDSL.FeatureModelHasFeatureModelElements> GetLinks(global::JALMERA.FeatureModelDSL.FeatureModel source, global::JALMERA.FeatureModelDSL.FeatureModelElement target)
		{
			global::System.Collections.Generic.List<global::JALMERA.FeatureModelDSL.FeatureModelHasFeatureModelElements> result = new global::System.Collections.Generic.List<global::JALMERA.FeatureModelDSL.FeatureModelHasFeatureModelElements>();
			global::System.Collections.Generic.IList<global::JALMERA.FeatureModelDSL.FeatureModelHasFeatureModelElements> links = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::JALMERA.FeatureModelDSL.FeatureModelHasFeatureModelElements>(source, global::JALMERA.FeatureModelDSL.FeatureModelHasFeatureModelElements.FeatureModelDomainRoleId);
			int linksCount = links.Count;
			for (int i = 0; i < linksCount; i++)
			{
				// target.Equals is called on the caller's argument, so a null target throws
				// NullReferenceException once source embeds at least one element.
				if (target.Equals(links[i].FeatureModelElement))
				{
					result.Add(links[i]);
				}
			}
			return result.AsReadOnly();
		}

		/// <summary>
		/// Get the List&lt;FeatureModelHasFeatureModelElements&gt; instance that matches the specified 
		/// role players.
		/// </summary>
		[global::System.Diagnostics.DebuggerStepThrough]
		public static global::JALMERA.FeatureModelDSL.FeatureModelHasFeatureModelElements GetLink(global::JALMERA.FeatureModelDSL.FeatureModel source, global::JALMERA.FeatureModelDSL.FeatureModelElement target)
		{
			global::System.Collections.Generic.IList<global::JALMERA.FeatureModelDSL.FeatureModelHasFeatureModelElements> links = Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::JALMERA.FeatureModelDSL.FeatureModelHasFeatureModelElements>(source, global::JALMERA.FeatureModelDSL.FeatureModelHasFeatureModelElements.FeatureModelDomainRoleId);
			int linkCount = links.Count;
			for (int i = 0; i < linkCount; i++)
			{
				// An element has at most one embedding link, so the first match is also the only
				// one. GetLinks can return more than one entry only if that rule has been broken.
				if (target.Equals(links[i].FeatureModelElement))
				{
					return links[i];
				}
			}
			return null;
		}
		#endregion
	}
	#endregion //FeatureModelHasFeatureModelElements domain relationship
}
#pragma warning restore 162,219,1591,1692
