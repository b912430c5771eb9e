using System;
using System.Drawing;
using Drawing = System.Drawing;
using System.ComponentModel;
using System.ComponentModel.Design;
using System.Data;
using System.Resources;
using System.Windows.Forms;

using System.Collections;
using System.Collections.Generic;
using System.Drawing.Design;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace JALMERA.ObnoRex.GameDefinitionDSL
{
	/// <summary>
	/// Toolbox item creator for the GameDefinitionDSL.
	/// </summary>
	public abstract class GameDefinitionDSLToolboxHelperBase
	{
		#region Constants
		/// <summary>
		/// Value of the ToolboxFilterAttribute that identifies element creation
		/// tools and connector tools (but not toolbox help tools).
		/// </summary>
		public const string ToolboxFilterString = "GameDefinitionDSL.1.0";
		/// <summary>
		/// Value of the ToolboxFilterAttribute that identifies a connection tool
		/// for the Transition relationship.
		/// </summary>
		public const string TransitionFilterString = "Transition.1.0";
		/// <summary>
		/// Value of the ToolboxFilterAttribute that identifies a connection tool
		/// for the Inheritance relationship.
		/// </summary>
		public const string InheritanceFilterString = "Inheritance.1.0";
		#endregion

		#region Member variables
		/// <summary>
		/// Assigned once by the constructor, which rejects null, so it is never null afterwards.
		/// </summary>
		private IServiceProvider sp;
		#endregion

		#region Constructors
		/// <summary>
		/// Initializes a new instance of the toolbox helper.
		/// </summary>
		/// <param name="serviceProvider">
		/// The service provider used to create the toolbox items.
		/// </param>
		protected GameDefinitionDSLToolboxHelperBase(IServiceProvider serviceProvider)
		{
			if (serviceProvider == null) throw new ArgumentNullException("serviceProvider");

			sp = serviceProvider;
		}
		#endregion

		#region Protected Properties
		/// <summary>
		/// The IServiceProvider for this toolbox helper.
		/// </summary>
		protected IServiceProvider ServiceProvider
		{
			get
			{
				return sp;
			}
		}
		#endregion

		#region Toolbox Properties
		/// <summary>
		/// The default name used to display DSL tools in the Toolbox 
		/// when they are not represented by a ModelingToolboxItem.
		/// </summary>
		public static string DefaultToolboxTabName
		{
			// Looked up in the current UI culture on each access. The same resource key also
			// serves as the tab id in CreateToolboxItems.
			get { return GameDefinitionDSLDomainModel.SingletonResourceManager.GetString("GameDefinitionDSLToolboxTab", System.Globalization.CultureInfo.CurrentUICulture); }
		}
		/// <summary>
		/// The number of DSL tool items that should appear on the 
		/// default Toolbox tab when using reset Toolbox.  Normally,
		/// This would be the number of element creation tools you 
		/// want this version of the DSL to support.
		/// </summary>
		public static int DefaultToolboxTabToolboxItemsCount
		{
			// Matches the three items CreateToolboxItems adds. Change both together.
			get { return 3; }
		}
		#endregion

		#region Methods
		/// <summary>
		/// Creates a new list of toolbox items.  These can then be used
		/// in the GetDomainTools override.
		/// </summary>
		/// <returns>
		/// A list of modeling toolbox items
		/// </returns>
		public virtual IList<ModelingToolboxItem> CreateToolboxItems()
		{
			List<ModelingToolboxItem> toolboxItemList = new List<ModelingToolboxItem>();
			// The toolbox needs an active store to run: create one just for
			// the toolbox, and then dispose it after the toolbox is created.
			using (Store store = new Store(ServiceProvider))
			{
				// CreateElement with Screen.DomainClassId needs this DSL's domain model loaded in
				// the store. The core design surface model is loaded alongside it.
				store.LoadDomainModels(typeof(Microsoft.VisualStudio.Modeling.Diagrams.CoreDesignSurfaceDomainModel), typeof(GameDefinitionDSLDomainModel));
				System.Resources.ResourceManager resources = GameDefinitionDSLDomainModel.SingletonResourceManager;
				System.Globalization.CultureInfo culture = System.Globalization.CultureInfo.CurrentUICulture;
				// Creating elements in a store needs an open transaction, so the prototype is
				// built inside one.
				using (Transaction transaction = store.TransactionManager.BeginTransaction("CreateToolboxItems"))
				{
					// The second argument is the item's position on the tab. Screen, Transition
					// and Inheritance take 1, 2 and 3.
					toolboxItemList.Add(
						new ModelingToolboxItem(
							"ScreenToolboxItem",
							1,
							resources.GetString("ScreenToolboxItem", culture),
							(Bitmap)ImageHelper.GetImage(resources.GetObject("ScreenToolboxBitmap", culture)),
							"GameDefinitionDSLToolboxTab",
							resources.GetString("GameDefinitionDSLToolboxTab", culture),
							"Screen",
							resources.GetString("ScreenToolboxTooltip", culture),
							this.CreateElementToolPrototype(store, Screen.DomainClassId),
							new ToolboxItemFilterAttribute[]
								{
									 new ToolboxItemFilterAttribute(GameDefinitionDSLToolboxHelper.ToolboxFilterString, ToolboxItemFilterType.Require),}));

					// Connection tools carry no element prototype. The Allow filter with
					// TransitionFilterString ties this item to the Transition connection tool, and
					// the Require filter limits it to this DSL's designers.
					toolboxItemList.Add(
						new ModelingToolboxItem(
							"TransitionToolboxItem",
							2,
							resources.GetString("TransitionToolboxItem", culture),
							(Bitmap)ImageHelper.GetImage(resources.GetObject("TransitionToolboxBitmap", culture)),
							"GameDefinitionDSLToolboxTab",
							resources.GetString("GameDefinitionDSLToolboxTab", culture),
							"Transition",
							resources.GetString("TransitionToolboxTooltip", culture),
							(ElementGroupPrototype)null,
							new ToolboxItemFilterAttribute[]
								{
									 new ToolboxItemFilterAttribute(GameDefinitionDSLToolboxHelper.ToolboxFilterString, ToolboxItemFilterType.Require),
									 new ToolboxItemFilterAttribute(GameDefinitionDSLToolboxHelper.TransitionFilterString, ToolboxItemFilterType.Allow),}));
					// Same shape as the Transition item, tied through InheritanceFilterString
					// instead.
					toolboxItemList.Add(
						new ModelingToolboxItem(
							"InheritanceToolboxItem",
							3,
							resources.GetString("InheritanceToolboxItem", culture),
							(Bitmap)ImageHelper.GetImage(resources.GetObject("InheritanceToolboxBitmap", culture)),
							"GameDefinitionDSLToolboxTab",
							resources.GetString("GameDefinitionDSLToolboxTab", culture),
							"Inheritance",
							resources.GetString("InheritanceToolboxTooltip", culture),
							(ElementGroupPrototype)null,
							new ToolboxItemFilterAttribute[]
								{
									 new ToolboxItemFilterAttribute(GameDefinitionDSLToolboxHelper.ToolboxFilterString, ToolboxItemFilterType.Require),
									 new ToolboxItemFilterAttribute(GameDefinitionDSLToolboxHelper.InheritanceFilterString, ToolboxItemFilterType.Allow),}));
					// Rolled back so the elements built for the prototypes are never committed.
					// The store is disposed right after, and only the prototypes leave this
					// method.
					transaction.Rollback();
				}
			}
			// Returned after the temporary store is disposed. The items must depend only on their
			// prototypes, not on that store.
			return toolboxItemList;
		}

		/// <summary>
		/// Create a prototype object containing a element or elements
		/// that will be used in the toolbox to represent the toolbox
		/// item.
		/// </summary>
		/// <param name="store">Store where the model elements should be created.</param>
		/// <param name="domainClassId">The Id of the element to create in the prototype.</param>
		protected virtual ElementGroupPrototype CreateElementToolPrototype(Store store, Guid domainClassId)
		{
			//create a prototype model containing the element to be created
			ModelElement element = store.ElementFactory.CreateElement(domainClassId);
			// The group lives in the store's default partition, where the element was created.
			ElementGroup initialElementGroup = new ElementGroup(store.DefaultPartition);
			initialElementGroup.AddGraph(element, true);
			// The prototype captures the group so the toolbox can recreate the element when the
			// tool is used.
			ElementGroupPrototype elementGroupPrototype = initialElementGroup.CreatePrototype();
			return elementGroupPrototype;
		}
		#endregion
	}

	/// <summary>
	/// Toolbox item creator for the GameDefinitionDSL.
	/// </summary>
	public class GameDefinitionDSLToolboxHelper : GameDefinitionDSLToolboxHelperBase
	{
		/// <summary>
		/// Initializes a new instance of the GameDefinitionDSLToolboxHelper class.
		/// </summary>
		/// <param name="serviceProvider">The service provider used to create the toolbox items.</param>
		public GameDefinitionDSLToolboxHelper(IServiceProvider serviceProvider) : base(serviceProvider)
		{
		}
	}
}
