using System;
using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Design;
using DslDiagrams = Microsoft.VisualStudio.Modeling.Diagrams;

namespace JALMERA.FeatureModelDSL
{
	#region ConnectConnector
	/// <summary>
	/// Connector class ConnectConnector.
	/// </summary>
	[System.CLSCompliant(true)]
	public class ConnectConnector : ConnectConnectorBase
	{
		#region Constructor

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="store">Store in which this instance should be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public ConnectConnector(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: this(store != null ? store.DefaultPartitionForClass(ConnectConnectorBase.DomainClassId) : null, propertyAssignments)
		{
		}

		/// <summary>
		/// Constructor.
		/// </summary>
		/// <param name="partition">Partition in which this instance should be created.</param>
		/// <param name="propertyAssignments">List of domain property id/value pairs to set once the element is created.</param>
		public ConnectConnector(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
			: base(partition, propertyAssignments)
		{
		}
		#endregion		

		#region Properties

		#region DefaultRoutingStyle

		/// <summary>
		/// Override for the DefaultRoutingStyle property.
		/// </summary>
		[CLSCompliant(false)]
		protected override global::Microsoft.VisualStudio.Modeling.Diagrams.GraphObject.VGRoutingStyle DefaultRoutingStyle
		{
			get
			{
				// Connectors of this type are drawn as straight lines between their ends unless a
				// routing style is set on a particular connector. This applies only while no other
				// style is assigned. Changing the value alters how new and unrouted links look on
				// every diagram.
				return global::Microsoft.VisualStudio.Modeling.Diagrams.GraphObject.VGRoutingStyle.VGRouteStraight;
			}
		}

		#endregion // DefaultRoutingStyle
		#endregion // Properties
	}
	#endregion // ConnectConnector
}
