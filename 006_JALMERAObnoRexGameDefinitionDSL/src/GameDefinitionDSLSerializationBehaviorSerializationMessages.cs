#pragma warning disable 1591

namespace JALMERA.ObnoRex.GameDefinitionDSL
{
	/// <summary>
	/// Utility class to provide serialization messages for GameDefinitionDSLSerializationBehavior.
	/// Every message is added to the result of the serialization context, at the line and column
	/// of the reader when it has them.
	/// </summary>
	public static class GameDefinitionDSLSerializationBehaviorSerializationMessages
	{
		/// <summary>
		/// The format strings of the messages come from the domain model's resources.
		/// </summary>
		public static global::System.Resources.ResourceManager ResourceManager
		{
			[global::System.Diagnostics.DebuggerStepThrough]
			get { return global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel.SingletonResourceManager; }
		}

		/// <summary>
		/// Adds a message formatted from the resource named resourceName, located at the reader.
		/// </summary>
		private static void AddMessage(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::Microsoft.VisualStudio.Modeling.SerializationMessageKind kind, string resourceName, params object[] args)
		{
			global::System.Diagnostics.Debug.Assert(serializationContext != null);
			if (serializationContext == null) throw new global::System.ArgumentNullException("serializationContext");

			string message = string.Format(global::System.Globalization.CultureInfo.CurrentCulture, ResourceManager.GetString(resourceName), args);
			global::System.Xml.IXmlLineInfo lineInfo = reader as global::System.Xml.IXmlLineInfo;
			global::Microsoft.VisualStudio.Modeling.SerializationUtilities.AddMessage(serializationContext, kind, message, lineInfo != null ? lineInfo.LineNumber : 0, lineInfo != null ? lineInfo.LinePosition : 0);
		}

		/// <summary>
		/// A property value could not be read and the default is kept (warning).
		/// </summary>
		public static void IgnoredPropertyValue(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, string propertyName, global::System.Type propertyType, string value)
		{
			AddMessage(serializationContext, reader, global::Microsoft.VisualStudio.Modeling.SerializationMessageKind.Warning, "IgnoredPropertyValue", propertyName, propertyType.Name, value);
		}

		/// <summary>
		/// A property value could not be read (error).
		/// </summary>
		public static void InvalidPropertyValue(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, string propertyName, global::System.Type propertyType, string value)
		{
			AddMessage(serializationContext, reader, global::Microsoft.VisualStudio.Modeling.SerializationMessageKind.Error, "InvalidPropertyValue", propertyName, propertyType.Name, value);
		}

		/// <summary>
		/// An element the serializer does not know is skipped (warning).
		/// </summary>
		public static void UnexpectedXmlElement(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader)
		{
			AddMessage(serializationContext, reader, global::Microsoft.VisualStudio.Modeling.SerializationMessageKind.Warning, "UnexpectedXmlElement", reader.LocalName);
		}

		/// <summary>
		/// A moniker element lacks its name attribute (error).
		/// </summary>
		public static void MissingMoniker(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, string monikerAttributeName)
		{
			AddMessage(serializationContext, reader, global::Microsoft.VisualStudio.Modeling.SerializationMessageKind.Error, "MissingMoniker", reader.LocalName, monikerAttributeName);
		}

		/// <summary>
		/// A relationship element names no target (error).
		/// </summary>
		public static void DanglingRelationship(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, string relationshipName)
		{
			AddMessage(serializationContext, reader, global::Microsoft.VisualStudio.Modeling.SerializationMessageKind.Error, "DanglingRelationship", relationshipName);
		}

		/// <summary>
		/// The file was written by another version of the language (warning).
		/// </summary>
		public static void VersionMismatch(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::System.Version expectedVersion, global::System.Version actualVersion)
		{
			AddMessage(serializationContext, reader, global::Microsoft.VisualStudio.Modeling.SerializationMessageKind.Warning, "VersionMismatch", expectedVersion, actualVersion);
		}

		/// <summary>
		/// The file does not follow its schema (warning).
		/// </summary>
		public static void SchemaValidationError(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, string message)
		{
			AddMessage(serializationContext, reader, global::Microsoft.VisualStudio.Modeling.SerializationMessageKind.Warning, "SchemaValidationError", message);
		}

