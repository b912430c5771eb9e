using System;
using Drawing = System.Drawing;
using System.ComponentModel.Design;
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
	/// Help keyword provider for GameDefinitionDSL.
	/// </summary>
	public abstract class GameDefinitionDSLHelpKeywordHelperBase
	{
		#region Member variables

		/// <summary>
		/// Stays null until Initialize or the HelpKeywords getter assigns it. The lookup methods
		/// test this field to decide whether to call Initialize.
		/// </summary>
		private Dictionary<string, string> helpKeywords;

		#endregion

		#region Constructors

		/// <summary>
		/// Initializes a new instance of the GameDefinitionDSLHelpKeywordHelper class.
		/// </summary>
		protected GameDefinitionDSLHelpKeywordHelperBase()
		{
		}

		/// <summary>
		/// Creates the in-memory help keyword dictionary.  By default, the 
		/// GameDefinitionDSLHelpKeywordHelper class simply returns fully-qualified type 
		/// names for help keywords (which can be loaded into the Microsoft Help
		/// system on the client's machine).  If you wish to override this 
		/// behavior, you must either: (1) completely override the GetHelpKeyword 
		/// methods in this class to perform an alternative behavior, or (2) 
		/// return help keywords for individual types through the in-memory 
		/// dictionary created here.  In this case, you must also change the value 
		/// of helpKeywords within this method.
		/// </summary>
		protected virtual void Initialize()
		{
			// A capacity of 0 gives an empty map. Every lookup then returns string.Empty until an
			// override adds entries.
			helpKeywords = new Dictionary<string, string>(0);
		}

		#endregion

		#region Protected Properties

		/// <summary>
		/// Provides the dictionary of help keyword return values by fully-qualified 
		/// class name.  By default, the GameDefinitionDSLHelpKeywordHelper class simply 
		/// returns fully-qualified type names for help keywords (which can be 
		/// loaded into the Microsoft Help system on the client's machine).  If 
		/// you wish to override this behavior, you must either: (1) completely 
		/// override the GetHelpKeyword methods in this class to perform an 
		/// alternative behavior, or (2) return help keywords for individual 
		/// types through the in-memory dictionary created here.  In this case, 
		/// you must also change the value of helpKeywords within the 
		/// Initialize method.
		/// </summary>
		protected IDictionary<string, string> HelpKeywords
		{
			get
			{
				// Once this getter creates the dictionary, the field is non-null, so the lookup
				// methods never call Initialize afterwards.
				if (helpKeywords == null)
				{
					helpKeywords = new Dictionary<string, string>(10);
				}
				return helpKeywords;
			}
		}

		#endregion

		#region Methods
		/// <summary>
		/// Retrieves a help keyword for a ModelElement type.
		/// </summary>
		/// <param name="modelElement">
		/// The ModelElement for which a help keyword is required.
		/// </param>
		/// <returns>
		/// A help keyword for the ModelElement type, or an empty string if none were
		/// specified.
		/// </returns>
		public virtual string GetHelpKeyword(ModelElement modelElement)
		{
			if (modelElement == null) throw new ArgumentNullException("modelElement");
			// Initialize runs only while the field is null. An override must assign helpKeywords,
			// or TryGetValue below is called on null.
			if (helpKeywords == null)
			{
				Initialize();
			}

			string helpKeyword;
			// The key is the runtime type's full name. A subclass of a domain class needs its own
			// entry, because nothing falls back to the base type's key.
			if (helpKeywords.TryGetValue(modelElement.GetType().FullName, out helpKeyword))
			{
				return helpKeyword;
			}
			return string.Empty;
		}

		/// <summary>
		/// Retrieves a help keyword for a DomainRole.
		/// </summary>
		/// <param name="domainRole">
		/// The DomainRole for which a help keyword is required.
		/// </param>
		/// <returns>
		/// A help keyword for the DomainRole, or an empty string if none were
		/// specified.
		/// </returns>
		public virtual string GetDomainRoleHelpKeyword(DomainRoleInfo domainRole)
		{
			if (domainRole == null) throw new ArgumentNullException("domainRole");
			if (helpKeywords == null)
			{
				Initialize();
			}

			string helpKeyword;
			// The key is the relationship's implementation class full name, then "/", then the
			// role name. For example, "Ns.SomeRel/Source".
			if (helpKeywords.TryGetValue(domainRole.DomainRelationship.ImplementationClass.FullName + @"/" + domainRole.Name, out helpKeyword))
			{
				return helpKeyword;
			}
			return string.Empty;
		}

		/// <summary>
		/// Retrieves a help keyword for a DomainProperty.
		/// </summary>
		/// <param name="domainProperty">
		/// The DomainProperty for which a help keyword is required.
		/// </param>
		/// <returns>
		/// A help keyword for the DomainProperty, or an empty string if none were
		/// specified.
		/// </returns>
		public virtual string GetDomainPropertyHelpKeyword(DomainPropertyInfo domainProperty)
		{
			if (domainProperty == null) throw new ArgumentNullException("domainProperty");
			if (helpKeywords == null)
			{
				Initialize();
			}

			string helpKeyword;
			// The key is the owning domain class's full name, then "/", then the property name.
			// For example, "Ns.Screen/Name".
			if (helpKeywords.TryGetValue(domainProperty.DomainClass.ImplementationClass.FullName + @"/" + domainProperty.Name, out helpKeyword))
			{
				return helpKeyword;
			}
			return string.Empty;
		}
		#endregion
	}

	/// <summary>
	/// Help keyword provider for GameDefinitionDSL.
	/// </summary>
	public class GameDefinitionDSLHelpKeywordHelper : GameDefinitionDSLHelpKeywordHelperBase
	{
		#region Constructors

		/// <summary>
		/// Initializes a new instance of the GameDefinitionDSLHelpKeywordHelper class.
		/// </summary>
		protected GameDefinitionDSLHelpKeywordHelper()
		{
		}
		#endregion

		#region Static Members

		/// <summary>
		/// A singleton instance of the GameDefinitionDSLHelpKeywordHelper class.
		/// </summary>
		public static GameDefinitionDSLHelpKeywordHelper Instance
		{
			get { return null; }
		}
		#endregion
	}
}
