// Stand-in for the Visual Studio DSL SDK (Microsoft.VisualStudio.Modeling): the serialization context,
// result and messages, and SerializationUtilities (reader moves, value conversion through TypeConverters).
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Text;
using System.Xml;
using Microsoft.VisualStudio.Modeling.Validation;

namespace Microsoft.VisualStudio.Modeling
{
	public enum SerializationMessageKind { Info, Warning, Error }

	public class SerializationMessage
	{
		public SerializationMessage(SerializationMessageKind kind, string message, string location, int line, int column, Exception exception)
		{
			Kind = kind;
			Message = message;
			Location = location;
			Line = line;
			Column = column;
			Exception = exception;
		}

		public SerializationMessageKind Kind { get; private set; }
		public string Message { get; private set; }
		public string Location { get; private set; }
		public int Line { get; private set; }
		public int Column { get; private set; }
		public Exception Exception { get; private set; }

		public override string ToString()
		{
			return string.Format(CultureInfo.CurrentCulture, "{0}({1},{2}): {3}: {4}", Location, Line, Column, Kind, Message);
		}
	}

	/// <summary>The messages of a load or save; it has failed once an error is among them.</summary>
	public class SerializationResult : IEnumerable<SerializationMessage>
	{
		private readonly List<SerializationMessage> messages = new List<SerializationMessage>();

		public SerializationResult() { }

		public bool Failed { get; set; }
		public Encoding Encoding { get; set; }

		public void AddMessage(SerializationMessage message)
		{
			if (message == null) throw new ArgumentNullException("message");
			messages.Add(message);
			if (message.Kind == SerializationMessageKind.Error) Failed = true;
		}

		public IEnumerator<SerializationMessage> GetEnumerator() { return messages.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }
	}

	public class SerializationException : Exception
	{
		public SerializationException(SerializationResult serializationResult)
			: base(string.Join(Environment.NewLine, serializationResult.Select(m => m.ToString()).ToArray()))
		{
			SerializationResult = serializationResult;
		}
		public SerializationResult SerializationResult { get; private set; }
	}

	public class SerializationContext
	{
		/// <summary>The key under which the serialization context goes into a transaction's context.</summary>
		public static readonly object TransactionContextKey = typeof(SerializationContext).FullName;

		public SerializationContext(DomainXmlSerializerDirectory directory) : this(directory, string.Empty, new SerializationResult()) { }

		public SerializationContext(DomainXmlSerializerDirectory directory, string location, SerializationResult serializationResult)
		{
			Directory = directory;
			Location = location;
			Result = serializationResult ?? new SerializationResult();
			Attributes = new Dictionary<string, object>();
		}

		public DomainXmlSerializerDirectory Directory { get; private set; }
		public string Location { get; set; }
		public SerializationResult Result { get; private set; }
		public bool WriteOptionalPropertiesWithDefaultValue { get; set; }
		public IDictionary<string, object> Attributes { get; private set; }
	}

	public static class SerializationUtilities
	{
		/// <summary>Moves from a start element to its first child element, or to its end element when it has none.</summary>
		public static void SkipToFirstChild(XmlReader reader)
		{
			if (reader.IsEmptyElement) { reader.Read(); return; }
			reader.Read();
			while (!reader.EOF && reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement) reader.Read();
		}

		/// <summary>Moves past the current element (or end element) to the next element or end element.</summary>
		public static void Skip(XmlReader reader)
		{
			if (reader.EOF) return;
			if (reader.NodeType == XmlNodeType.Element) reader.Skip();
			else reader.Read();
			while (!reader.EOF && reader.NodeType != XmlNodeType.Element && reader.NodeType != XmlNodeType.EndElement) reader.Read();
		}

		/// <summary>Converts text to a value with the type's TypeConverter (enums by their names); false when it does not convert.</summary>
		public static bool TryGetValue<T>(string value, out T result)
		{
			result = default(T);
			if (value == null) return false;
			if (typeof(T) == typeof(string)) { result = (T)(object)value; return true; }
			try
			{
				object converted;
				if (typeof(T).IsEnum)
				{
					string[] names = value.Split(',').Select(s => s.Trim()).ToArray();
					long number;
					if (names.Any(n => n.Length == 0 || (!Enum.IsDefined(typeof(T), n) && !long.TryParse(n, NumberStyles.Integer, CultureInfo.InvariantCulture, out number)))) return false;
					converted = Enum.Parse(typeof(T), value);
				}
				else
				{
					converted = TypeDescriptor.GetConverter(typeof(T)).ConvertFromInvariantString(value);
				}
				if (converted == null && typeof(T).IsValueType) return false;
				result = (T)converted;
				return true;
			}
			catch (Exception e)
			{
				if (e is NotSupportedException || e is FormatException || e is ArgumentException || e is OverflowException || e.InnerException is FormatException || e.InnerException is OverflowException)
					return false;
				throw;
			}
		}

		public static bool TryGetValue<T>(SerializationContext serializationContext, string value, out T result)
		{
			return TryGetValue<T>(value, out result);
		}

		public static T GetValue<T>(string value)
		{
			T result;
			if (!TryGetValue<T>(value, out result)) throw new FormatException("'" + value + "' is not a valid " + typeof(T).Name);
			return result;
		}

