// Stand-in for the Visual Studio DSL SDK (Microsoft.VisualStudio.Modeling): the metadata directory the store
// builds from the loaded domain models (classes, relationships, roles, properties read from their attributes).
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;

namespace Microsoft.VisualStudio.Modeling
{
	public class DomainObjectInfo
	{
		internal DomainObjectInfo(Guid id, string name) { Id = id; Name = name; }
		public Guid Id { get; private set; }
		public string Name { get; private set; }
		public override string ToString() { return Name; }
	}

	public class DomainModelInfo : DomainObjectInfo
	{
		internal DomainModelInfo(DomainModel model)
			: base(model.DomainModelId, model.GetType().Name)
		{
			DomainModel = model;
			ImplementationType = model.GetType();
		}
		public DomainModel DomainModel { get; private set; }
		public Type ImplementationType { get; private set; }
		public IMonikerResolver MonikerResolver { get { return DomainModel.Store.FindMonikerResolver(Id); } }
	}

	public class DomainClassInfo : DomainObjectInfo
	{
		internal readonly List<DomainPropertyInfo> localProperties = new List<DomainPropertyInfo>();
		internal DomainDataDirectory directory;

		internal DomainClassInfo(Guid id, Type implementationClass, DomainModelInfo model)
			: base(id, implementationClass.Name)
		{
			ImplementationClass = implementationClass;
			DomainModel = model;
		}

		public Type ImplementationClass { get; private set; }
		public DomainModelInfo DomainModel { get; private set; }

		public DomainClassInfo BaseDomainClass
		{
			get
			{
				for (Type t = ImplementationClass.BaseType; t != null; t = t.BaseType)
				{
					DomainClassInfo info = directory.FindDomainClass(t);
					if (info != null) return info;
				}
				return null;
			}
		}

		internal ReadOnlyCollection<DomainPropertyInfo> AllDomainProperties
		{
			get
			{
				List<DomainPropertyInfo> all = new List<DomainPropertyInfo>();
				for (DomainClassInfo c = this; c != null; c = c.BaseDomainClass) all.InsertRange(0, c.localProperties);
				return all.AsReadOnly();
			}
		}

		/// <summary>The property marked [ElementName], searched up the class hierarchy; null when there is none.</summary>
		public DomainPropertyInfo NameDomainProperty
		{
			get { return AllDomainProperties.FirstOrDefault(p => p.IsElementName); }
		}

		public ReadOnlyCollection<DomainClassInfo> AllDescendants
		{
			get { return directory.classes.Values.Where(c => c != this && c.IsDerivedFrom(this)).ToList().AsReadOnly(); }
		}

		public bool IsDerivedFrom(Guid domainClassId)
		{
			for (DomainClassInfo c = this; c != null; c = c.BaseDomainClass)
				if (c.Id == domainClassId) return true;
			return false;
		}

		public bool IsDerivedFrom(DomainClassInfo domainClass)
		{
			return domainClass != null && IsDerivedFrom(domainClass.Id);
		}

		/// <summary>The element that embeds this one (the source of an embedding link it is the target of).</summary>
		public static ModelElement FindEmbeddingElement(ModelElement embeddedElement)
		{
			ElementLink link = FindEmbeddingElementLink(embeddedElement);
			return link == null ? null : DomainRoleInfo.GetSourceRolePlayer(link);
		}

		public static ElementLink FindEmbeddingElementLink(ModelElement embeddedElement)
		{
			if (embeddedElement == null) throw new ArgumentNullException("embeddedElement");
			foreach (KeyValuePair<DomainRoleInfo, ElementLink> entry in embeddedElement.AllLinks())
			{
				if (!entry.Key.IsSource && entry.Key.DomainRelationship.IsEmbedding) return entry.Value;
			}
			return null;
		}

		public static bool HasNameProperty(ModelElement element)
		{
			return element != null && element.GetDomainClass().NameDomainProperty != null;
		}

