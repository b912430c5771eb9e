using System;
using System.Diagnostics;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace JALMERA.ObnoRex.GameDefinitionDSL
{
	/// <summary>
	/// Handles the XML form of TransitionConnector: the base serializer reads and writes the
	/// connector's data; this one names the tag and keeps the connector's Id across save and load.
	/// </summary>
	public class TransitionConnectorSerializer : BinaryLinkShapeSerializer
	{
		#region Constructor
		/// <summary>
		/// Serialization support.
		/// </summary>
		public TransitionConnectorSerializer()
		{
		}
		#endregion // Constructor
		#region Overrides

		/// <summary>
		/// Returns the name to use for an Xml tag for this element class
		/// </summary>
		public override string XmlTagName
		{
			[DebuggerStepThrough]
			get { return "transitionConnector"; }
		}

		/// <summary>
		/// The connector's Id is written, and read back by CreateInstance.
		/// </summary>
		public override bool SerializesId
		{
			get { return true; }
		}

		/// <summary>
		/// Creates the connector with the Id the XML element carries (a new one when it has none).
		/// </summary>
		protected override ModelElement CreateInstance(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			string attrValue = reader.GetAttribute("Id");
			Guid idValue;
			if (string.IsNullOrEmpty(attrValue))
			{
				idValue = Guid.NewGuid();
				GameDefinitionDSLSerializationBehaviorSerializationMessages.MissingId(serializationContext, reader, idValue);
			}
			else if (!Guid.TryParse(attrValue, out idValue))
			{
				GameDefinitionDSLSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "Id", typeof(Guid), attrValue);
				return null;
			}
			return CreateConnector(partition, new PropertyAssignment(ElementFactory.IdPropertyAssignment, idValue));
		}

		/// <summary>
		/// Creates the connector of this serializer's class.
		/// </summary>
		protected virtual ModelElement CreateConnector(Partition partition, PropertyAssignment idAssignment)
		{
			return new TransitionConnector(partition, idAssignment);
		}
		#endregion // Overrides
	}
}
