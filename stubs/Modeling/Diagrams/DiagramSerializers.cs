// Stand-in for the Visual Studio DSL SDK's diagram layer (Microsoft.VisualStudio.Modeling.Diagrams): the base
// serializers of shapes, connectors and diagrams. The generated shape serializers write the tag and the Id and
// call these bases for the shape's own data: its bounds ("absoluteBounds"), the moniker of the model element it
// shows, the ends of a connector (<nodes>) and its nested child shapes (<nestedChildShapes>).
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Xml;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
	/// <summary>
	/// Reading and writing follow the same order: attributes first, then child elements. The read
	/// loop stops at the first element it does not handle and leaves the reader there for the
	/// caller. A connector's ends are only kept as pending shape Ids on read, and
	/// Diagram.PostDeserialization connects them once every shape exists. Nested shapes are created
	/// and read recursively, each by the serializer whose tag it carries.
	/// </summary>
	public abstract class ShapeElementSerializer : DomainClassXmlSerializer
	{
		private const string BoundsAttribute = "absoluteBounds";
		private const string NestedChildShapesElement = "nestedChildShapes";
		private const string NodesElement = "nodes";

		protected ShapeElementSerializer()
		{
		}

		#region Attributes

		protected override void ReadPropertiesFromAttributes(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			ShapeElement shape = element as ShapeElement;
			if (!(shape is NodeShape) || shape is Diagram) return;
			string bounds = reader.GetAttribute(BoundsAttribute);
			if (string.IsNullOrEmpty(bounds)) return;
			string[] parts = bounds.Split(',');
			double[] values = new double[4];
			if (parts.Length != 4 || !parts.Select((p, i) => double.TryParse(p.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out values[i])).All(ok => ok))
			{
				SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Warning,
					"The value '" + bounds + "' of attribute " + BoundsAttribute + " is not 'x, y, width, height'; it is ignored.", reader);
				return;
			}
			shape.AbsoluteBounds = new RectangleD(values[0], values[1], values[2], values[3]);
		}

		protected override void WritePropertiesAsAttributes(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			ShapeElement shape = element as ShapeElement;
			// Only node shapes other than the diagram get an attribute in this stub. A diagram
			// writes no absoluteBounds, and a connector writes no attributes at all, whereas the
			// SDK also stores a diagram's bounds and a connector's route (edgePoints, fixedFrom,
			// fixedTo).
			if (!(shape is NodeShape) || shape is Diagram) return;
			RectangleD bounds = shape.AbsoluteBounds;
			writer.WriteAttributeString(BoundsAttribute, string.Join(", ", new double[] { bounds.X, bounds.Y, bounds.Width, bounds.Height }
				.Select(v => v.ToString("R", CultureInfo.InvariantCulture)).ToArray()));
		}

		#endregion

		#region Child elements

		/// <summary>Reads the subject moniker, the connector ends and the nested shapes; stops at any other element.</summary>
		protected override void ReadElements(SerializationContext serializationContext, ModelElement element, XmlReader reader)
		{
			ShapeElement shape = element as ShapeElement;
			if (shape == null) return;
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				if (reader.LocalName == NestedChildShapesElement) ReadNestedChildShapes(serializationContext, shape, reader);
				else if (reader.LocalName == NodesElement && shape is BinaryLinkShape) ReadNodes(serializationContext, (BinaryLinkShape)shape, reader);
				else if (shape is Diagram || !ReadSubject(serializationContext, shape, reader)) return;
			}
		}

		protected override void WriteElements(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
		{
			ShapeElement shape = element as ShapeElement;
			if (shape == null) return;
			if (!(shape is Diagram)) WriteSubject(serializationContext, shape, writer);
			BinaryLinkShape connector = shape as BinaryLinkShape;
			if (connector != null && connector.FromShape != null && connector.ToShape != null)
			{
				writer.WriteStartElement(NodesElement);
				WriteShapeReference(serializationContext, connector.FromShape, writer);
				WriteShapeReference(serializationContext, connector.ToShape, writer);
				writer.WriteEndElement();
			}
			List<ShapeElement> children = shape.NestedChildShapes.ToList();
			if (children.Count == 0) return;
			writer.WriteStartElement(NestedChildShapesElement);
			foreach (ShapeElement child in children)
			{
				if (serializationContext.Result.Failed) break;
				DomainClassXmlSerializer childSerializer = serializationContext.Directory.GetSerializer(child.GetDomainClass().Id);
				if (childSerializer != null) childSerializer.Write(serializationContext, child, writer);
			}
			writer.WriteEndElement();
		}

		/// <summary>Writes the moniker of the shown element with the tag and attribute of its serializer; the value is its qualified name.</summary>
		private static void WriteSubject(SerializationContext serializationContext, ShapeElement shape, XmlWriter writer)
		{
			ModelElement subject = shape.ModelElement;
			if (subject == null) return;
			DomainClassXmlSerializer subjectSerializer = serializationContext.Directory.GetSerializer(subject.GetDomainClass().Id);
			if (subjectSerializer == null || string.IsNullOrEmpty(subjectSerializer.MonikerTagName)) return;
			writer.WriteStartElement(subjectSerializer.MonikerTagName);
			writer.WriteAttributeString(subjectSerializer.MonikerAttributeName, subjectSerializer.CalculateQualifiedName(serializationContext.Directory, subject));
			writer.WriteEndElement();
		}

		/// <summary>Reads a moniker of the shown element and binds the shape to the element of that qualified name; false when the tag is no moniker tag.</summary>
		private static bool ReadSubject(SerializationContext serializationContext, ShapeElement shape, XmlReader reader)
		{
			DomainXmlSerializerDirectory directory = serializationContext.Directory;
			List<DomainClassInfo> classes = shape.Store.DomainDataDirectory.DomainClasses
				.Where(c => { DomainClassXmlSerializer s = directory.GetSerializer(c.Id); return s != null && s.MonikerTagName == reader.LocalName; })
				.ToList();
			if (classes.Count == 0) return false;
			string name = reader.GetAttribute(directory.GetSerializer(classes[0].Id).MonikerAttributeName);
			ModelElement subject = null;
			foreach (DomainClassInfo domainClass in classes)
			{
				foreach (ModelElement candidate in shape.Store.ElementDirectory.FindElements(domainClass.Id, true))
				{
					DomainClassXmlSerializer serializer = directory.GetSerializer(candidate.GetDomainClass().Id);
					if (serializer != null && string.Equals(serializer.CalculateQualifiedName(directory, candidate), name, StringComparison.OrdinalIgnoreCase))
					{
						subject = candidate;
						break;
					}
				}
				if (subject != null) break;
			}
			if (subject != null) shape.ModelElement = subject;
			else SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Warning,
				"The shape's element " + reader.LocalName + " '" + name + "' is not in the model; the shape is dropped.", reader);
			SerializationUtilities.Skip(reader);
			return true;
		}

		private static void WriteShapeReference(SerializationContext serializationContext, NodeShape node, XmlWriter writer)
		{
			DomainClassXmlSerializer nodeSerializer = serializationContext.Directory.GetSerializer(node.GetDomainClass().Id);
			string tag = nodeSerializer == null || string.IsNullOrEmpty(nodeSerializer.MonikerTagName) ? "shapeMoniker" : nodeSerializer.MonikerTagName;
			string attribute = nodeSerializer == null || string.IsNullOrEmpty(nodeSerializer.MonikerAttributeName) ? "Id" : nodeSerializer.MonikerAttributeName;
			writer.WriteStartElement(tag);
			writer.WriteAttributeString(attribute, node.Id.ToString("D", CultureInfo.InvariantCulture));
			writer.WriteEndElement();
		}

		/// <summary>Reads the Ids of the two end shapes; Diagram.PostDeserialization connects them.</summary>
		private static void ReadNodes(SerializationContext serializationContext, BinaryLinkShape connector, XmlReader reader)
		{
			if (reader.IsEmptyElement)
			{
				SerializationUtilities.Skip(reader);
				return;
			}
			List<Guid> ids = new List<Guid>();
			SerializationUtilities.SkipToFirstChild(reader);
			while (!reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				DomainClassXmlSerializer nodeSerializer = ShapeSerializers(serializationContext, connector.Store).FirstOrDefault(s => s.MonikerTagName == reader.LocalName);
				string attribute = nodeSerializer == null || string.IsNullOrEmpty(nodeSerializer.MonikerAttributeName) ? "Id" : nodeSerializer.MonikerAttributeName;
				Guid id;
				if (Guid.TryParse(reader.GetAttribute(attribute), out id)) ids.Add(id);
				SerializationUtilities.Skip(reader);
			}
			SerializationUtilities.Skip(reader);
			if (ids.Count == 2)
			{
				connector.pendingFromShapeId = ids[0];
				connector.pendingToShapeId = ids[1];
			}
		}

		/// <summary>Creates and reads each nested shape with the serializer whose tag it has.</summary>
		private static void ReadNestedChildShapes(SerializationContext serializationContext, ShapeElement shape, XmlReader reader)
		{
			if (reader.IsEmptyElement)
			{
				SerializationUtilities.Skip(reader);
				return;
			}
			SerializationUtilities.SkipToFirstChild(reader);
			while (!serializationContext.Result.Failed && !reader.EOF && reader.NodeType == XmlNodeType.Element)
			{
				DomainClassXmlSerializer serializer = ShapeSerializers(serializationContext, shape.Store).FirstOrDefault(s => s.XmlTagName == reader.LocalName);
				ShapeElement child = serializer == null ? null : serializer.TryCreateInstance(serializationContext, reader, shape.Partition) as ShapeElement;
				if (child == null)
				{
					if (!serializationContext.Result.Failed)
					{
						SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Warning, "Unexpected element " + reader.LocalName + " among the nested shapes; it is skipped.", reader);
						SerializationUtilities.Skip(reader);
					}
					continue;
				}
				shape.NestedChildShapes.Add(child);
				DomainClassXmlSerializer childSerializer = serializationContext.Directory.GetSerializer(child.GetDomainClass().Id) ?? serializer;
				childSerializer.Read(serializationContext, child, reader);
			}
			SerializationUtilities.Skip(reader);
		}

		/// <summary>The serializers of the concrete shape classes loaded in the store.</summary>
		private static IEnumerable<DomainClassXmlSerializer> ShapeSerializers(SerializationContext serializationContext, Store store)
		{
			return store.DomainDataDirectory.DomainClasses
				.Where(c => c.IsDerivedFrom(ShapeElement.DomainClassId) && !c.ImplementationClass.IsAbstract)
				.Select(c => serializationContext.Directory.GetSerializer(c.Id))
				.Where(s => s != null)
				.ToList();
		}

		#endregion
	}

	public abstract class NodeShapeSerializer : ShapeElementSerializer
	{
		protected NodeShapeSerializer()
		{
		}
	}

	public abstract class ImageShapeSerializer : NodeShapeSerializer
	{
		protected ImageShapeSerializer()
		{
		}
	}

	public abstract class DiagramSerializer : NodeShapeSerializer
	{
		protected DiagramSerializer()
		{
		}
	}

	public abstract class BinaryLinkShapeSerializer : ShapeElementSerializer
	{
		protected BinaryLinkShapeSerializer()
		{
		}
	}
}
