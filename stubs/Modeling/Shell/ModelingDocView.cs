// Stand-in for the Visual Studio DSL SDK (Microsoft.VisualStudio.Modeling.Shell): a view of a model document,
// without the IDE: its DocData and the window the host shows.
using System;
using System.Windows.Forms;

namespace Microsoft.VisualStudio.Modeling.Shell
{
	public abstract class ModelingDocView
	{
		protected ModelingDocView(ModelingDocData docData, IServiceProvider serviceProvider, string logicalView)
		{
			DocData = docData;
		}

		public ModelingDocData DocData { get; private set; }

		/// <summary>The view's window; the host places it in a form.</summary>
		public abstract IWin32Window Window { get; }
	}
}
