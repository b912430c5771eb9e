/*
 * Exposes one shared serialization helper for the game definition DSL, created lazily the first
 * time Instance is read; its serialization behavior is inherited from the base class.
 */
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.Drawing.Design;
using System.Resources;
using System.Windows.Forms.Design;
using System.Runtime.Versioning;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using Microsoft.VisualStudio.Modeling.Diagrams;
namespace JALMERA.ObnoRex.GameDefinitionDSL
{
	/// <summary>
	/// Serialization Helper
	/// </summary>
	public sealed class GameDefinitionDSLSerializationHelper : GameDefinitionDSLSerializationHelperBase
	{
		#region Constructor, domain model reflection
		/// <summary>
		/// Stays null until Instance is first read, then holds the object every later read returns.
		/// </summary>
		private static GameDefinitionDSLSerializationHelper instance;
		/// <summary>
		/// Private so that Instance is the only way to obtain the helper.
		/// </summary>
		private GameDefinitionDSLSerializationHelper() : base()
		{
		}
		/// <summary>
		/// Gets the instance.
		/// </summary>
		/// <value>The instance.</value>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public static GameDefinitionDSLSerializationHelper Instance
		{
			[DebuggerStepThrough]
			get
			{
				// Only the first read constructs the helper; later reads skip this and reuse it.
				if(instance == null)
					instance = new GameDefinitionDSLSerializationHelper();
				return instance;
			}
		}
		#endregion // #region Constructor, domain model reflection

	}
}
