/*
 * Supplies one shared serialization helper for the feature model DSL, created on first read of
 * Instance and reused afterwards; it adds no members of its own, so its behavior comes from the
 * base class.
 */
using System.Resources;

using Microsoft.VisualStudio.Modeling;
using System.Diagnostics;
using System.Windows.Forms;

using DslDesign = Microsoft.VisualStudio.Modeling.Design;
using DslDiagrams = Microsoft.VisualStudio.Modeling.Diagrams;
using DslModeling = Microsoft.VisualStudio.Modeling;

namespace JALMERA.FeatureModelDSL
{
	#region FeatureModelDSLSerializationHelper
	/// <summary>
	/// Serialization Helper Singleton
	/// </summary>
	public sealed class FeatureModelDSLSerializationHelper : FeatureModelDSLSerializationHelperBase 
	{
		/// <summary>
		/// Stays null until Instance is first read.
		/// </summary>
		static FeatureModelDSLSerializationHelper instance = null;

		#region Constructor, Domain Model Info
		/// <summary>
		/// Private, so Instance is the only way to obtain one.
		/// </summary>
		private FeatureModelDSLSerializationHelper()
		{
		}

		/// <summary>
		/// Singleton Instance
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public static FeatureModelDSLSerializationHelper Instance
		{
			// The getter stores the ?? result back into the field, so only the first read
			// constructs the helper.
			[DebuggerStepThrough]
			get { return instance = instance ?? new FeatureModelDSLSerializationHelper(); }
		}

		#endregion // Constructor, Domain Model Info
	}
	#endregion // FeatureModelDSLSerializationHelper
}
