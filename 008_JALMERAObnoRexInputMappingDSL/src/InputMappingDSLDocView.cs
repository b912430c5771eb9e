using System;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling.Shell;

namespace JALMERA.ObnoRex.InputMappingDSL
{
	/// <summary>
	/// The editor view of an input mapping document: its window is a CtrlInputMapper.
	/// </summary>
	public class InputMappingDSLDocView : ModelingDocView
	{
		private CtrlInputMapper window;

		public InputMappingDSLDocView(ModelingDocData docData, IServiceProvider serviceProvider)
			: base(docData, serviceProvider, string.Empty)
		{
		}

		public override IWin32Window Window
		{
			get
			{
				if (window == null)
				{
					window = new CtrlInputMapper(this);
				}
				return window;
			}
		}
	}
}
