// Stand-in for the Visual Studio DSL SDK (Microsoft.VisualStudio.Modeling): ModelElement, ElementLink and
// LinkedElementCollection; links are registered with their role players so both ends stay in step.
using System;
using System.Collections;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;

namespace Microsoft.VisualStudio.Modeling
{
	[DomainObjectId("5a1b2e0a-55d0-4c3e-9c0d-1f6a7c3b0010")]
	public abstract class ModelElement
	{
		public static readonly Guid DomainClassId = new Guid("5a1b2e0a-55d0-4c3e-9c0d-1f6a7c3b0010");

		// roleId -> the links in which this element plays that role
		private readonly Dictionary<Guid, List<ElementLink>> links = new Dictionary<Guid, List<ElementLink>>();
		internal bool constructing;
		// creation order: lists of links and elements are kept in it, so an undone removal comes back in its place
		internal long sequence;

		protected ModelElement(Partition partition, params PropertyAssignment[] propertyAssignments)
		{
			if (partition == null) throw new ArgumentNullException("partition");
			Partition = partition;
			Store = partition.Store;
			Store.CheckCanChange(this);
			sequence = ++Store.lastSequence;
			Id = Guid.NewGuid();
			if (propertyAssignments != null)
			{
				foreach (PropertyAssignment assignment in propertyAssignments)
					if (assignment != null && assignment.PropertyId == ElementFactory.IdPropertyAssignment) Id = (Guid)assignment.Value;
			}
			Register();
			Store.Record(Unregister, new ElementAddedEventArgs(this));
			constructing = true;
			try
			{
				if (propertyAssignments != null)
				{
					foreach (PropertyAssignment assignment in propertyAssignments)
					{
						if (assignment == null || assignment.PropertyId == ElementFactory.IdPropertyAssignment) continue;
						Store.DomainDataDirectory.GetDomainProperty(assignment.PropertyId).SetValue(this, assignment.Value);
					}
				}
			}
			finally
			{
				constructing = false;
			}
		}

		/// <summary>An element outside every directory (a Moniker).</summary>
		internal ModelElement(Store store)
		{
			Store = store;
			Partition = store == null ? null : store.DefaultPartition;
			Id = Guid.NewGuid();
		}

		public Guid Id { get; private set; }
		public Partition Partition { get; private set; }
		public Store Store { get; private set; }
		public bool IsDeleted { get; private set; }
		public bool IsDeleting { get; private set; }
		public bool IsActive { get { return !IsDeleted && !IsDeleting; } }

		public DomainClassInfo GetDomainClass() { return Store.DomainDataDirectory.DomainClassOf(GetType()); }

		private void Register()
		{
			Store.ElementDirectory.Add(this);
			if (Partition.ElementDirectory != Store.ElementDirectory) Partition.ElementDirectory.Add(this);
		}

		private void Unregister()
		{
			Store.ElementDirectory.Remove(this);
			Partition.ElementDirectory.Remove(this);
			IsDeleted = true;
		}

		// ---- links in which this element plays a role ----

		internal IEnumerable<ElementLink> LinksOfRole(Guid domainRoleId)
		{
			List<ElementLink> list;
			return links.TryGetValue(domainRoleId, out list) ? list.ToList() : new List<ElementLink>();
		}

		internal IEnumerable<KeyValuePair<DomainRoleInfo, ElementLink>> AllLinks()
		{
			List<KeyValuePair<DomainRoleInfo, ElementLink>> all = new List<KeyValuePair<DomainRoleInfo, ElementLink>>();
			foreach (KeyValuePair<Guid, List<ElementLink>> entry in links)
			{
				DomainRoleInfo role = Store.DomainDataDirectory.FindDomainRole(entry.Key);
				foreach (ElementLink link in entry.Value) all.Add(new KeyValuePair<DomainRoleInfo, ElementLink>(role, link));
			}
			return all;
		}