		/// <summary>Gives the element a name, made of its class name and a number, that no sibling under the same embedding parent has.</summary>
		public static void SetUniqueName(ModelElement element)
		{
			DomainPropertyInfo nameProperty = element.GetDomainClass().NameDomainProperty;
			if (nameProperty == null) return;
			string baseName = element.GetDomainClass().Name;
			HashSet<string> used = new HashSet<string>();
			ModelElement parent = FindEmbeddingElement(element);
			if (parent != null)
			{
				foreach (KeyValuePair<DomainRoleInfo, ElementLink> entry in parent.AllLinks())
				{
					if (!entry.Key.IsSource || !entry.Key.DomainRelationship.IsEmbedding) continue;
					ModelElement sibling = DomainRoleInfo.GetTargetRolePlayer(entry.Value);
					if (sibling == null || sibling == element) continue;
					DomainPropertyInfo siblingName = sibling.GetDomainClass().NameDomainProperty;
					if (siblingName != null) used.Add(siblingName.GetValue(sibling) as string ?? string.Empty);
				}
			}
			int i = 1;
			while (used.Contains(baseName + i)) i++;
			nameProperty.SetValue(element, baseName + i);
		}
	}

	public class DomainRelationshipInfo : DomainClassInfo
	{
		internal readonly List<DomainRoleInfo> roles = new List<DomainRoleInfo>();

		internal DomainRelationshipInfo(Guid id, Type implementationClass, DomainModelInfo model, bool isEmbedding)
			: base(id, implementationClass, model)
		{
			IsEmbedding = isEmbedding;
		}

		public bool IsEmbedding { get; private set; }

		/// <summary>The source and target roles, inherited from the base relationship when this one declares none.</summary>
		public ReadOnlyCollection<DomainRoleInfo> DomainRoles
		{
			get
			{
				for (DomainClassInfo c = this; c != null; c = c.BaseDomainClass)
				{
					DomainRelationshipInfo r = c as DomainRelationshipInfo;
					if (r != null && r.roles.Count > 0) return r.roles.OrderBy(x => x.IsSource ? 0 : 1).ToList().AsReadOnly();
				}
				return new List<DomainRoleInfo>().AsReadOnly();
			}
		}
	}

	public class DomainRoleInfo : DomainObjectInfo
	{
		internal DomainRoleInfo(Guid id, string name, DomainRelationshipInfo relationship, DomainRoleAttribute attribute)
			: base(id, name)
		{
			DomainRelationship = relationship;
			IsSource = attribute.Order == DomainRoleOrder.Source;
			Multiplicity = attribute.Multiplicity;
			PropagatesDelete = attribute.PropagatesDelete;
			object copy = attribute.PropagatesCopy;
			PropagatesCopy = copy is bool ? ((bool)copy ? PropagatesCopyOption.PropagatesCopyToLinkAndOppositeRolePlayer : PropagatesCopyOption.DoNotPropagateCopy)
				: copy is PropagatesCopyOption ? (PropagatesCopyOption)copy : PropagatesCopyOption.DoNotPropagateCopy;
		}

		public DomainRelationshipInfo DomainRelationship { get; private set; }
		internal bool IsSource { get; private set; }
		public Multiplicity Multiplicity { get; private set; }
		internal bool PropagatesDelete { get; private set; }
		internal PropagatesCopyOption PropagatesCopy { get; private set; }

		public DomainRoleInfo OppositeDomainRole
		{
			get { return DomainRelationship.DomainRoles.FirstOrDefault(r => r != this); }
		}

		internal static DomainRoleInfo Find(ModelElement element, Guid domainRoleId)
		{
			if (element == null) throw new ArgumentNullException("element");
			DomainRoleInfo role = element.Store.DomainDataDirectory.FindDomainRole(domainRoleId);
			if (role == null) throw new ArgumentException("Unknown domain role " + domainRoleId, "domainRoleId");
			return role;
		}

