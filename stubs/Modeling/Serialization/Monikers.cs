// Stand-in for the Visual Studio DSL SDK (Microsoft.VisualStudio.Modeling): monikers (references read from a
// file, held by a link until resolved) and SimpleMonikerResolver, which resolves them by qualified name once
// the serializing transaction commits.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.VisualStudio.Modeling
{
	public class MonikerKey
	{
		public MonikerKey(string moniker, Guid domainRelationshipId, Guid domainClassId, Store store)
		{
			MonikerName = moniker;
			DomainRelationshipId = domainRelationshipId;
			DomainClassId = domainClassId;
			Store = store;
		}
		public string MonikerName { get; private set; }
		public Guid DomainRelationshipId { get; private set; }
		public Guid DomainClassId { get; private set; }
		public Store Store { get; private set; }
		public override string ToString() { return MonikerName; }
	}

	/// <summary>A reference by name, standing as a role player until the resolver replaces it with the element.</summary>
	public class Moniker : ModelElement
	{
		public const string PathDelimiterString = "/";

		public Moniker(MonikerKey monikerKey, Store store)
			: base(store)
		{
			if (monikerKey == null) throw new ArgumentNullException("monikerKey");
			MonikerKey = monikerKey;
		}

		public MonikerKey MonikerKey { get; private set; }
		public string Location { get; set; }
		public int Line { get; set; }
		public int Column { get; set; }
		public ElementLink Link { get; internal set; }
		internal DomainRoleInfo DomainRole { get; set; }

		public override string ToString() { return MonikerKey.MonikerName; }
	}

	public interface IMonikerResolver
	{
		ModelElement ResolveMoniker(Moniker moniker);
	}

	public class AmbiguousMonikerException : Exception
	{
		public AmbiguousMonikerException(string moniker, ModelElement element)
			: base("The moniker '" + moniker + "' names more than one element.")
		{
			Moniker = moniker;
			Element = element;
		}
		public string Moniker { get; private set; }
		public ModelElement Element { get; private set; }
	}

	public class SimpleMonikerResolver : IMonikerResolver, IDisposable
	{
		private readonly Store store;
		private readonly Dictionary<string, ModelElement> names = new Dictionary<string, ModelElement>(StringComparer.Ordinal);

		public SimpleMonikerResolver(Store store)
		{
			if (store == null) throw new ArgumentNullException("store");
			this.store = store;
		}

		public Store Store { get { return store; } }
		public bool IsDisposed { get; private set; }
		public SerializationContext SerializationContext { get; set; }

		public static bool IsFullyQualified(string moniker)
		{
			return moniker != null && moniker.StartsWith(Moniker.PathDelimiterString, StringComparison.Ordinal);
		}

		protected virtual bool CanBeMonikerized(DomainClassInfo domainClassInfo) { return true; }
		protected virtual string CalculateQualifiedName(ModelElement element) { return string.Empty; }
		protected virtual void OnUnresolvedMoniker(SerializationResult serializationResult, Moniker moniker) { }
		protected virtual void OnMonikerResolvedToDuplicateLink(SerializationResult serializationResult, Moniker moniker) { }
		protected virtual void OnAmbiguousMoniker(SerializationContext context, string moniker, ModelElement element1, ModelElement element2) { }
		protected virtual string UnresolvedMonikerExceptionMessage { get { return "The moniker '{0}' could not be resolved."; } }

		/// <summary>Records the element under its qualified name; throws AmbiguousMonikerException when another element has it.</summary>
		public virtual void ProcessAddedElement(ModelElement element)
		{
			if (IsDisposed || element == null || element.IsDeleted || !CanBeMonikerized(element.GetDomainClass())) return;
			string name = CalculateQualifiedName(element);
			if (string.IsNullOrEmpty(name)) return;
			ModelElement existing;
			if (names.TryGetValue(name, out existing) && existing != element && !existing.IsDeleted)
				throw new AmbiguousMonikerException(name, existing);
			names[name] = element;
		}

		/// <summary>The element recorded under the moniker's name, or the element whose Id the moniker gives.</summary>
		public virtual ModelElement ResolveMoniker(Moniker moniker)
		{
			ModelElement element;
			if (names.TryGetValue(moniker.MonikerKey.MonikerName, out element) && !element.IsDeleted) return element;
			string text = moniker.MonikerKey.MonikerName ?? string.Empty;
			int slash = text.LastIndexOf('/');
			Guid id;
			if (Guid.TryParse(slash >= 0 ? text.Substring(slash + 1) : text, out id)) return store.ElementDirectory.FindElement(id);
			return null;
		}

		/// <summary>Rebuilds the name table from the store's elements, reporting names held twice.</summary>
		private void Index(SerializationContext fallbackContext)
		{
			names.Clear();
			foreach (ModelElement element in store.ElementDirectory.AllElements)
			{
				try
				{
					ProcessAddedElement(element);
				}
				catch (AmbiguousMonikerException e)
				{
					OnAmbiguousMoniker(SerializationContext ?? fallbackContext, e.Moniker, e.Element, element);
				}
			}
		}

		/// <summary>Resolves the store's pending monikers: each link gets its element, or is deleted (and reported) when none is found.</summary>
		internal static void ResolvePendingMonikers(Store store, SerializationContext transactionSerializationContext)
		{
			if (store.PendingMonikers.Count == 0) return;
			List<SimpleMonikerResolver> resolvers = store.MonikerResolvers.OfType<SimpleMonikerResolver>().Where(r => !r.IsDisposed).ToList();
			foreach (SimpleMonikerResolver resolver in resolvers) resolver.Index(transactionSerializationContext);
			foreach (Moniker moniker in store.PendingMonikers.ToList())
			{
				ElementLink link = moniker.Link;
				if (link == null || link.IsDeleted || link.GetRolePlayer(moniker.DomainRole.Id) != moniker) { store.PendingMonikers.Remove(moniker); continue; }
				DomainClassInfo targetClass = store.DomainDataDirectory.FindDomainClass(moniker.MonikerKey.DomainClassId);
				IMonikerResolver owner = targetClass == null ? null : store.FindMonikerResolver(targetClass.DomainModel.Id);
				ModelElement element = owner != null ? owner.ResolveMoniker(moniker) : null;
				if (element == null)
				{
					foreach (IMonikerResolver other in store.MonikerResolvers)
					{
						if (other == owner) continue;
						element = other.ResolveMoniker(moniker);
						if (element != null) break;
					}
				}
				SimpleMonikerResolver reporter = (owner as SimpleMonikerResolver) ?? resolvers.FirstOrDefault();
				SerializationContext context = reporter != null && reporter.SerializationContext != null ? reporter.SerializationContext : transactionSerializationContext;
				SerializationResult result = context != null ? context.Result : null;
				if (element == null || (targetClass != null && !element.GetDomainClass().IsDerivedFrom(targetClass)))
				{
					if (reporter != null) reporter.OnUnresolvedMoniker(result, moniker);
					store.PendingMonikers.Remove(moniker);
					link.Delete();
					continue;
				}
				link.SetRolePlayer(moniker.DomainRole, element);
				if (IsDuplicate(link))
				{
					if (reporter != null) reporter.OnMonikerResolvedToDuplicateLink(result, moniker);
					link.Delete();
				}
			}
		}

		private static bool IsDuplicate(ElementLink link)
		{
			List<KeyValuePair<Guid, ModelElement>> players = link.Players.ToList();
			if (players.Count == 0 || players[0].Value == null) return false;
			return players[0].Value.LinksOfRole(players[0].Key).Any(other => other != link && !other.IsDeleted && other.GetType() == link.GetType()
				&& players.All(p => other.GetRolePlayer(p.Key) == p.Value));
		}

		public void Dispose()
		{
			IsDisposed = true;
			names.Clear();
			SerializationContext = null;
		}
	}
}