		internal void AddLink(Guid domainRoleId, ElementLink link)
		{
			List<ElementLink> list;
			if (!links.TryGetValue(domainRoleId, out list)) links[domainRoleId] = list = new List<ElementLink>();
			if (list.Contains(link)) return;
			int index = list.FindIndex(l => l.sequence > link.sequence);
			if (index < 0) list.Add(link); else list.Insert(index, link);
		}

		internal void RemoveLink(Guid domainRoleId, ElementLink link)
		{
			List<ElementLink> list;
			if (links.TryGetValue(domainRoleId, out list)) list.Remove(link);
		}

		// ---- deletion ----

		public virtual void Delete() { Delete(new Guid[0]); }

		/// <summary>Deletes the element and the links it plays in; a deleted link deletes the players of its roles marked PropagatesDelete, except the roles given.</summary>
		public virtual void Delete(params Guid[] domainRolesToNotPropagate)
		{
			DeleteCore(domainRolesToNotPropagate ?? new Guid[0]);
		}

		internal void DeleteCore(Guid[] rolesToNotPropagate)
		{
			if (IsDeleted || IsDeleting) return;
			Store.CheckCanChange(this);
			IsDeleting = true;
			try
			{
				foreach (KeyValuePair<DomainRoleInfo, ElementLink> entry in AllLinks())
					entry.Value.DeleteCore(new Guid[0]);
				ElementLink link = this as ElementLink;
				if (link != null) link.DetachAndPropagate(rolesToNotPropagate);
				Unregister();
				Store.Record(() => { IsDeleted = false; Register(); }, new ElementDeletedEventArgs(this));
			}
			finally
			{
				IsDeleting = false;
			}
		}

		// ---- merge (element group prototypes dropped on this element) ----

		protected internal virtual bool CanMerge(ProtoElementBase rootElement, ElementGroupPrototype elementGroupPrototype)
		{
			return false;
		}

		protected internal virtual void MergeRelate(ModelElement sourceElement, ElementGroup elementGroup)
		{
		}

		protected internal virtual void MergeDisconnect(ModelElement sourceElement)
		{
		}

		public static TCollection GetRoleCollection<TCollection, TElement>(ModelElement element, Guid domainRoleId)
			where TCollection : LinkedElementCollection<TElement>
			where TElement : ModelElement
		{
			return (TCollection)Activator.CreateInstance(typeof(TCollection), element, domainRoleId);
		}

		public override string ToString()
		{
			DomainClassInfo info = Store == null ? null : Store.DomainDataDirectory.FindDomainClass(GetType());
			DomainPropertyInfo name = info == null ? null : info.NameDomainProperty;
			object value = name == null ? null : name.GetValue(this);
			return value != null ? value.ToString() : GetType().Name;
		}
	}

	[DomainObjectId("5a1b2e0a-55d0-4c3e-9c0d-1f6a7c3b0011")]
	public abstract class ElementLink : ModelElement
	{
		public static new readonly Guid DomainClassId = new Guid("5a1b2e0a-55d0-4c3e-9c0d-1f6a7c3b0011");

		// roleId -> role player (an element, a Moniker waiting to be resolved, or null for a placeholder)
		private readonly Dictionary<Guid, ModelElement> players = new Dictionary<Guid, ModelElement>();

		protected ElementLink(Partition partition, params RoleAssignment[] roleAssignments)
			: this(partition, roleAssignments, null)
		{
		}

