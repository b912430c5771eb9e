/*
 * Exposes a single shared serialization behavior object for the game definition language, created
 * on first use and reached through Instance, which hides the base class member of that name.
 */
namespace JALMERA.ObnoRex.GameDefinitionDSL
{
	[System.Diagnostics.CodeAnalysis.SuppressMessage("Microsoft.MSInternal", "CA904:DeclareTypesInMicrosoftOrSystemNamespace", Justification="This is generated code.")]
	public sealed class GameDefinitionDSLSerializationBehavior : GameDefinitionDSLSerializationBehaviorBase
	{
		#region SerializationBehavior Singleton
		private static GameDefinitionDSLSerializationBehavior instance = null;
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public static new GameDefinitionDSLSerializationBehavior Instance
		{
			get
			{
				// The first read creates the object, and every later read returns that same
				// object.
				if (instance == null)
				{
					instance = new GameDefinitionDSLSerializationBehavior();
				}
				return instance;
			}
		}
		/// <summary>
		/// Private, so Instance is the only way to obtain one.
		/// </summary>
		private GameDefinitionDSLSerializationBehavior()
		{
		}
		#endregion
	}
}
