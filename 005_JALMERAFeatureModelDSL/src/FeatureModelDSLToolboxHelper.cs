using System;
using System.Drawing.Design;
using System.Windows.Forms;
using System.Resources;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Diagrams.GraphObject;

namespace JALMERA.FeatureModelDSL
{
	/// <summary>
	/// Provides the list of ModelingToolboxItems for the FeatureModelDSL domain model
	/// </summary>
	public class FeatureModelDSLToolboxHelper : FeatureModelDSLToolboxHelperBase
	{
		#region Constructor
		/// <summary>
		/// Initializes an instance of the FeatureModelDSLToolboxHelper class
		/// </summary>
		public FeatureModelDSLToolboxHelper(IServiceProvider serviceProvider)
			:base(serviceProvider)
		{
		}
		#endregion
	}
}
