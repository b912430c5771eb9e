/*
 * Turns each problem met while reading or writing a feature model file into a message on the
 * serialization result. Each public method fills a fixed English template and hands it to Add with
 * the reader, so the message can point into the file. The kind (Warning or Error) is fixed per
 * method, not chosen by the caller. UnresolvedMoniker is the exception: it writes straight into a
 * SerializationResult and takes file, line and column from the moniker itself.
 */
using System;
using System.Globalization;
using System.Xml;
using Microsoft.VisualStudio.Modeling;

namespace JALMERA.FeatureModelDSL
{
	/// <summary>
	/// The messages the feature model serializers report into the SerializationResult. Only the
	/// problems that leave the model wrong are errors (they make Result.Failed and stop the
	/// reading loops); the ones that are skipped or repaired are warnings.
	/// </summary>
	public static class FeatureModelDSLSerializationBehaviorSerializationMessages
	{
		public static void UnexpectedXmlElement(SerializationContext serializationContext, XmlReader reader)
		{
			// reader.Name is read when the call is made, so the reader must still be on the
			// skipped element; an element <foo> gives "Unexpected XML element 'foo' was skipped."
			Add(serializationContext, SerializationMessageKind.Warning, reader, "Unexpected XML element '{0}' was skipped.", reader.Name);
		}

		public static void IgnoredPropertyValue(SerializationContext serializationContext, XmlReader reader, string propertyName, Type propertyType, string value)
		{
			// propertyType.Name is the short type name, so a bad "abc" for an Int32 property X
			// reads "The value 'abc' of 'X' is not a valid Int32; it was ignored."
			Add(serializationContext, SerializationMessageKind.Warning, reader, "The value '{0}' of '{1}' is not a valid {2}; it was ignored.", value, propertyName, propertyType.Name);
		}

		public static void InvalidPropertyValue(SerializationContext serializationContext, XmlReader reader, string propertyName, Type propertyType, string value)
		{
			// Same placeholders as IgnoredPropertyValue, but reported as an Error because the
			// value was not dropped quietly.
			Add(serializationContext, SerializationMessageKind.Error, reader, "The value '{0}' of '{1}' is not a valid {2}.", value, propertyName, propertyType.Name);
		}

		public static void MissingMoniker(SerializationContext serializationContext, XmlReader reader, string monikerAttributeName)
		{
			// reader.Name is the tag of the reference element, and monikerAttributeName is the
			// attribute it lacked.
			Add(serializationContext, SerializationMessageKind.Warning, reader, "The reference '{0}' has no '{1}' attribute; it was skipped.", reader.Name, monikerAttributeName);
		}

		public static void DanglingRelationship(SerializationContext serializationContext, XmlReader reader, string relationshipName)
		{
			// relationshipName is printed as given; the subfeature link serializer passes its
			// class name as a literal.
			Add(serializationContext, SerializationMessageKind.Error, reader, "The {0} relationship has no target.", relationshipName);
		}

		public static void ExpectingShortFormRelationship(SerializationContext serializationContext, XmlReader reader, Type relationshipType)
		{
			Add(serializationContext, SerializationMessageKind.Warning, reader, "The {0} relationship was found in full form where its short (moniker) form was expected.", relationshipType.Name);
		}

		public static void ExpectingFullFormRelationship(SerializationContext serializationContext, XmlReader reader, Type relationshipType)
		{
			Add(serializationContext, SerializationMessageKind.Warning, reader, "The {0} relationship was found in short (moniker) form where its full form was expected.", relationshipType.Name);
		}

		public static void CannotMonikerizeElement(SerializationContext serializationContext, string className)
		{
			// Takes no reader, so Add gets null for it and only the class name tells where the
			// problem lies.
			Add(serializationContext, SerializationMessageKind.Error, null, "An element of class {0} cannot be written as a reference.", className);
		}

		public static void MissingId(SerializationContext serializationContext, XmlReader reader, Guid newId)
		{
			// newId is the Guid the caller has already given the element; here it is only printed.
			Add(serializationContext, SerializationMessageKind.Warning, reader, "The element '{0}' has no Id; it was given the new Id {1}.", reader.Name, newId);
		}

		public static void VersionMismatch(SerializationContext serializationContext, XmlReader reader, Version expectedVersion, Version foundVersion)
		{
			// The text puts the found version first and the expected one second, the reverse of
			// the parameter order.
			Add(serializationContext, SerializationMessageKind.Error, reader, "The file has version {0}; this designer reads version {1}.", foundVersion, expectedVersion);
		}

		public static void SchemaValidationError(SerializationContext serializationContext, XmlReader reader, string message)
		{
			Add(serializationContext, SerializationMessageKind.Error, reader, "Schema validation: {0}", message);
		}

		public static void AmbiguousSchema(SerializationContext serializationContext, XmlReader reader, string targetNamespace, string file)
		{
			Add(serializationContext, SerializationMessageKind.Warning, reader, "Several schemas were found for namespace '{0}'; '{1}' is used.", targetNamespace, file);
		}

		public static void NoSchema(SerializationContext serializationContext, XmlReader reader, string targetNamespace)
		{
			Add(serializationContext, SerializationMessageKind.Warning, reader, "No schema was found for namespace '{0}'; the file is not validated.", targetNamespace);
		}

		/// <summary>
		/// A reference that names no element of the store (reported by the moniker resolver).
		/// </summary>
		public static void UnresolvedMoniker(SerializationResult serializationResult, Moniker moniker)
		{
			// MonikerName is the reference as the relationship serializer built it, already
			// prefixed with the parent's qualifier when it was not fully qualified.
			serializationResult.AddMessage(new SerializationMessage(SerializationMessageKind.Error,
				string.Format(CultureInfo.CurrentCulture, "The reference '{0}' names no element.", moniker.MonikerKey.MonikerName), moniker.Location, moniker.Line, moniker.Column, null));
		}

		private static void Add(SerializationContext serializationContext, SerializationMessageKind kind, XmlReader reader, string format, params object[] args)
		{
			// string.Format throws FormatException when a template uses an index beyond args; each
			// template above uses only the indices its caller supplies.
			SerializationUtilities.AddMessage(serializationContext, kind, string.Format(CultureInfo.CurrentCulture, format, args), reader);
		}
	}
}