		/// <summary>The text of a value: enums by their names, booleans as XML writes them ("true"), the rest through the type's TypeConverter.</summary>
		public static string GetString<T>(SerializationContext serializationContext, T value)
		{
			if (value == null) return string.Empty;
			if (typeof(T) == typeof(string)) return (string)(object)value;
			if (typeof(T).IsEnum) return value.ToString();
			if (typeof(T) == typeof(bool)) return XmlConvert.ToString((bool)(object)value);
			return TypeDescriptor.GetConverter(typeof(T)).ConvertToInvariantString(value);
		}

		public static string GetString<T>(T value) { return GetString<T>(null, value); }

		/// <summary>The reader already gives attribute text unescaped.</summary>
		public static string UnescapeXmlString(string value) { return value; }

		/// <summary>The element's name property when it has one, else its class name.</summary>
		public static string GetElementName(ModelElement element)
		{
			if (element == null) return string.Empty;
			DomainPropertyInfo name = element.GetDomainClass().NameDomainProperty;
			object value = name == null ? null : name.GetValue(element);
			return value != null ? value.ToString() : element.GetDomainClass().Name;
		}

		public static void AddMessage(SerializationContext serializationContext, SerializationMessageKind kind, Exception exception, params KeyValuePair<string, object>[] data)
		{
			XmlException xml = exception as XmlException;
			serializationContext.Result.AddMessage(new SerializationMessage(kind, exception.Message, serializationContext.Location,
				xml != null ? xml.LineNumber : 0, xml != null ? xml.LinePosition : 0, exception));
		}

		public static void AddMessage(SerializationContext serializationContext, SerializationMessageKind kind, string message, int line, int column)
		{
			AddMessage(serializationContext.Result, serializationContext.Location, kind, message, line, column);
		}

		public static void AddMessage(SerializationResult serializationResult, string location, SerializationMessageKind kind, string message, int line, int column)
		{
			serializationResult.AddMessage(new SerializationMessage(kind, message, location, line, column, null));
		}

		public static void AddMessage(SerializationContext serializationContext, SerializationMessageKind kind, string message, XmlReader reader)
		{
			IXmlLineInfo info = reader as IXmlLineInfo;
			serializationContext.Result.AddMessage(new SerializationMessage(kind, message, serializationContext.Location,
				info != null ? info.LineNumber : 0, info != null ? info.LinePosition : 0, null));
		}

		/// <summary>Adds a validation message to the result: errors as errors, warnings as warnings, the rest as information.</summary>
		public static void AddValidationMessage(SerializationResult serializationResult, ValidationMessage message)
		{
			SerializationMessageKind kind = message.Type == ViolationType.Error ? SerializationMessageKind.Error
				: message.Type == ViolationType.Warning ? SerializationMessageKind.Warning : SerializationMessageKind.Info;
			serializationResult.AddMessage(new SerializationMessage(kind, message.Description, message.File, message.Line, message.Column, null));
		}

		/// <summary>Declares the namespaces of the directory's other domain models on the root element.</summary>
		public static void WriteDomainModelNamespaces(DomainXmlSerializerDirectory directory, XmlWriter writer, string rootNamespace)
		{
			int i = 0;
			foreach (DomainXmlSerializerNamespaceEntry entry in directory.Namespaces)
			{
				if (entry.TargetNamespace == rootNamespace) continue;
				writer.WriteAttributeString("xmlns", "dm" + i++, null, entry.TargetNamespace);
			}
		}

		public static IEnumerable<string> GetNamespacesFromCurrentNode(XmlReader reader)
		{
			List<string> found = new List<string>();
			if (!string.IsNullOrEmpty(reader.NamespaceURI)) found.Add(reader.NamespaceURI);
			if (reader.MoveToFirstAttribute())
			{
				do
				{
					if (reader.Prefix == "xmlns" || reader.LocalName == "xmlns") found.Add(reader.Value);
				}
				while (reader.MoveToNextAttribute());
				reader.MoveToElement();
			}
			return found.Distinct().ToList();
		}

		/// <summary>Loads into the store the domain models the locator finds for the file's namespaces.</summary>
		public static void ResolveDomainModels(XmlReader reader, ISerializerLocator serializerLocator, Store store)
		{
			if (serializerLocator == null) return;
			if (reader.NodeType != XmlNodeType.Element) reader.MoveToContent();
			foreach (string ns in GetNamespacesFromCurrentNode(reader))
			{
				Type model = serializerLocator.LocateDomainModel(ns);
				if (model != null) store.LoadDomainModels(model);
			}
		}

		/// <summary>Extensions of domain models not loaded here are skipped.</summary>
		public static void ReadExtensions(SerializationContext serializationContext, XmlReader reader, Partition partition)
		{
			Skip(reader);
		}

		/// <summary>
		/// In this stub the method writes nothing and ignores its extensions argument, so no
		/// extension element reaches the file; the SDK writes the given extension elements.
		/// </summary>
		public static void WriteExtensions(SerializationContext serializationContext, XmlWriter writer, IEnumerable<ExtensionElement> extensions)
		{
		}
	}
}