		/// <summary>The element playing the given role of the link (null while the role holds an unresolved moniker).</summary>
		public static ModelElement GetRolePlayer(ElementLink link, Guid domainRoleId)
		{
			if (link == null) throw new ArgumentNullException("link");
			ModelElement player = link.GetRolePlayer(domainRoleId);
			return player is Moniker ? null : player;
		}

		public static void SetRolePlayer(ElementLink link, Guid domainRoleId, ModelElement rolePlayer)
		{
			if (link == null) throw new ArgumentNullException("link");
			link.SetRolePlayer(Find(link, domainRoleId), rolePlayer);
		}

		public static void SetRolePlayerMoniker(ElementLink link, Guid domainRoleId, Moniker moniker)
		{
			if (link == null) throw new ArgumentNullException("link");
			link.SetRolePlayer(Find(link, domainRoleId), moniker);
		}

		internal static ModelElement GetSourceRolePlayer(ElementLink link)
		{
			DomainRoleInfo role = link.GetDomainRelationship().DomainRoles.FirstOrDefault(r => r.IsSource);
			return role == null ? null : GetRolePlayer(link, role.Id);
		}

		internal static ModelElement GetTargetRolePlayer(ElementLink link)
		{
			DomainRoleInfo role = link.GetDomainRelationship().DomainRoles.FirstOrDefault(r => !r.IsSource);
			return role == null ? null : GetRolePlayer(link, role.Id);
		}

		/// <summary>The links in which the element plays the given role.</summary>
		public static ReadOnlyCollection<T> GetElementLinks<T>(ModelElement element, Guid domainRoleId) where T : ElementLink
		{
			if (element == null) throw new ArgumentNullException("element");
			return element.LinksOfRole(domainRoleId).OfType<T>().ToList().AsReadOnly();
		}

		/// <summary>The element at the other end of the first link in which the element plays the given role.</summary>
		public static ModelElement GetLinkedElement(ModelElement element, Guid domainRoleId)
		{
			DomainRoleInfo role = Find(element, domainRoleId);
			foreach (ElementLink link in element.LinksOfRole(domainRoleId))
			{
				ModelElement other = GetRolePlayer(link, role.OppositeDomainRole.Id);
				if (other != null) return other;
			}
			return null;
		}

		/// <summary>Replaces the links in which the element plays the given role by one link to the new element (none when it is null).</summary>
		public static void SetLinkedElement(ModelElement element, Guid domainRoleId, ModelElement newLinkedElement)
		{
			DomainRoleInfo role = Find(element, domainRoleId);
			List<ElementLink> links = element.LinksOfRole(domainRoleId).ToList();
			if (links.Count == 1 && newLinkedElement != null && GetRolePlayer(links[0], role.OppositeDomainRole.Id) == newLinkedElement) return;
			foreach (ElementLink link in links)
			{
				if (!link.IsDeleted) link.Delete(role.Id, role.OppositeDomainRole.Id);
			}
			if (newLinkedElement != null)
			{
				element.Store.ElementFactory.CreateElementLink(role.DomainRelationship,
					new RoleAssignment(role.Id, element), new RoleAssignment(role.OppositeDomainRole.Id, newLinkedElement));
			}
		}
	}

	public class DomainPropertyInfo : DomainObjectInfo
	{
		internal DomainPropertyInfo(Guid id, string name, DomainClassInfo domainClass, DomainPropertyValueHandler handler, PropertyInfo clrProperty)
			: base(id, name)
		{
			DomainClass = domainClass;
			PropertyHandler = handler;
			PropertyInfo = clrProperty;
			IsElementName = clrProperty != null && clrProperty.IsDefined(typeof(ElementNameAttribute), true);
			DomainPropertyAttribute attr = clrProperty == null ? null : (DomainPropertyAttribute)Attribute.GetCustomAttribute(clrProperty, typeof(DomainPropertyAttribute));
			Kind = attr != null ? attr.Kind : (handler != null && handler.IsCalculated ? DomainPropertyKind.Calculated : DomainPropertyKind.Normal);
		}

