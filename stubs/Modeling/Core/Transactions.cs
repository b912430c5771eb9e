// Stand-in for the Visual Studio DSL SDK (Microsoft.VisualStudio.Modeling): transactions. Every change is
// recorded with its undo step; Commit resolves monikers (serializing transactions) and fires the rules;
// Rollback, or disposing an uncommitted transaction, undoes the changes in reverse order.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.VisualStudio.Modeling
{
	public class TransactionManager
	{
		private readonly Store store;
		internal readonly List<Transaction> stack = new List<Transaction>();

		internal TransactionManager(Store store) { this.store = store; }

		public Store Store { get { return store; } }
		public bool InTransaction { get { return stack.Count > 0; } }
		public Transaction CurrentTransaction { get { return stack.Count == 0 ? null : stack[stack.Count - 1]; } }
		public Transaction TopLevelTransaction { get { return stack.Count == 0 ? null : stack[0]; } }

		public Transaction BeginTransaction() { return BeginTransaction(string.Empty, false, null); }
		public Transaction BeginTransaction(string transactionName) { return BeginTransaction(transactionName, false, null); }
		public Transaction BeginTransaction(string transactionName, bool isSerializing) { return BeginTransaction(transactionName, isSerializing, null); }

		public Transaction BeginTransaction(string transactionName, bool isSerializing, TransactionContext context)
		{
			if (store.Disposed) throw new ObjectDisposedException("Store");
			Transaction transaction = new Transaction(store, CurrentTransaction, transactionName, isSerializing, context);
			stack.Add(transaction);
			return transaction;
		}
	}

	public class Transaction : IDisposable
	{
		internal readonly List<Action> undo = new List<Action>();
		internal readonly List<ElementEventArgs> changes = new List<ElementEventArgs>();
		private readonly bool isSerializing;

		internal Transaction(Store store, Transaction parent, string name, bool isSerializing, TransactionContext context)
		{
			Store = store;
			Parent = parent;
			Name = name ?? string.Empty;
			this.isSerializing = isSerializing;
			Context = context ?? new TransactionContext();
			IsActive = true;
			Id = Guid.NewGuid();
		}

		public Guid Id { get; private set; }
		public Store Store { get; private set; }
		public string Name { get; private set; }
		internal Transaction Parent { get; private set; }
		public bool IsActive { get; private set; }
		public bool IsSerializing { get { return isSerializing || (Parent != null && Parent.IsSerializing); } }
		public TransactionContext Context { get; private set; }
		public Transaction TopLevelTransaction { get { return Parent == null ? this : Parent.TopLevelTransaction; } }

		private void CheckCurrent()
		{
			if (!IsActive) throw new InvalidOperationException("The transaction '" + Name + "' is no longer active.");
			if (Store.TransactionManager.CurrentTransaction != this) throw new InvalidOperationException("The transaction '" + Name + "' has an open nested transaction.");
		}

		/// <summary>Resolves the monikers read in a serializing transaction, fires the rules on the changes, and hands the undo steps to the outer transaction.</summary>
		public void Commit()
		{
			CheckCurrent();
			if (isSerializing)
			{
				object context;
				Context.TryGetValue(SerializationContext.TransactionContextKey, out context);
				SimpleMonikerResolver.ResolvePendingMonikers(Store, context as SerializationContext);
			}
			// Rules run on every Commit in this stub, nested transactions included, whereas the
			// SDK defaults rules to the top-level commit. Changes the rules make are fired again
			// in further rounds, and the 1001st round throws.
			int rounds = 0;
			while (changes.Count > 0)
			{
				if (++rounds > 1000) throw new InvalidOperationException("The rules keep changing the store.");
				List<ElementEventArgs> batch = changes.ToList();
				changes.Clear();
				foreach (ElementEventArgs change in batch) Store.RuleManager.Fire(change);
			}
			Store.TransactionManager.stack.Remove(this);
			IsActive = false;
			if (Parent != null) Parent.undo.AddRange(undo);
			undo.Clear();
		}

		/// <summary>Undoes every change made in this transaction (and in the nested ones it took over).</summary>
		public void Rollback()
		{
			if (!IsActive) throw new InvalidOperationException("The transaction '" + Name + "' is no longer active.");
			List<Transaction> stack = Store.TransactionManager.stack;
			while (stack.Count > 0 && stack[stack.Count - 1] != this) stack[stack.Count - 1].Rollback();
			Store.Undo(() =>
			{
				for (int i = undo.Count - 1; i >= 0; i--) undo[i]();
			});
			undo.Clear();
			changes.Clear();
			stack.Remove(this);
			IsActive = false;
		}

		public void Dispose()
		{
			if (IsActive) Rollback();
		}
	}

	/// <summary>Data a caller hands to the code that runs inside a transaction (the serialization context, for one).</summary>
	public class TransactionContext
	{
		private readonly Dictionary<object, object> contextInfo = new Dictionary<object, object>();

		public void Add(object key, object value) { contextInfo.Add(key, value); }
		public bool ContainsKey(object key) { return contextInfo.ContainsKey(key); }
		public bool TryGetValue(object key, out object value) { return contextInfo.TryGetValue(key, out value); }
		public object this[object key] { get { return contextInfo[key]; } set { contextInfo[key] = value; } }
	}
}