		protected ElementLink(Partition partition, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
			: base(LiveRolePlayers(partition, roleAssignments), propertyAssignments)
		{
			foreach (RoleAssignment assignment in roleAssignments)
			{
				DomainRoleInfo role = DomainRoleInfo.Find(this, assignment.DomainRoleId);
				players[role.Id] = null;
				if (assignment.RolePlayer != null) SetRolePlayer(role, assignment.RolePlayer);
			}
		}

		/// <summary>Refuses, before the link exists, role players that are deleted.</summary>
		private static Partition LiveRolePlayers(Partition partition, RoleAssignment[] roleAssignments)
		{
			if (roleAssignments == null) throw new ArgumentNullException("roleAssignments");
			foreach (RoleAssignment assignment in roleAssignments)
				if (assignment != null && assignment.RolePlayer != null && assignment.RolePlayer.IsDeleted) throw DeletedRolePlayer(assignment.RolePlayer);
			return partition;
		}

		private static InvalidOperationException DeletedRolePlayer(ModelElement player)
		{
			return new InvalidOperationException("A deleted " + player.GetType().Name + " cannot play a role in a link.");
		}

		public DomainRelationshipInfo GetDomainRelationship() { return (DomainRelationshipInfo)GetDomainClass(); }

		/// <summary>The role players, source first.</summary>
		public ReadOnlyCollection<ModelElement> LinkedElements
		{
			get { return GetDomainRelationship().DomainRoles.Select(r => DomainRoleInfo.GetRolePlayer(this, r.Id)).ToList().AsReadOnly(); }
		}

		internal ModelElement GetRolePlayer(Guid domainRoleId)
		{
			ModelElement player;
			return players.TryGetValue(domainRoleId, out player) ? player : null;
		}

		internal IEnumerable<KeyValuePair<Guid, ModelElement>> Players { get { return players.ToList(); } }

		/// <summary>Sets a role player (an element or a Moniker), moving the link from the old player to the new one.</summary>
		internal void SetRolePlayer(DomainRoleInfo role, ModelElement newPlayer)
		{
			ModelElement oldPlayer = GetRolePlayer(role.Id);
			if (oldPlayer == newPlayer) return;
			Store.CheckCanChange(this);
			if (newPlayer != null && newPlayer.IsDeleted) throw DeletedRolePlayer(newPlayer);
			Attach(role, oldPlayer, newPlayer);
			bool replacement = oldPlayer != null && !(oldPlayer is Moniker) && newPlayer != null && !(newPlayer is Moniker) && !constructing;
			Store.Record(() => Attach(role, newPlayer, oldPlayer),
				replacement ? new RolePlayerChangedEventArgs(this, role, oldPlayer, newPlayer) : null);
		}

		private void Attach(DomainRoleInfo role, ModelElement oldPlayer, ModelElement newPlayer)
		{
			Moniker oldMoniker = oldPlayer as Moniker;
			if (oldMoniker != null) Store.PendingMonikers.Remove(oldMoniker);
			else if (oldPlayer != null) oldPlayer.RemoveLink(role.Id, this);
			players[role.Id] = newPlayer;
			Moniker newMoniker = newPlayer as Moniker;
			if (newMoniker != null)
			{
				newMoniker.Link = this;
				newMoniker.DomainRole = role;
				if (!Store.PendingMonikers.Contains(newMoniker)) Store.PendingMonikers.Add(newMoniker);
			}
			else if (newPlayer != null && !IsDeleted) newPlayer.AddLink(role.Id, this);
		}

		/// <summary>Takes the deleted link off its role players and deletes those whose role propagates delete.</summary>
		internal void DetachAndPropagate(Guid[] rolesToNotPropagate)
		{
			List<KeyValuePair<Guid, ModelElement>> current = Players.ToList();
			foreach (KeyValuePair<Guid, ModelElement> entry in current)
			{
				Moniker moniker = entry.Value as Moniker;
				if (moniker != null) Store.PendingMonikers.Remove(moniker);
				else if (entry.Value != null) entry.Value.RemoveLink(entry.Key, this);
			}
			Store.Record(() =>
			{
				foreach (KeyValuePair<Guid, ModelElement> entry in current)
				{
					Moniker moniker = entry.Value as Moniker;
					if (moniker != null) Store.PendingMonikers.Add(moniker);
					else if (entry.Value != null) entry.Value.AddLink(entry.Key, this);
				}
			}, null);
			foreach (KeyValuePair<Guid, ModelElement> entry in current)
			{
				DomainRoleInfo role = Store.DomainDataDirectory.FindDomainRole(entry.Key);
				if (role == null || !role.PropagatesDelete || rolesToNotPropagate.Contains(role.Id)) continue;
				if (entry.Value != null && !(entry.Value is Moniker)) entry.Value.DeleteCore(new Guid[0]);
			}
		}
	}