		public DomainClassInfo DomainClass { get; private set; }
		public DomainPropertyValueHandler PropertyHandler { get; private set; }
		internal PropertyInfo PropertyInfo { get; private set; }
		internal DomainPropertyKind Kind { get; private set; }
		internal bool IsElementName { get; private set; }

		public object GetValue(ModelElement element)
		{
			if (PropertyHandler != null) return PropertyHandler.GetValueAsObject(element);
			return PropertyInfo.GetValue(element, null);
		}

		public void SetValue(ModelElement element, object value)
		{
			if (PropertyHandler != null) PropertyHandler.SetValueAsObject(element, value);
			else PropertyInfo.SetValue(element, value, null);
		}
	}

	/// <summary>All the metadata of the domain models loaded in a store.</summary>
	public class DomainDataDirectory
	{
		internal readonly Dictionary<Guid, DomainClassInfo> classes = new Dictionary<Guid, DomainClassInfo>();
		private readonly Dictionary<Type, DomainClassInfo> classesByType = new Dictionary<Type, DomainClassInfo>();
		private readonly Dictionary<Guid, DomainPropertyInfo> properties = new Dictionary<Guid, DomainPropertyInfo>();
		private readonly Dictionary<Guid, DomainRoleInfo> roles = new Dictionary<Guid, DomainRoleInfo>();
		private readonly List<DomainModelInfo> models = new List<DomainModelInfo>();

		public ReadOnlyCollection<DomainModelInfo> DomainModels { get { return models.AsReadOnly(); } }
		public ICollection<DomainClassInfo> DomainClasses { get { return classes.Values; } }
		public ICollection<DomainRelationshipInfo> DomainRelationships { get { return classes.Values.OfType<DomainRelationshipInfo>().ToList(); } }

		public DomainModelInfo GetDomainModel(Guid domainModelId) { return models.FirstOrDefault(m => m.Id == domainModelId); }

		public DomainClassInfo GetDomainClass(Guid domainClassId)
		{
			DomainClassInfo info = FindDomainClass(domainClassId);
			if (info == null) throw new DomainDataNotFoundException(domainClassId);
			return info;
		}

		public DomainClassInfo GetDomainClass(Type implementationClass)
		{
			DomainClassInfo info = FindDomainClass(implementationClass);
			if (info == null) throw new DomainDataNotFoundException(implementationClass.FullName);
			return info;
		}

		public DomainClassInfo FindDomainClass(Guid domainClassId)
		{
			DomainClassInfo info;
			return classes.TryGetValue(domainClassId, out info) ? info : null;
		}

		public DomainClassInfo FindDomainClass(Type implementationClass)
		{
			DomainClassInfo info;
			return implementationClass != null && classesByType.TryGetValue(implementationClass, out info) ? info : null;
		}

		/// <summary>The class of an element: its own type's, or the nearest registered base type's.</summary>
		internal DomainClassInfo DomainClassOf(Type type)
		{
			for (Type t = type; t != null; t = t.BaseType)
			{
				DomainClassInfo info = FindDomainClass(t);
				if (info != null) return info;
			}
			throw new DomainDataNotFoundException(type.FullName);
		}

		public DomainRelationshipInfo GetDomainRelationship(Guid domainRelationshipId)
		{
			DomainRelationshipInfo info = FindDomainClass(domainRelationshipId) as DomainRelationshipInfo;
			if (info == null) throw new DomainDataNotFoundException(domainRelationshipId);
			return info;
		}

		public DomainRoleInfo GetDomainRole(Guid domainRoleId)
		{
			DomainRoleInfo info = FindDomainRole(domainRoleId);
			if (info == null) throw new DomainDataNotFoundException(domainRoleId);
			return info;
		}

