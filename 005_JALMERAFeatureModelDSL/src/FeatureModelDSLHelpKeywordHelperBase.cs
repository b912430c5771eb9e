using System;
using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;

namespace JALMERA.FeatureModelDSL
{
	/// <summary>
	/// Class to provide F1 help for DSL designer
	/// NOTE: This class is a base class for a class in HelpKeywordProvider.cs, please modify the 
	/// class in that file as it will not be overwritten in future re-generations.
	/// </summary>
	public abstract class FeatureModelDSLHelpKeywordHelperBase
	{
		#region Private data members

		/// <summary>
		/// This stays null until Initialize or the HelpKeywords getter runs. The lookup methods
		/// treat null as meaning the map has not been built yet.
		/// </summary>
		private IDictionary<String, String> helpKeywords;


		#endregion

		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		protected FeatureModelDSLHelpKeywordHelperBase()
		{
		}

		#endregion

		#region Private properties

		/// <summary>
		/// Sub classes must override this method to initialize the help keywords
		/// </summary>
		protected virtual void Initialize()
		{
			// The base version installs an empty map, so every lookup returns an empty string. An
			// override must leave the field non-null, for example by adding entries through
			// HelpKeywords, or the lookups fail on a null map.
			helpKeywords = new Dictionary<String, String>(0);
		}

		/// <summary>
		/// Dictionary to map help keys for the modeling elements
		/// </summary>
		protected IDictionary<String, String> HelpKeywords
		{
			get
			{
				if(this.helpKeywords == null)
				{
					// The map is created lazily with room for ten entries. Once it exists, the
					// lookups no longer call Initialize.
					this.helpKeywords = new Dictionary<String, String>(10);
				}
				return this.helpKeywords;
			}
		}

		#endregion

		#region Public functions

		/// <summary>
		/// Function that returns the F1 keyword to launch help
		/// depending on the type of the modeling element 
		/// </summary>
		/// <param name="modelElement">The modeling element</param>
		/// <returns>Help keyword</returns>
		public virtual string GetHelpKeyword(ModelElement modelElement)
		{
			if(modelElement == null)
			{
				throw new ArgumentNullException("modelElement");
			}
			if(this.helpKeywords == null)
			{
				Initialize();
			}

			string keyWord;
			// The key is the runtime type's full name. A subclass of an element therefore does not
			// share its base type's keyword unless it has its own entry.
			if(this.helpKeywords.TryGetValue(modelElement.GetType().FullName, out keyWord))
			{
				return keyWord;
			}
			return string.Empty;
		}

		/// <summary>
		/// Function that returns the F1 keyword to launch help
		/// from the domain role
		/// </summary>
		/// <param name="domainRole">Role of the domain with which modeling element is associated</param>
		/// <returns>Help keyword</returns>
		public virtual string GetDomainRoleHelpKeyword(DomainRoleInfo domainRole)
		{
			if(domainRole == null)
			{
				throw new ArgumentNullException("domainRole");
			}
			if(this.helpKeywords == null)
			{
				Initialize();
			}
			string keyWord;
			// The key is the relationship class's full name, a slash, then the role name, for
			// example "Ns.Rel/Source".
			if(this.helpKeywords.TryGetValue(domainRole.DomainRelationship.ImplementationClass.FullName + "/" + domainRole.Name, out keyWord))
			{
				return keyWord;
			}
			return string.Empty;
		}

		/// <summary>
		/// Function that returns the F1 keyword to launch help
		/// from the domain properties
		/// </summary>
		/// <param name="domainProperty">Domain properties thatt modeling element is associated with</param>
		/// <returns>Help keyword</returns>
		public virtual string GetDomainPropertyHelpKeyword(DomainPropertyInfo domainProperty)
		{
			if(domainProperty == null)
			{
				throw new ArgumentNullException("domainProperty");
			}
			if(this.helpKeywords == null)
			{
				Initialize();
			}
			string keyWord;
			if(this.helpKeywords.TryGetValue(domainProperty.DomainClass.ImplementationClass.FullName + "/" + domainProperty.Name, out keyWord))
			{
				return keyWord;
			}
			return string.Empty;
		}
		#endregion
	}
}
