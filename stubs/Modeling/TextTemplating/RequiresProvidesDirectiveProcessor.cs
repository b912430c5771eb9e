// Stand-in for the Visual Studio text templating SDK's RequiresProvidesDirectiveProcessor and EncodingHelper
// (Microsoft.VisualStudio.TextTemplating), over Mono.TextTemplating's DirectiveProcessor: the designers'
// directive processors derive from it. It runs in Visual Studio's order: the processor's defaults first,
// then the directive's requires="a='x';b='y'" and provides values, matched case-insensitively.
extern alias mono;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Text;
using DirectiveProcessor = mono::Microsoft.VisualStudio.TextTemplating.DirectiveProcessor;
using DirectiveProcessorException = mono::Microsoft.VisualStudio.TextTemplating.DirectiveProcessorException;
using ITextTemplatingEngineHost = mono::Microsoft.VisualStudio.TextTemplating.ITextTemplatingEngineHost;

namespace Microsoft.VisualStudio.TextTemplating
{
	public abstract class RequiresProvidesDirectiveProcessor : DirectiveProcessor
	{
		private CodeDomProvider languageProvider;
		private StringBuilder classCode;
		private StringBuilder preInitializationCode;
		private StringBuilder postInitializationCode;

		protected RequiresProvidesDirectiveProcessor() { }

		protected ITextTemplatingEngineHost Host { get; private set; }

		protected abstract string FriendlyName { get; }

		public override void Initialize(ITextTemplatingEngineHost host)
		{
			base.Initialize(host);
			Host = host;
		}

		public override void StartProcessingRun(CodeDomProvider languageProvider, string templateContents, CompilerErrorCollection errors)
		{
			base.StartProcessingRun(languageProvider, templateContents, errors);
			this.languageProvider = languageProvider;
			classCode = new StringBuilder();
			preInitializationCode = new StringBuilder();
			postInitializationCode = new StringBuilder();
		}

		public override void FinishProcessingRun() { }

		protected abstract void InitializeRequiresDictionary(string directiveName, IDictionary<string, string> requiresDictionary);
		protected abstract void InitializeProvidesDictionary(string directiveName, IDictionary<string, string> providesDictionary);
		protected abstract void GenerateTransformCode(string directiveName, StringBuilder codeBuffer, CodeDomProvider languageProvider, IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments);
		protected abstract void GeneratePreInitializationCode(string directiveName, StringBuilder codeBuffer, CodeDomProvider languageProvider, IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments);
		protected abstract void GeneratePostInitializationCode(string directiveName, StringBuilder codeBuffer, CodeDomProvider languageProvider, IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments);
		protected virtual void PostProcessArguments(string directiveName, IDictionary<string, string> requiresArguments, IDictionary<string, string> providesArguments) { }

		/// <summary>The processor's defaults, then the directive's values; a required value still missing is asked of the host.</summary>
		public override void ProcessDirective(string directiveName, IDictionary<string, string> arguments)
		{
			if (directiveName == null) throw new ArgumentNullException("directiveName");
			if (arguments == null) throw new ArgumentNullException("arguments");
			if (!IsDirectiveSupported(directiveName)) throw new DirectiveProcessorException("The directive '" + directiveName + "' is not supported by " + FriendlyName + ".");
			Dictionary<string, string> requires = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			Dictionary<string, string> provides = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			InitializeRequiresDictionary(directiveName, requires);
			InitializeProvidesDictionary(directiveName, provides);
			Fill(requires, Argument(arguments, "requires"));
			Fill(provides, Argument(arguments, "provides"));
			foreach (string key in requires.Keys.ToList())
			{
				if (requires[key] != null) continue;
				string value = Host.ResolveParameterValue(directiveName, FriendlyName, key);
				if (value == null) throw new DirectiveProcessorException("The directive '" + directiveName + "' requires a value for '" + key + "'.");
				requires[key] = value;
			}
			PostProcessArguments(directiveName, requires, provides);
			GenerateTransformCode(directiveName, classCode, languageProvider, requires, provides);
			GeneratePreInitializationCode(directiveName, preInitializationCode, languageProvider, requires, provides);
			GeneratePostInitializationCode(directiveName, postInitializationCode, languageProvider, requires, provides);
		}

		private static string Argument(IDictionary<string, string> arguments, string name)
		{
			return arguments.Where(a => string.Equals(a.Key, name, StringComparison.OrdinalIgnoreCase)).Select(a => a.Value).FirstOrDefault();
		}

		/// <summary>Sets the values of "name='value';name2='value2'" on the names the dictionary knows.</summary>
		private void Fill(Dictionary<string, string> dictionary, string text)
		{
			if (string.IsNullOrEmpty(text)) return;
			foreach (string part in text.Split(';'))
			{
				int equals = part.IndexOf('=');
				if (equals < 0) continue;
				string name = part.Substring(0, equals).Trim();
				string value = part.Substring(equals + 1).Trim();
				if (value.Length >= 2 && (value[0] == '\'' || value[0] == '"') && value[value.Length - 1] == value[0]) value = value.Substring(1, value.Length - 2);
				if (!dictionary.ContainsKey(name)) throw new DirectiveProcessorException("'" + name + "' is not a parameter of " + FriendlyName + ".");
				dictionary[name] = value;
			}
		}

		public override string GetClassCodeForProcessingRun() { return classCode.ToString(); }
		public override string GetPreInitializationCodeForProcessingRun() { return preInitializationCode.ToString(); }
		public override string GetPostInitializationCodeForProcessingRun() { return postInitializationCode.ToString(); }
		public override string[] GetImportsForProcessingRun() { return new string[0]; }
		public override string[] GetReferencesForProcessingRun() { return new string[0]; }
	}

	public static class EncodingHelper
	{
		/// <summary>The encoding a file's byte order mark gives; UTF-8 when it has none.</summary>
		public static Encoding GetEncoding(string filePath)
		{
			using (StreamReader reader = new StreamReader(filePath, new UTF8Encoding(false), true))
			{
				reader.Peek();
				return reader.CurrentEncoding;
			}
		}
	}
}
