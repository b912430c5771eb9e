using System.ComponentModel;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
namespace JALMERA.FeatureModelDSL
{
	#region Domain enumerations
	/// <summary>
	/// Enumeration Occurence
	/// </summary>
	[System.CLSCompliant(true)]
	public enum Occurence
	{
		/// <summary>
		/// Mandatory
		/// </summary>
		[DescriptionResource(@"JALMERA.FeatureModelDSL.Occurence/Mandatory.Description", typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel), @"JALMERA.FeatureModelDSL.GeneratedCode.DomainModelResx")]
		Mandatory = 0,
		/// <summary>
		/// Optional
		/// </summary>
		[DescriptionResource(@"JALMERA.FeatureModelDSL.Occurence/Optional.Description", typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel), @"JALMERA.FeatureModelDSL.GeneratedCode.DomainModelResx")]
		Optional = 1,
		/// <summary>
		/// NotApply
		/// </summary>
		[DescriptionResource(@"JALMERA.FeatureModelDSL.Occurence/NotApply.Description", typeof(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel), @"JALMERA.FeatureModelDSL.GeneratedCode.DomainModelResx")]
		NotApply = 2,
	}
	#endregion // Domain enumerations
}