		/// <summary>
		/// No schema is known for the file's namespace (warning).
		/// </summary>
		public static void NoSchema(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, string namespaceName)
		{
			AddMessage(serializationContext, reader, global::Microsoft.VisualStudio.Modeling.SerializationMessageKind.Warning, "NoSchema", namespaceName);
		}

		/// <summary>
		/// Several schemas are known for the file's namespace; the first is used (warning).
		/// </summary>
		public static void AmbiguousSchema(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, string namespaceName, string schemaName)
		{
			AddMessage(serializationContext, reader, global::Microsoft.VisualStudio.Modeling.SerializationMessageKind.Warning, "AmbiguousSchema", namespaceName, schemaName);
		}

		/// <summary>
		/// An element has no Id and gets a new one (warning).
		/// </summary>
		public static void MissingId(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::System.Guid newId)
		{
			AddMessage(serializationContext, reader, global::Microsoft.VisualStudio.Modeling.SerializationMessageKind.Warning, "MissingId", reader.LocalName, newId);
		}

		/// <summary>
		/// A relationship written in full form is expected as a moniker (warning).
		/// </summary>
		public static void ExpectingShortFormRelationship(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::System.Type relationshipType)
		{
			AddMessage(serializationContext, reader, global::Microsoft.VisualStudio.Modeling.SerializationMessageKind.Warning, "ExpectingShortFormRelationship", relationshipType.Name);
		}

		/// <summary>
		/// A relationship written as a moniker is expected in full form (warning).
		/// </summary>
		public static void ExpectingFullFormRelationship(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, global::System.Xml.XmlReader reader, global::System.Type relationshipType)
		{
			AddMessage(serializationContext, reader, global::Microsoft.VisualStudio.Modeling.SerializationMessageKind.Warning, "ExpectingFullFormRelationship", relationshipType.Name);
		}

		/// <summary>
		/// An element of a class that has no moniker was referenced (error).
		/// </summary>
		public static void CannotMonikerizeElement(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, string className)
		{
			AddMessage(serializationContext, null, global::Microsoft.VisualStudio.Modeling.SerializationMessageKind.Error, "CannotMonikerizeElement", className);
		}

		/// <summary>
		/// A moniker names no element of the model (error).
		/// </summary>
		public static void UnresolvedMoniker(global::Microsoft.VisualStudio.Modeling.SerializationResult serializationResult, global::Microsoft.VisualStudio.Modeling.Moniker moniker)
		{
			string message = string.Format(global::System.Globalization.CultureInfo.CurrentCulture, ResourceManager.GetString("UnresolvedMoniker"), moniker.MonikerKey.MonikerName);
			global::Microsoft.VisualStudio.Modeling.SerializationUtilities.AddMessage(serializationResult, moniker.Location, global::Microsoft.VisualStudio.Modeling.SerializationMessageKind.Error, message, moniker.Line, moniker.Column);
		}

		/// <summary>
		/// A moniker resolved to an element that already has the link (warning).
		/// </summary>
		public static void MonikerResolvedToDuplicateLink(global::Microsoft.VisualStudio.Modeling.SerializationResult serializationResult, global::Microsoft.VisualStudio.Modeling.Moniker moniker)
		{
			string message = string.Format(global::System.Globalization.CultureInfo.CurrentCulture, ResourceManager.GetString("MonikerResolvedToDuplicateLink"), moniker.MonikerKey.MonikerName);
			global::Microsoft.VisualStudio.Modeling.SerializationUtilities.AddMessage(serializationResult, moniker.Location, global::Microsoft.VisualStudio.Modeling.SerializationMessageKind.Warning, message, moniker.Line, moniker.Column);
		}

		/// <summary>
		/// Two elements have the same moniker (error).
		/// </summary>
		public static void AmbiguousMoniker(global::Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, string moniker, global::Microsoft.VisualStudio.Modeling.ModelElement element1, global::Microsoft.VisualStudio.Modeling.ModelElement element2)
		{
			AddMessage(serializationContext, null, global::Microsoft.VisualStudio.Modeling.SerializationMessageKind.Error, "AmbiguousMoniker", moniker, global::Microsoft.VisualStudio.Modeling.SerializationUtilities.GetElementName(element1), global::Microsoft.VisualStudio.Modeling.SerializationUtilities.GetElementName(element2));
		}
	}
}