		internal DomainRoleInfo FindDomainRole(Guid domainRoleId)
		{
			DomainRoleInfo info;
			return roles.TryGetValue(domainRoleId, out info) ? info : null;
		}

		public DomainPropertyInfo GetDomainProperty(Guid domainPropertyId)
		{
			DomainPropertyInfo info = FindDomainProperty(domainPropertyId);
			if (info == null) throw new DomainDataNotFoundException(domainPropertyId);
			return info;
		}

		public DomainPropertyInfo FindDomainProperty(Guid domainPropertyId)
		{
			DomainPropertyInfo info;
			return properties.TryGetValue(domainPropertyId, out info) ? info : null;
		}

		internal static Guid IdOf(MemberInfo member)
		{
			DomainObjectIdAttribute attr = (DomainObjectIdAttribute)Attribute.GetCustomAttribute(member, typeof(DomainObjectIdAttribute), false);
			return attr == null ? Guid.Empty : attr.Id;
		}

		/// <summary>Registers a domain model's classes (with their [DomainObjectId]), relationships and roles (from [DomainRelationship]/[DomainRole]) and properties (with their handlers).</summary>
		internal void Add(DomainModel model)
		{
			DomainModelInfo modelInfo = new DomainModelInfo(model);
			models.Add(modelInfo);
			foreach (Type type in model.GeneratedTypes)
			{
				if (type.IsSubclassOf(typeof(Rule)) || classesByType.ContainsKey(type)) continue;
				Guid id = IdOf(type);
				if (id == Guid.Empty)
				{
					// a class that declares no id of its own is registered under the one it inherits
					FieldInfo idField = type.GetField("DomainClassId", BindingFlags.Public | BindingFlags.Static | BindingFlags.FlattenHierarchy);
					if (idField == null) continue;
					id = (Guid)idField.GetValue(null);
				}
				DomainRelationshipAttribute rel = (DomainRelationshipAttribute)Attribute.GetCustomAttribute(type, typeof(DomainRelationshipAttribute), false);
				DomainClassInfo info = rel != null || (typeof(ElementLink).IsAssignableFrom(type) && type != typeof(ElementLink))
					? new DomainRelationshipInfo(id, type, modelInfo, rel != null && rel.IsEmbedding)
					: new DomainClassInfo(id, type, modelInfo);
				info.directory = this;
				classes[id] = info;
				classesByType[type] = info;
				DomainRelationshipInfo relInfo = info as DomainRelationshipInfo;
				if (relInfo != null)
				{
					foreach (PropertyInfo p in type.GetProperties(BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly))
					{
						DomainRoleAttribute roleAttr = (DomainRoleAttribute)Attribute.GetCustomAttribute(p, typeof(DomainRoleAttribute), false);
						if (roleAttr == null) continue;
						Guid roleId = IdOf(p);
						DomainRoleInfo role = new DomainRoleInfo(roleId, p.Name, relInfo, roleAttr);
						relInfo.roles.Add(role);
						roles[roleId] = role;
					}
				}
			}
			foreach (DomainModel.DomainMemberInfo member in model.GeneratedProperties)
			{
				DomainClassInfo owner = FindDomainClass(member.ImplementationClass);
				if (owner == null) continue;
				DomainPropertyValueHandler handler = DomainPropertyValueHandler.InstanceOf(member.PropertyHandlerType);
				PropertyInfo clr = member.ImplementationClass.GetProperty(member.PropertyName, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance | BindingFlags.DeclaredOnly);
				DomainPropertyInfo prop = new DomainPropertyInfo(member.DomainPropertyId, member.PropertyName, owner, handler, clr);
				owner.localProperties.Add(prop);
				properties[prop.Id] = prop;
			}
		}
	}

	public class DomainDataNotFoundException : Exception
	{
		public DomainDataNotFoundException(Guid id) : base("No domain data with id " + id + " is loaded in the store.") { }
		public DomainDataNotFoundException(string name) : base("No domain data named " + name + " is loaded in the store.") { }
	}
}
