#pragma warning disable 1591

namespace JALMERA.FeatureModelDSL
{
	
	
	/// <summary>
	/// FeatureModelDSL constants
	/// </summary>
	internal static class Constants
	{
		
		/// <summary>
		/// DesignerFileExtension = "fm"
		/// </summary>
		public const string DesignerFileExtension = "fm";
		
		/// <summary>
		/// ProductName = "FeatureModelDSL"
		/// </summary>
		public const string ProductName = "FeatureModelDSL";
		
		/// <summary>
		/// CompanyName = "JALMERA"
		/// </summary>
		public const string CompanyName = "JALMERA";
		
		/// <summary>
		/// ProductVersion = "1.0.0.0"
		/// </summary>
		public const string ProductVersion = "1.0.0.0";
		
		/// <summary>
		/// FeatureModelDSLPackageId = "abe2bc90-2b20-4ee8-9922-9ebbd51bd3b3"
		/// </summary>
		public const string FeatureModelDSLPackageId = "abe2bc90-2b20-4ee8-9922-9ebbd51bd3b3";
		
		/// <summary>
		/// FeatureModelDSLEditorFactoryId = "462dce01-ed90-4d48-876f-a2101b91e3bf"
		/// </summary>
		public const string FeatureModelDSLEditorFactoryId = "462dce01-ed90-4d48-876f-a2101b91e3bf";
		
		/// <summary>
		/// DefaultDiagramExtension = ".diagram"
		/// </summary>
		public const string DefaultDiagramExtension = ".diagram";
		
		/// <summary>
		/// FeatureModelDSLModelExplorerToolWindowId = "2491ec2e-9b53-41dc-bc99-21a4637ce006"
		/// </summary>
		public const string FeatureModelDSLModelExplorerToolWindowId = "2491ec2e-9b53-41dc-bc99-21a4637ce006";
		
		/// <summary>
		/// FeatureModelDSLCommandSetId = "1331d3f6-ad13-47d2-ab13-3763b1339b86"
		/// </summary>
		public const string FeatureModelDSLCommandSetId = "1331d3f6-ad13-47d2-ab13-3763b1339b86";
		
		/// <summary>
		/// FeatureModelDSLDiagramMenu = id 0x00010000 in "1331d3f6-ad13-47d2-ab13-3763b1339b86"
		/// </summary>
		public static readonly global::System.ComponentModel.Design.CommandID FeatureModelDSLDiagramMenu = new global::System.ComponentModel.Design.CommandID(new global::System.Guid("1331d3f6-ad13-47d2-ab13-3763b1339b86"), 0x00010000);
		
		/// <summary>
		/// FeatureModelDSLExplorerMenu = id 0x00010001 in "1331d3f6-ad13-47d2-ab13-3763b1339b86"
		/// </summary>
		public static readonly global::System.ComponentModel.Design.CommandID FeatureModelDSLExplorerMenu = new global::System.ComponentModel.Design.CommandID(new global::System.Guid("1331d3f6-ad13-47d2-ab13-3763b1339b86"), 0x00010001);
		
		/// <summary>
		/// ViewFeatureModelDSLExplorerCommand = id 0x0001 in "1331d3f6-ad13-47d2-ab13-3763b1339b86"
		/// </summary>
		public static readonly global::System.ComponentModel.Design.CommandID ViewFeatureModelDSLExplorerCommand = new global::System.ComponentModel.Design.CommandID(new global::System.Guid("1331d3f6-ad13-47d2-ab13-3763b1339b86"), 0x0001);
	}
}