	/// <summary>A live view of the elements linked to an element through one of its roles; Add and Remove create and delete links.</summary>
	public class LinkedElementCollection<T> : IList<T>, IList where T : ModelElement
	{
		private readonly ModelElement sourceElement;
		private readonly DomainRoleInfo sourceRole;

		public LinkedElementCollection(ModelElement sourceElement, Guid sourceDomainRoleId)
		{
			if (sourceElement == null) throw new ArgumentNullException("sourceElement");
			this.sourceElement = sourceElement;
			this.sourceRole = DomainRoleInfo.Find(sourceElement, sourceDomainRoleId);
		}

		private List<T> Items
		{
			get
			{
				Guid target = sourceRole.OppositeDomainRole.Id;
				return sourceElement.LinksOfRole(sourceRole.Id).Where(l => !l.IsDeleted)
					.Select(l => DomainRoleInfo.GetRolePlayer(l, target)).OfType<T>().ToList();
			}
		}

		public int Count { get { return Items.Count; } }
		public bool IsReadOnly { get { return false; } }
		public T this[int index] { get { return Items[index]; } set { throw new NotSupportedException(); } }

		public void Add(T item)
		{
			if (item == null) throw new ArgumentNullException("item");
			sourceElement.Store.ElementFactory.CreateElementLink(sourceElement.Partition, sourceRole.DomainRelationship,
				new RoleAssignment[] { new RoleAssignment(sourceRole.Id, sourceElement), new RoleAssignment(sourceRole.OppositeDomainRole.Id, item) }, null);
		}

		public bool Remove(T item)
		{
			Guid target = sourceRole.OppositeDomainRole.Id;
			ElementLink link = sourceElement.LinksOfRole(sourceRole.Id).FirstOrDefault(l => DomainRoleInfo.GetRolePlayer(l, target) == item);
			if (link == null) return false;
			link.Delete();
			return true;
		}

		public void Clear() { foreach (T item in Items) Remove(item); }
		public bool Contains(T item) { return Items.Contains(item); }
		public int IndexOf(T item) { return Items.IndexOf(item); }
		/// <summary>
		/// This stub ignores the index and appends the new link through Add, so the item lands in
		/// creation order. The real LinkedElementCollection places the item at the given position.
		/// </summary>
		public void Insert(int index, T item) { Add(item); }
		public void RemoveAt(int index) { Remove(Items[index]); }
		public void CopyTo(T[] array, int arrayIndex) { Items.CopyTo(array, arrayIndex); }
		public IEnumerator<T> GetEnumerator() { return Items.GetEnumerator(); }
		IEnumerator IEnumerable.GetEnumerator() { return GetEnumerator(); }

		object IList.this[int index] { get { return this[index]; } set { throw new NotSupportedException(); } }
		bool IList.IsFixedSize { get { return false; } }
		int IList.Add(object value) { Add((T)value); return Count - 1; }
		bool IList.Contains(object value) { return Contains(value as T); }
		int IList.IndexOf(object value) { return IndexOf(value as T); }
		/// <summary>
		/// As with Insert above, this stub drops the index and only adds the item, where the real
		/// collection inserts at the given position.
		/// </summary>
		void IList.Insert(int index, object value) { Add((T)value); }
		void IList.Remove(object value) { Remove((T)value); }
		void ICollection.CopyTo(Array array, int index) { ((ICollection)Items).CopyTo(array, index); }
		bool ICollection.IsSynchronized { get { return false; } }
		object ICollection.SyncRoot { get { return this; } }
	}

	/// <summary>The base class of elements that carry data of unknown domain models (kept so the file round-trips).</summary>
	[DomainObjectId("5a1b2e0a-55d0-4c3e-9c0d-1f6a7c3b0012")]
	public abstract class ExtensionElement : ModelElement
	{
		public static new readonly Guid DomainClassId = new Guid("5a1b2e0a-55d0-4c3e-9c0d-1f6a7c3b0012");
		protected ExtensionElement(Partition partition, params PropertyAssignment[] propertyAssignments) : base(partition, propertyAssignments) { }
	}
}
