using System;
using System.Globalization;
using System.Xml;
using Microsoft.VisualStudio.Modeling;

namespace JALMERA.ObnoRex.InputMappingDSL
{
	/// <summary>
	/// Utility class to provide serialization messages for the InputMappingDSL serialization behavior.
	/// Each message is added to the serialization result with the line and column of the reader;
	/// ignored property values are warnings, everything else is an error.
	/// </summary>
	public static class InputMappingDSLSerializationBehaviorSerializationMessages
	{
		/// <summary>
		/// Gets the ResourceManager holding the message texts.
		/// </summary>
		public static global::System.Resources.ResourceManager ResourceManager
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get
			{
				return InputMappingDSLDomainModel.SingletonResourceManager;
			}
		}

		private static void AddMessage(SerializationContext serializationContext, XmlReader reader, SerializationMessageKind kind, string key, params object[] args)
		{
			IXmlLineInfo lineInfo = reader as IXmlLineInfo;
			string message = string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString(key), args);
			SerializationUtilities.AddMessage(serializationContext, kind, message, lineInfo != null ? lineInfo.LineNumber : 0, lineInfo != null ? lineInfo.LinePosition : 0);
		}

		/// <summary>
		/// Reports an XML element that is not part of the format.
		/// </summary>
		public static void UnexpectedXmlElement(SerializationContext serializationContext, XmlReader reader)
		{
			AddMessage(serializationContext, reader, SerializationMessageKind.Error, "UnexpectedXmlElement", reader.Name);
		}

		/// <summary>
		/// Reports (as a warning) an attribute value that could not be read and was ignored.
		/// </summary>
		public static void IgnoredPropertyValue(SerializationContext serializationContext, XmlReader reader, string propertyName, Type propertyType, string value)
		{
			AddMessage(serializationContext, reader, SerializationMessageKind.Warning, "IgnoredPropertyValue", value, propertyName, propertyType.Name);
		}

		/// <summary>
		/// Reports an attribute value that is not valid.
		/// </summary>
		public static void InvalidPropertyValue(SerializationContext serializationContext, XmlReader reader, string propertyName, Type propertyType, string value)
		{
			AddMessage(serializationContext, reader, SerializationMessageKind.Error, "InvalidPropertyValue", value, propertyName, propertyType.Name);
		}

		/// <summary>
		/// Reports an attempt to write a moniker for an element that has none.
		/// </summary>
		public static void CannotMonikerizeElement(SerializationContext serializationContext, string elementType)
		{
			AddMessage(serializationContext, null, SerializationMessageKind.Error, "CannotMonikerizeElement", elementType);
		}

		/// <summary>
		/// Reports a relationship element whose role player could not be read.
		/// </summary>
		public static void DanglingRelationship(SerializationContext serializationContext, XmlReader reader, string relationshipName)
		{
			AddMessage(serializationContext, reader, SerializationMessageKind.Error, "DanglingRelationship", relationshipName);
		}

		/// <summary>
		/// Reports a relationship written in full form where the short form is expected.
		/// </summary>
		public static void ExpectingShortFormRelationship(SerializationContext serializationContext, XmlReader reader, Type relationshipType)
		{
			AddMessage(serializationContext, reader, SerializationMessageKind.Error, "ExpectingShortFormRelationship", relationshipType.Name);
		}

		/// <summary>
		/// Reports a moniker element without its moniker attribute.
		/// </summary>
		public static void MissingMoniker(SerializationContext serializationContext, XmlReader reader, string monikerAttributeName)
		{
			AddMessage(serializationContext, reader, SerializationMessageKind.Error, "MissingMoniker", monikerAttributeName);
		}

		/// <summary>
		/// Reports that several schemas were found for the namespace; the first one is used.
		/// </summary>
		public static void AmbiguousSchema(SerializationContext serializationContext, XmlReader reader, string targetNamespace, string schemaUsed)
		{
			AddMessage(serializationContext, reader, SerializationMessageKind.Error, "AmbiguousSchema", targetNamespace, schemaUsed);
		}

		/// <summary>
		/// Reports that no schema was found for the namespace.
		/// </summary>
		public static void NoSchema(SerializationContext serializationContext, XmlReader reader, string targetNamespace)
		{
			AddMessage(serializationContext, reader, SerializationMessageKind.Error, "NoSchema", targetNamespace);
		}

		/// <summary>
		/// Reports a file of another version of the format.
		/// </summary>
		public static void VersionMismatch(SerializationContext serializationContext, XmlReader reader, Version expectedVersion, Version actualVersion)
		{
			AddMessage(serializationContext, reader, SerializationMessageKind.Error, "VersionMismatch", expectedVersion, actualVersion);
		}

		/// <summary>
		/// Reports a schema validation error; the reader may be null.
		/// </summary>
		public static void SchemaValidationError(SerializationContext serializationContext, XmlReader reader, string message)
		{
			AddMessage(serializationContext, reader, SerializationMessageKind.Error, "SchemaValidationError", message);
		}

		/// <summary>
		/// Reports a moniker that could not be resolved.
		/// </summary>
		public static void UnresolvedMoniker(SerializationResult serializationResult, Moniker moniker)
		{
			string message = string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("UnresolvedMoniker"), moniker);
			SerializationUtilities.AddMessage(serializationResult, moniker.Location, SerializationMessageKind.Error, message, moniker.Line, moniker.Column);
		}

		/// <summary>
		/// Reports a moniker resolved to an element that already has a link in that role.
		/// </summary>
		public static void MonikerResolvedToDuplicateLink(SerializationResult serializationResult, Moniker moniker)
		{
			string message = string.Format(CultureInfo.CurrentCulture, ResourceManager.GetString("MonikerResolvedToDuplicateLink"), moniker);
			SerializationUtilities.AddMessage(serializationResult, moniker.Location, SerializationMessageKind.Error, message, moniker.Line, moniker.Column);
		}

		/// <summary>
		/// Reports a moniker shared by two elements.
		/// </summary>
		public static void AmbiguousMoniker(SerializationContext serializationContext, string moniker, ModelElement element1, ModelElement element2)
		{
			AddMessage(serializationContext, null, SerializationMessageKind.Error, "AmbiguousMoniker", moniker, SerializationUtilities.GetElementName(element1), SerializationUtilities.GetElementName(element2));
		}
	}
}
