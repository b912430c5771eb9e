using System.ComponentModel.Design;
using System.Diagnostics;
using System.Xml.Serialization;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Validation;
using Microsoft.VisualStudio.Modeling.Diagrams;


namespace JALMERA.FeatureModelDSL
{
	/// <summary>
	/// Serialization behavior for the 'FeatureModelDSL' domain model.
	/// </summary>
	public sealed class FeatureModelDSLSerializationBehavior : FeatureModelDSLSerializationBehaviorBase
	{
		/// <summary>
		/// Stays null until Instance is first read.
		/// </summary>
		private static FeatureModelDSLSerializationBehavior instance;
		/// <summary>
		/// Singleton accessor.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public static FeatureModelDSLSerializationBehavior Instance
		{
			get
			{
				// Created on first read; every later read returns this same object, so all saves
				// and loads share one behavior.
				if(instance == null)
					instance = new FeatureModelDSLSerializationBehavior();
				return instance;
			}
		}

		/// <summary>
		/// Private constructor enforces singleton.
		/// </summary>
		private FeatureModelDSLSerializationBehavior()
		{
		}
	}
}
