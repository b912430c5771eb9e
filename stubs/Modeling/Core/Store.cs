// Stand-in for the Visual Studio DSL SDK (Microsoft.VisualStudio.Modeling): the in-memory Store with its
// partitions, element directory, element factory, domain models, transactions, rules and moniker resolvers.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;

namespace Microsoft.VisualStudio.Modeling
{
	public class Store : IServiceProvider, IDisposable
	{
		private readonly IServiceProvider serviceProvider;
		private readonly List<DomainModel> domainModels = new List<DomainModel>();
		private readonly Dictionary<Guid, IMonikerResolver> monikerResolvers = new Dictionary<Guid, IMonikerResolver>();
		internal int undoing;
		internal long lastSequence;
		internal readonly List<Moniker> PendingMonikers = new List<Moniker>();

		public Store() : this((IServiceProvider)null) { }

		public Store(IServiceProvider serviceProvider, params Type[] domainModelTypes)
		{
			this.serviceProvider = serviceProvider;
			Id = Guid.NewGuid();
			DomainDataDirectory = new DomainDataDirectory();
			ElementDirectory = new ElementDirectory(this, null);
			ElementFactory = new ElementFactory(this);
			TransactionManager = new TransactionManager(this);
			RuleManager = new RuleManager(this);
			DefaultPartition = new Partition(this);
			SerializerDirectory = new DomainXmlSerializerDirectory();
			LoadDomainModels(typeof(CoreDomainModel));
			if (domainModelTypes != null && domainModelTypes.Length > 0) LoadDomainModels(domainModelTypes);
		}

		public Guid Id { get; private set; }
		internal bool Disposed { get; private set; }
		public Partition DefaultPartition { get; private set; }
		public DomainDataDirectory DomainDataDirectory { get; private set; }
		public ElementDirectory ElementDirectory { get; private set; }
		public ElementFactory ElementFactory { get; private set; }
		public TransactionManager TransactionManager { get; private set; }
		public RuleManager RuleManager { get; private set; }
		public ReadOnlyCollection<DomainModel> DomainModels { get { return domainModels.AsReadOnly(); } }
		public bool TransactionActive { get { return TransactionManager.InTransaction; } }

		/// <summary>The store's serializer directory; domain models add their serialization behaviours to it.</summary>
		public DomainXmlSerializerDirectory SerializerDirectory { get; private set; }

		public Partition DefaultPartitionForClass(Guid domainClassId) { return DefaultPartition; }

		public object GetService(Type serviceType)
		{
			if (serviceType == typeof(Store)) return this;
			return serviceProvider == null ? null : serviceProvider.GetService(serviceType);
		}

		/// <summary>Creates each domain model through its (Store) constructor, after the models it depends on, and registers its types and rules.</summary>
		public void LoadDomainModels(params Type[] domainModelTypes)
		{
			if (domainModelTypes == null) return;
			foreach (Type type in domainModelTypes)
			{
				if (type == null || domainModels.Any(m => m.GetType() == type)) continue;
				foreach (DependsOnDomainModelAttribute dep in type.GetCustomAttributes(typeof(DependsOnDomainModelAttribute), false))
					LoadDomainModels(dep.ExtendedDomainModelType);
				DomainModel model = (DomainModel)Activator.CreateInstance(type, BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, new object[] { this }, null);
				domainModels.Add(model);
				DomainDataDirectory.Add(model);
				RuleManager.AddRulesOf(model);
			}
		}

		public DomainModel GetDomainModel(Guid domainModelId) { return domainModels.FirstOrDefault(m => m.DomainModelId == domainModelId); }

		public T GetDomainModel<T>() where T : DomainModel { return domainModels.OfType<T>().FirstOrDefault(); }

		internal DomainModel DomainModelOf(Type elementType)
		{
			DomainClassInfo info = DomainDataDirectory.DomainClassOf(elementType);
			return info.DomainModel.DomainModel;
		}

