// Stand-in for the Visual Studio DSL SDK (Microsoft.VisualStudio.Modeling): element groups, their
// prototypes (a copy of the elements' data, as the toolbox holds it), and ElementOperations, which merges
// a prototype into a target element through the target's CanMerge/MergeRelate.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Microsoft.VisualStudio.Modeling
{
	public class ElementGroup
	{
		private readonly List<ModelElement> elements = new List<ModelElement>();
		private readonly List<ModelElement> rootElements = new List<ModelElement>();

		public ElementGroup(Partition partition)
		{
			if (partition == null) throw new ArgumentNullException("partition");
			Partition = partition;
		}

		public ElementGroup(Store store) : this(store.DefaultPartition) { }

		public Partition Partition { get; private set; }
		public Store Store { get { return Partition.Store; } }
		public ReadOnlyCollection<ModelElement> Elements { get { return elements.AsReadOnly(); } }
		public ReadOnlyCollection<ModelElement> RootElements { get { return rootElements.AsReadOnly(); } }

		public void Add(ModelElement element)
		{
			if (element == null) throw new ArgumentNullException("element");
			if (!elements.Contains(element)) elements.Add(element);
		}

		/// <summary>Adds the element (as a root when isRoot is true) and the elements its embedding links hold, with those links.</summary>
		public void AddGraph(ModelElement element, bool isRoot)
		{
			if (element == null) throw new ArgumentNullException("element");
			if (isRoot && !rootElements.Contains(element)) rootElements.Add(element);
			Add(element);
			foreach (KeyValuePair<DomainRoleInfo, ElementLink> entry in element.AllLinks())
			{
				if (!entry.Key.IsSource || !entry.Key.DomainRelationship.IsEmbedding) continue;
				ModelElement child = DomainRoleInfo.GetRolePlayer(entry.Value, entry.Key.OppositeDomainRole.Id);
				if (child == null || elements.Contains(child)) continue;
				AddGraph(child, false);
				Add(entry.Value);
			}
		}

		public ElementGroupPrototype CreatePrototype()
		{
			return new ElementGroupPrototype(this);
		}
	}

	[Serializable]
	public class ProtoPropertyValue
	{
		public ProtoPropertyValue(Guid domainPropertyId, object value) { DomainPropertyId = domainPropertyId; Value = value; }
		public Guid DomainPropertyId { get; private set; }
		public object Value { get; private set; }
	}

	[Serializable]
	public class ProtoElementBase
	{
		internal ProtoElementBase(ModelElement element)
		{
			DomainClassId = element.GetDomainClass().Id;
			ElementId = element.Id;
			PropertyValues = element.GetDomainClass().AllDomainProperties
				.Where(p => p.Kind == DomainPropertyKind.Normal)
				.Select(p => new ProtoPropertyValue(p.Id, p.GetValue(element))).ToList();
		}

		public Guid DomainClassId { get; private set; }
		public Guid ElementId { get; private set; }
		public IList<ProtoPropertyValue> PropertyValues { get; private set; }

		internal PropertyAssignment[] Assignments()
		{
			return PropertyValues.Select(v => new PropertyAssignment(v.DomainPropertyId, v.Value)).ToArray();
		}
	}

	[Serializable]
	public class ProtoElement : ProtoElementBase
	{
		internal ProtoElement(ModelElement element) : base(element) { }
	}

	[Serializable]
	public class ProtoRolePlayer
	{
		public ProtoRolePlayer(Guid domainRoleId, Guid rolePlayerId) { DomainRoleId = domainRoleId; RolePlayerId = rolePlayerId; }
		public Guid DomainRoleId { get; private set; }
		public Guid RolePlayerId { get; private set; }
	}

	[Serializable]
	public class ProtoLink : ProtoElementBase
	{
		internal ProtoLink(ElementLink link) : base(link)
		{
			RolePlayers = link.Players.Where(p => p.Value != null && !(p.Value is Moniker)).Select(p => new ProtoRolePlayer(p.Key, p.Value.Id)).ToList();
		}
		public IList<ProtoRolePlayer> RolePlayers { get; private set; }
	}

	/// <summary>A data copy of an element group: root elements, the other elements and the links among them.</summary>
	[Serializable]
	public class ElementGroupPrototype
	{
		private readonly List<ProtoElement> rootProtoElements = new List<ProtoElement>();
		private readonly List<ProtoElement> protoElements = new List<ProtoElement>();
		private readonly List<ProtoLink> protoLinks = new List<ProtoLink>();

		internal ElementGroupPrototype(ElementGroup group)
		{
			Id = Guid.NewGuid();
			foreach (ModelElement element in group.Elements)
			{
				ElementLink link = element as ElementLink;
				if (link != null) { protoLinks.Add(new ProtoLink(link)); continue; }
				ProtoElement proto = new ProtoElement(element);
				protoElements.Add(proto);
				if (group.RootElements.Contains(element)) rootProtoElements.Add(proto);
			}
		}

		public Guid Id { get; private set; }
		public ReadOnlyCollection<ProtoElement> RootProtoElements { get { return rootProtoElements.AsReadOnly(); } }
		public ReadOnlyCollection<ProtoElement> ProtoElements { get { return protoElements.AsReadOnly(); } }
		public ReadOnlyCollection<ProtoLink> ProtoLinks { get { return protoLinks.AsReadOnly(); } }
	}

	/// <summary>Merges element group prototypes (toolbox items) into a target element, as a drop on it would.</summary>
	public class ElementOperations
	{
		public ElementOperations(IServiceProvider serviceProvider, Partition partition)
		{
			ServiceProvider = serviceProvider;
			Partition = partition;
		}

		public IServiceProvider ServiceProvider { get; private set; }
		public Partition Partition { get; private set; }

		public virtual bool CanMerge(ModelElement targetElement, ElementGroupPrototype elementGroupPrototype)
		{
			if (targetElement == null) throw new ArgumentNullException("targetElement");
			if (elementGroupPrototype == null) throw new ArgumentNullException("elementGroupPrototype");
			return elementGroupPrototype.RootProtoElements.Count > 0
				&& elementGroupPrototype.RootProtoElements.All(root => targetElement.CanMerge(root, elementGroupPrototype));
		}

		/// <summary>Creates fresh copies of the prototype's elements and links, then lets the target relate each root to itself.</summary>
		public virtual ElementGroup Merge(ModelElement targetElement, ElementGroupPrototype elementGroupPrototype)
		{
			if (!CanMerge(targetElement, elementGroupPrototype)) throw new InvalidOperationException("The prototype cannot be merged into " + targetElement.GetDomainClass().Name + ".");
			Partition partition = Partition ?? targetElement.Partition;
			Store store = partition.Store;
			ElementGroup group = new ElementGroup(partition);
			Dictionary<Guid, ModelElement> created = new Dictionary<Guid, ModelElement>();
			foreach (ProtoElement proto in elementGroupPrototype.ProtoElements)
			{
				ModelElement element = store.ElementFactory.CreateElement(partition, store.DomainDataDirectory.GetDomainClass(proto.DomainClassId), proto.Assignments());
				created[proto.ElementId] = element;
				group.Add(element);
			}
			foreach (ProtoLink proto in elementGroupPrototype.ProtoLinks)
			{
				RoleAssignment[] roles = proto.RolePlayers.Where(r => created.ContainsKey(r.RolePlayerId))
					.Select(r => new RoleAssignment(r.DomainRoleId, created[r.RolePlayerId])).ToArray();
				if (roles.Length != proto.RolePlayers.Count) continue;
				group.Add(store.ElementFactory.CreateElementLink(partition, store.DomainDataDirectory.GetDomainRelationship(proto.DomainClassId), roles, proto.Assignments()));
			}
			foreach (ProtoElement root in elementGroupPrototype.RootProtoElements)
			{
				ModelElement element = created[root.ElementId];
				group.AddGraph(element, true);
				targetElement.MergeRelate(element, group);
			}
			return group;
		}
	}
}
