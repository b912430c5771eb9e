using System.Diagnostics;
using Microsoft.VisualStudio.Modeling;

namespace JALMERA.ObnoRex.GameDefinitionDSL
{
	/// <summary>
	/// Handles the XML form of InheritanceConnector: the same as TransitionConnector's, under its
	/// own tag.
	/// </summary>
	public class InheritanceConnectorSerializer : TransitionConnectorSerializer
	{
		/// <summary>
		/// Returns the name to use for an Xml tag for this element class
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return "inheritanceConnector"; }
		}

		/// <summary>
		/// Creates an InheritanceConnector.
		/// </summary>
		protected override ModelElement CreateConnector(Partition partition, PropertyAssignment idAssignment)
		{
			return new InheritanceConnector(partition, idAssignment);
		}
	}
}
