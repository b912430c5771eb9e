using EnvDTE;

namespace JALMERA.FeatureModelDSL
{
	/// <summary>
	/// Reaches the solution through the automation model (DTE) of the running IDE.
	/// </summary>
	public static class DTEHelper
	{
		/// <summary>
		/// The IDE's DTE, from the global service provider.
		/// </summary>
		private static DTE Dte
		{
			get { return Microsoft.VisualStudio.Shell.Package.GetGlobalService(typeof(DTE)) as DTE; }
		}

		/// <summary>
		/// Full path of the solution item named by file, or null when the solution holds none.
		/// </summary>
		public static string GetProjectItemPath(string file)
		{
			ProjectItem item = Dte.Solution.FindProjectItem(file);
			return (item == null) ? null : item.FileNames[1];
		}

		/// <summary>
		/// Opens the file in the IDE's editor for its kind (a .fm opens in this designer).
		/// </summary>
		public static void OpenFile(string path)
		{
			Dte.ItemOperations.OpenFile(path, EnvDTE.Constants.vsViewKindPrimary);
		}
	}
}
