using System.Xml.Schema;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.Xna.Framework;
namespace JALMERA.ObnoRex.InputMappingDSL
{
	#region InputMappingDSLSerializationBehavior
	/// <summary>
	/// Serialization code for the <see cref="InputMappingDSLDomainModel"/> domain model.
	/// </summary>
	public sealed class InputMappingDSLSerializationBehavior : InputMappingDSLSerializationBehaviorBase
	{
		/// <summary>
		/// Instance is declared "new" to hide the base class property and return this derived type.
		/// </summary>
		private static InputMappingDSLSerializationBehavior instance;
		/// <summary>
		/// Access the singleton instance for this <see cref="InputMappingDSLDomainModel"/>.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public static new InputMappingDSLSerializationBehavior Instance
		{
			get
			{
				// Built on first access; every later call returns the same object.
				if (instance == null)
					instance = new InputMappingDSLSerializationBehavior();
				return instance;
			}
		}
		/// <summary>
		/// Private, so the only instance is the one handed out by Instance.
		/// </summary>
		private InputMappingDSLSerializationBehavior()
		{
		}
	}
	#endregion
}