		public IMonikerResolver FindMonikerResolver(Guid domainModelId)
		{
			IMonikerResolver resolver;
			return monikerResolvers.TryGetValue(domainModelId, out resolver) ? resolver : null;
		}

		public void AddMonikerResolver(Guid domainModelId, IMonikerResolver monikerResolver)
		{
			monikerResolvers[domainModelId] = monikerResolver;
		}

		internal IEnumerable<IMonikerResolver> MonikerResolvers { get { return monikerResolvers.Values; } }

		public void Dispose()
		{
			if (Disposed) return;
			Disposed = true;
			foreach (IDisposable resolver in monikerResolvers.Values.OfType<IDisposable>()) resolver.Dispose();
			monikerResolvers.Clear();
		}

		// ---- change recording, used by elements, links, property handlers and transactions ----

		internal void CheckCanChange(ModelElement element)
		{
			if (undoing > 0) return;
			if (!TransactionActive) throw new InvalidOperationException("The store can only be changed inside a transaction.");
		}

		internal void Record(Action undo, ElementEventArgs change)
		{
			if (undoing > 0) return;
			Transaction t = TransactionManager.CurrentTransaction;
			if (t == null) return;
			if (undo != null) t.undo.Add(undo);
			if (change != null) t.changes.Add(change);
		}

		internal void RecordPropertyChange<TElement, TValue>(TElement element, DomainPropertyValueHandler<TElement, TValue> handler, TValue oldValue, TValue newValue) where TElement : ModelElement
		{
			if (undoing > 0 || element.IsDeleted) return;
			DomainPropertyInfo property = DomainDataDirectory.FindDomainProperty(handler.DomainPropertyId);
			Record(() => handler.SetValue(element, oldValue),
				element.constructing ? null : new ElementPropertyChangedEventArgs(element, property, oldValue, newValue));
		}

		/// <summary>Runs a rollback step with change recording off.</summary>
		internal void Undo(Action action)
		{
			undoing++;
			try { action(); }
			finally { undoing--; }
		}
	}

	public class Partition
	{
		public Partition(Store store)
		{
			if (store == null) throw new ArgumentNullException("store");
			Store = store;
			Id = Guid.NewGuid();
			ElementDirectory = new ElementDirectory(store, this);
		}

		public Guid Id { get; private set; }
		public Store Store { get; private set; }
		public ElementDirectory ElementDirectory { get; private set; }
		public DomainDataDirectory DomainDataDirectory { get { return Store.DomainDataDirectory; } }
		public ElementFactory ElementFactory { get { return Store.ElementFactory; } }
	}

	/// <summary>The elements of a store (or of one partition), in creation order.</summary>
	public class ElementDirectory
	{
		private readonly Store store;
		private readonly Partition partition;

		internal ElementDirectory(Store store, Partition partition)
		{
			this.store = store;
			this.partition = partition;
		}

		internal readonly Dictionary<Guid, ModelElement> elements = new Dictionary<Guid, ModelElement>();
		internal readonly List<ModelElement> ordered = new List<ModelElement>();

		internal void Add(ModelElement element)
		{
			elements[element.Id] = element;
			int index = ordered.FindIndex(e => e.sequence > element.sequence);
			if (index < 0) ordered.Add(element); else ordered.Insert(index, element);
		}

		internal void Remove(ModelElement element)
		{
			elements.Remove(element.Id);
			ordered.Remove(element);
		}

		public ReadOnlyCollection<ModelElement> AllElements { get { return ordered.ToList().AsReadOnly(); } }

		public ModelElement FindElement(Guid id)
		{
			ModelElement element;
			return elements.TryGetValue(id, out element) ? element : null;
		}

		public ReadOnlyCollection<ModelElement> FindElements(Guid domainClassId) { return FindElements(domainClassId, true); }

