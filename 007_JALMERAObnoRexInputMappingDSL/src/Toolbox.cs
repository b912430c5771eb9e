namespace JALMERA.ObnoRex.InputMappingDSL
{
	using Microsoft.VisualStudio.Modeling;
	using Microsoft.VisualStudio.Modeling.Design;
	using System;
	using System.Collections.Generic;

	/// <summary>
	/// The ToolboxHelper class defines the default tab and tab items (if any)
	/// that should appear for this DSL.
	/// <para>
	/// The logic for adding tab items to this tab must go in the derived ToolboxHelper class.
	/// </para>
	/// </summary>
	public abstract class InputMappingDSLToolboxHelperBase
	{
		/// <summary>
		/// Identify the package this toolbox belongs to.
		/// </summary>
		public const string ToolboxFilterString = "InputMappingDSL.1.0";
		
		#region Constructor
		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="serviceProvider">serviceProvider</param>
		protected InputMappingDSLToolboxHelperBase(IServiceProvider serviceProvider)
		{
			// The provider is stored for derived helpers, so it is rejected at construction
			// instead of failing later on use.
			if(serviceProvider == null) throw new ArgumentNullException("serviceProvider");
			sp = serviceProvider;
		}
		#endregion
		
		#region Accessors and helpers
		/// <summary>
		/// ServiceProvider.
		/// </summary>
		protected IServiceProvider ServiceProvider
		{
			get
			{
				return sp;
			}
		}

		#region DefaultToolboxTabName and DefaultToolboxTabToolboxItemsCount
		/// <summary>
		/// Default Tab Name.
		/// <para>
		/// Returning string.Empty will make this the default tab. 
		/// Returning null will not introduce any tab and thus will not modify the default toolbox.
		/// </para>
		/// </summary>
		public static string DefaultToolboxTabName
		{
			get
			{
				// An empty name makes this the default tab; null would add no tab at all.
				return String.Empty;
			}
		}
		/// <summary>
		/// Expected number of ToolboxItems in this domain specific toolbox.
		/// <para>
		/// This is used when VsToolboxHelperService.GetToolboxPath() does not
		/// find an entry for this DSL and the DSL adds toolbox tabs and tab items.
		/// <seealso cref="VsToolboxHelperService.GetToolboxPath"/>
		/// </para>
		/// </summary>
		public static int DefaultToolboxTabToolboxItemsCount
		{
			get
			{
				// Zero matches CreateToolboxItems, which adds no items unless a derived class
				// overrides it.
				return 0;
			}
		}
		#endregion // DefaultToolboxTabName and DefaultToolboxTabToolboxItemsCount

		#endregion // Accessors and helpers

		#region Create ToolboxItems (per TabItem)
		/// <summary>
		/// Create toolbox items which are defined for this toolbox. Toolbox items will be added to default tab, or additional tabs.
		/// </summary>
		/// <returns>
		/// The default implementation returns an empty list.
		/// <para>
		/// The logic for creating the actual toolbox item should go in overriden method in the derived class.
		/// </para>
		/// </returns>
		public virtual IList<ModelingToolboxItem> CreateToolboxItems()
		{
			// A fresh list on every call, so callers may change it without affecting later calls.
			List<ModelingToolboxItem> itemList = new List<ModelingToolboxItem>();
			return itemList;
		}
		#region Helpers
		/// <summary>
		/// Creates composite ToolboxItem for element creation. 
		/// </summary>
		/// <param name="store"></param>
		/// <param name="domainClassId"></param>
		/// <returns>ElementGroupPrototype</returns>
		protected virtual ElementGroupPrototype CreateElementToolPrototype(Store store, Guid domainClassId)
		{
			// For extending the use of extended tooltip item, need to create element group this way -- instead of directly using
			// the e.Item.Data obtained in the ToolboxItemInitialized event.
			ModelElement element = store.ElementFactory.CreateElement(domainClassId);
			// The element is wrapped in a group so the prototype carries its whole embedded graph.
			ElementGroup group = new ElementGroup(store.DefaultPartition);
			// Passing true also adds the element's embedded children to the group.
			group.AddGraph(element, true);
			return group.CreatePrototype();
		}
		
		#endregion // Helpers
		#endregion // Create toolboxitems
		/// <summary>
		/// ServiceProvider
		/// </summary>
		private IServiceProvider sp;
	}
	/// <summary>
	///  InputMappingDSLToolboxHelper class.
	/// </summary>
	public class InputMappingDSLToolboxHelper : InputMappingDSLToolboxHelperBase
	{
		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="serviceProvider">ServiceProvider.</param>
		public InputMappingDSLToolboxHelper(IServiceProvider serviceProvider)
			:base(serviceProvider)
		{
		}
		#endregion
	}
}
