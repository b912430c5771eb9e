using Microsoft.VisualStudio.Modeling;

namespace JALMERA.FeatureModelDSL
{
	/// <summary>
	/// Class to provide F1 help for DSL designer
	/// </summary>
	public class FeatureModelDSLHelpKeywordHelper : FeatureModelDSLHelpKeywordHelperBase
	{
		#region Constructor

		/// <summary>
		/// Constructor
		/// </summary>
		protected FeatureModelDSLHelpKeywordHelper()
		{
		}

		#endregion

		#region Instance property

		/// <summary>
		/// Property to get the singleton object
		/// </summary>
		public static FeatureModelDSLHelpKeywordHelper Instance
		{
			get
			{
				// This getter always yields null, so callers must test the result before calling
				// lookups.
				return null;
			}
		}

		#endregion
	}
}
