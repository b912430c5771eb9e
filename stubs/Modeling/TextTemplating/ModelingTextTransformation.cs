// Stand-in for the Visual Studio DSL SDK's text templating host part
// (Microsoft.VisualStudio.TextTemplating.VSHost.ModelingTextTransformation): the base class of templates that
// read models through a directive processor, over Mono.TextTemplating's TextTransformation. It creates the
// Store from the domain models the processor's code adds and validates it into the template's errors.
extern alias mono;
using System;
using System.CodeDom.Compiler;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Validation;

namespace Microsoft.VisualStudio.TextTemplating.VSHost
{
	public abstract class ModelingTextTransformation : mono::Microsoft.VisualStudio.TextTemplating.TextTransformation
	{
		private readonly List<Type> domainModels = new List<Type>();
		private Store store;

		protected ModelingTextTransformation() { }

		/// <summary>The store, created on first use with the domain models added so far (and the host as its service provider when it is one).</summary>
		public Store Store
		{
			get
			{
				if (store == null)
				{
					IServiceProvider services = this as IServiceProvider;
					if (services == null)
					{
						System.Reflection.PropertyInfo hostProperty = GetType().GetProperty("Host");
						services = hostProperty == null ? null : hostProperty.GetValue(this, null) as IServiceProvider;
					}
					store = new Store(services, domainModels.ToArray());
				}
				return store;
			}
		}

		/// <summary>Adds a domain model for the store; a model added after the store exists is loaded into it.</summary>
		public void AddDomainModel(Type domainModelType)
		{
			if (domainModelType == null) throw new ArgumentNullException("domainModelType");
			if (domainModels.Contains(domainModelType)) return;
			domainModels.Add(domainModelType);
			if (store != null) store.LoadDomainModels(domainModelType);
		}

		/// <summary>Runs the validation methods of the given categories ("Open|Load", names separated by '|' or ',') and adds their messages to the errors.</summary>
		public void ValidateStore(string validationCategories, CompilerErrorCollection errors)
		{
			if (errors == null) throw new ArgumentNullException("errors");
			ValidationCategories categories = 0;
			foreach (string name in (validationCategories ?? string.Empty).Split(new[] { '|', ',', ';', ' ' }, StringSplitOptions.RemoveEmptyEntries))
			{
				categories |= (ValidationCategories)Enum.Parse(typeof(ValidationCategories), name.Trim(), true);
			}
			if (categories == 0) return;
			ValidationController controller = new ValidationController();
			controller.Validate(Store, categories);
			foreach (ValidationMessage message in controller.ValidationMessages)
			{
				if (message.Type == ViolationType.Message) continue;
				CompilerError error = new CompilerError(message.File ?? string.Empty, message.Line, message.Column, message.Code, message.Description);
				error.IsWarning = message.Type == ViolationType.Warning;
				errors.Add(error);
			}
		}

		/// <summary>Turns a path relative to the model file into one relative to the template file.</summary>
		public static string ConvertModelRelativePathToTemplateRelativePath(string modelPath, string templatePath, string path)
		{
			if (string.IsNullOrEmpty(path) || Path.IsPathRooted(path)) return path;
			string modelFolder = Path.GetDirectoryName(Path.GetFullPath(modelPath));
			string templateFolder = Path.GetDirectoryName(Path.GetFullPath(templatePath));
			string full = Path.GetFullPath(Path.Combine(modelFolder, path));
			Uri from = new Uri(templateFolder.TrimEnd(Path.DirectorySeparatorChar) + Path.DirectorySeparatorChar);
			string relative = Uri.UnescapeDataString(from.MakeRelativeUri(new Uri(full)).ToString());
			return relative.Replace('/', Path.DirectorySeparatorChar);
		}

		private readonly ToStringInstanceHelper toStringHelper = new ToStringInstanceHelper();

		/// <summary>Turns expression values into text; a template preprocessed to code (the way to run one under Mono, which has no csc) writes its expressions through it.</summary>
		public ToStringInstanceHelper ToStringHelper { get { return toStringHelper; } }

		public class ToStringInstanceHelper
		{
			public IFormatProvider FormatProvider
			{
				get { return mono::Microsoft.VisualStudio.TextTemplating.ToStringHelper.FormatProvider; }
				set { mono::Microsoft.VisualStudio.TextTemplating.ToStringHelper.FormatProvider = value; }
			}

			public string ToStringWithCulture(object objectToConvert)
			{
				return mono::Microsoft.VisualStudio.TextTemplating.ToStringHelper.ToStringWithCulture(objectToConvert);
			}
		}

		protected override void Dispose(bool disposing)
		{
			if (disposing && store != null)
			{
				store.Dispose();
				store = null;
			}
			base.Dispose(disposing);
		}
	}
}
