// Stand-in for the Visual Studio DSL SDK (Microsoft.VisualStudio.Modeling.Design): display name, description
// and category attributes whose text is read from the named ResourceManager, and the modeling toolbox item.
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Drawing;
using System.Drawing.Design;
using System.Resources;

namespace Microsoft.VisualStudio.Modeling.Design
{
	internal static class ResourceText
	{
		private static readonly Dictionary<string, ResourceManager> managers = new Dictionary<string, ResourceManager>();

		/// <summary>The string the key names in the resources baseName of the type's assembly; the key itself when it is missing.</summary>
		internal static string Get(string key, Type resourceAssemblyType, string baseName)
		{
			if (resourceAssemblyType == null || string.IsNullOrEmpty(baseName)) return key;
			ResourceManager manager;
			lock (managers)
			{
				string id = resourceAssemblyType.Assembly.FullName + "|" + baseName;
				if (!managers.TryGetValue(id, out manager)) managers[id] = manager = new ResourceManager(baseName, resourceAssemblyType.Assembly);
			}
			try
			{
				return manager.GetString(key) ?? key;
			}
			catch (MissingManifestResourceException)
			{
				return key;
			}
		}
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
	public sealed class DisplayNameResourceAttribute : DisplayNameAttribute
	{
		private readonly Type resourceType;
		private readonly string baseName;
		private string text;

		public DisplayNameResourceAttribute(string displayNameKey, Type resourceType, string resourceManagerBaseName)
			: base(displayNameKey)
		{
			DisplayNameKey = displayNameKey;
			this.resourceType = resourceType;
			this.baseName = resourceManagerBaseName;
		}

		public string DisplayNameKey { get; private set; }
		public override string DisplayName { get { return text ?? (text = ResourceText.Get(DisplayNameKey, resourceType, baseName)); } }
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
	public sealed class DescriptionResourceAttribute : DescriptionAttribute
	{
		private readonly Type resourceType;
		private readonly string baseName;
		private string text;

		public DescriptionResourceAttribute(string descriptionKey, Type resourceType, string resourceManagerBaseName)
			: base(descriptionKey)
		{
			DescriptionKey = descriptionKey;
			this.resourceType = resourceType;
			this.baseName = resourceManagerBaseName;
		}

		public string DescriptionKey { get; private set; }
		public override string Description { get { return text ?? (text = ResourceText.Get(DescriptionKey, resourceType, baseName)); } }
	}

	[AttributeUsage(AttributeTargets.All, AllowMultiple = false, Inherited = true)]
	public sealed class CategoryResourceAttribute : CategoryAttribute
	{
		private readonly Type resourceType;
		private readonly string baseName;

		public CategoryResourceAttribute(string categoryKey, Type resourceType, string resourceManagerBaseName)
			: base(categoryKey)
		{
			CategoryKey = categoryKey;
			this.resourceType = resourceType;
			this.baseName = resourceManagerBaseName;
		}

		public string CategoryKey { get; private set; }

		protected override string GetLocalizedString(string value)
		{
			return ResourceText.Get(value, resourceType, baseName);
		}
	}

	/// <summary>A toolbox item that carries the element group prototype it creates, with its tab and sort order.</summary>
	[Serializable]
	public class ModelingToolboxItem : ToolboxItem
	{
		public ModelingToolboxItem(string id, int position, string displayName, Bitmap bitmap, string tabNameId, string tabName,
			string contextSensitiveHelpKeyword, string description, ElementGroupPrototype prototype, ICollection<ToolboxItemFilterAttribute> filter)
		{
			Id = id;
			Position = position;
			DisplayName = displayName;
			Bitmap = bitmap;
			TabName = tabName;
			ContextSensitiveHelpKeyword = contextSensitiveHelpKeyword;
			Description = description;
			Prototype = prototype;
			if (filter != null) Filter = new List<ToolboxItemFilterAttribute>(filter).ToArray();
			TypeName = id;
		}

		public string Id { get; private set; }
		public int Position { get; private set; }
		public string TabName { get; private set; }
		public string ContextSensitiveHelpKeyword { get; private set; }
		public ElementGroupPrototype Prototype { get; private set; }
	}
}
