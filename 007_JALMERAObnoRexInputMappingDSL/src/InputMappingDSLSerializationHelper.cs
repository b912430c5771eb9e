using Microsoft.VisualStudio.Modeling;

namespace  JALMERA.ObnoRex.InputMappingDSL
{
	/// <summary>
	/// This class implements the DomainModelSerializationBehavior class for the JALMERA.ObnoRex.InputMappingDSL domain model.
	/// </summary>
	public sealed class InputMappingDSLSerializationHelper : InputMappingDSLSerializationHelperBase
	{
		private static InputMappingDSLSerializationHelper instance;
		/// <summary>
		/// Private, so Instance is the only way to obtain a helper.
		/// </summary>
		private InputMappingDSLSerializationHelper()
			: base()
		{
		}
		/// <summary>
		/// Get the static instance of the InputMappingDSLSerializationHelper.
		/// </summary>
		[System.Diagnostics.DebuggerBrowsable(System.Diagnostics.DebuggerBrowsableState.Never)]
		public static InputMappingDSLSerializationHelper Instance
		{
			[System.Diagnostics.DebuggerStepThrough]
			get
			{
				// Created lazily on the first read of Instance; every later read returns that same
				// object.
				if (instance == null)
					instance = new InputMappingDSLSerializationHelper();
				return instance;
			}
		}
	}
}