		public ReadOnlyCollection<ModelElement> FindElements(Guid domainClassId, bool includeDerivedClasses)
		{
			return ordered.Where(e => includeDerivedClasses ? e.GetDomainClass().IsDerivedFrom(domainClassId) : e.GetDomainClass().Id == domainClassId).ToList().AsReadOnly();
		}

		public ReadOnlyCollection<T> FindElements<T>() where T : ModelElement { return ordered.OfType<T>().ToList().AsReadOnly(); }

		public ReadOnlyCollection<ModelElement> FindElements(DomainClassInfo domainClass) { return FindElements(domainClass.Id, true); }
	}

	/// <summary>Creates elements and links through the factories of the domain models that own their classes.</summary>
	public class ElementFactory
	{
		/// <summary>The property id whose assignment gives a new element its Id.</summary>
		public static readonly Guid IdPropertyAssignment = new Guid("5a1b2e0a-55d0-4c3e-9c0d-1f6a7c3b0002");

		private readonly Store store;
		internal ElementFactory(Store store) { this.store = store; }

		public ModelElement CreateElement(Guid domainClassId) { return CreateElement(store.DomainDataDirectory.GetDomainClass(domainClassId), null); }

		public ModelElement CreateElement(Guid domainClassId, params PropertyAssignment[] propertyAssignments)
		{
			return CreateElement(store.DomainDataDirectory.GetDomainClass(domainClassId), propertyAssignments);
		}

		public ModelElement CreateElement(DomainClassInfo domainClass) { return CreateElement(domainClass, null); }

		public ModelElement CreateElement(DomainClassInfo domainClass, params PropertyAssignment[] propertyAssignments)
		{
			return CreateElement(store.DefaultPartition, domainClass, propertyAssignments);
		}

		internal ModelElement CreateElement(Partition partition, DomainClassInfo domainClass, PropertyAssignment[] propertyAssignments)
		{
			if (domainClass is DomainRelationshipInfo) throw new ArgumentException(domainClass.Name + " is a relationship; create it with CreateElementLink.");
			return domainClass.DomainModel.DomainModel.CreateElement(partition, domainClass.ImplementationClass, propertyAssignments ?? new PropertyAssignment[0]);
		}

		public ElementLink CreateElementLink(Guid domainRelationshipId, params RoleAssignment[] roleAssignments)
		{
			return CreateElementLink(store.DomainDataDirectory.GetDomainRelationship(domainRelationshipId), roleAssignments);
		}

		public ElementLink CreateElementLink(DomainRelationshipInfo domainRelationship, params RoleAssignment[] roleAssignments)
		{
			return CreateElementLink(store.DefaultPartition, domainRelationship, roleAssignments, null);
		}

		internal ElementLink CreateElementLink(Partition partition, DomainRelationshipInfo domainRelationship, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
		{
			return domainRelationship.DomainModel.DomainModel.CreateElementLink(partition, domainRelationship.ImplementationClass, roleAssignments, propertyAssignments ?? new PropertyAssignment[0]);
		}
	}

	public sealed class PropertyAssignment
	{
		public PropertyAssignment(Guid propertyId, object value)
		{
			PropertyId = propertyId;
			Value = value;
		}
		public Guid PropertyId { get; private set; }
		public object Value { get; private set; }
	}

	public sealed class RoleAssignment
	{
		/// <summary>The role player may be a Moniker, resolved to the element once the load is done.</summary>
		public RoleAssignment(Guid domainRoleId, ModelElement rolePlayer)
		{
			DomainRoleId = domainRoleId;
			RolePlayer = rolePlayer;
		}

		public Guid DomainRoleId { get; private set; }
		public ModelElement RolePlayer { get; private set; }

		/// <summary>A role left empty for now, to be set later with SetRolePlayer or SetRolePlayerMoniker.</summary>
		public static RoleAssignment CreatePlaceholderRoleAssignment(Guid domainRoleId)
		{
			return new RoleAssignment(domainRoleId, null);
		}
	}
}
