// Stand-in for the Visual Studio DSL SDK (Microsoft.VisualStudio.Modeling): rules (classes carrying
// [RuleOn] that the domain models list), their event arguments, and the RuleManager that enables them and
// fires them when a transaction commits.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.VisualStudio.Modeling
{
	public abstract class Rule
	{
		protected Rule() { }
	}

	public abstract class AddRule : Rule
	{
		public virtual void ElementAdded(ElementAddedEventArgs e) { }
	}

	public abstract class ChangeRule : Rule
	{
		public virtual void ElementPropertyChanged(ElementPropertyChangedEventArgs e) { }
	}

	public abstract class DeleteRule : Rule
	{
		public virtual void ElementDeleted(ElementDeletedEventArgs e) { }
	}

	public abstract class RolePlayerChangeRule : Rule
	{
		public virtual void RolePlayerChanged(RolePlayerChangedEventArgs e) { }
	}

	public abstract class ElementEventArgs : EventArgs
	{
		protected ElementEventArgs(ModelElement element) { ModelElement = element; }
		public ModelElement ModelElement { get; private set; }
		public DomainClassInfo DomainClass { get { return ModelElement.GetDomainClass(); } }
	}

	public class ElementAddedEventArgs : ElementEventArgs
	{
		public ElementAddedEventArgs(ModelElement element) : base(element) { }
	}

	public class ElementDeletedEventArgs : ElementEventArgs
	{
		public ElementDeletedEventArgs(ModelElement element) : base(element) { }
	}

	public class ElementPropertyChangedEventArgs : ElementEventArgs
	{
		public ElementPropertyChangedEventArgs(ModelElement element, DomainPropertyInfo domainProperty, object oldValue, object newValue)
			: base(element)
		{
			DomainProperty = domainProperty;
			OldValue = oldValue;
			NewValue = newValue;
		}
		public DomainPropertyInfo DomainProperty { get; private set; }
		public object OldValue { get; private set; }
		public object NewValue { get; private set; }
	}

	public class RolePlayerChangedEventArgs : ElementEventArgs
	{
		public RolePlayerChangedEventArgs(ElementLink link, DomainRoleInfo domainRole, ModelElement oldRolePlayer, ModelElement newRolePlayer)
			: base(link)
		{
			DomainRole = domainRole;
			OldRolePlayer = oldRolePlayer;
			NewRolePlayer = newRolePlayer;
		}
		public ElementLink ElementLink { get { return (ElementLink)ModelElement; } }
		public DomainRoleInfo DomainRole { get; private set; }
		public DomainRelationshipInfo DomainRelationship { get { return DomainRole.DomainRelationship; } }
		public ModelElement OldRolePlayer { get; private set; }
		public ModelElement NewRolePlayer { get; private set; }
	}

	public class RuleManager
	{
		private sealed class Entry
		{
			public Rule Rule;
			public Type TypeOfElement;
			public TimeToFire FireTime;
			public int Priority;
			public bool Enabled;
		}

		private readonly Store store;
		private readonly List<Entry> entries = new List<Entry>();

		internal RuleManager(Store store) { this.store = store; }

		/// <summary>Registers the rule classes among the domain model's custom and generated types, one entry per [RuleOn].</summary>
		internal void AddRulesOf(DomainModel model)
		{
			foreach (Type type in model.CustomTypes.Concat(model.GeneratedTypes).Distinct())
			{
				if (!typeof(Rule).IsAssignableFrom(type) || type.IsAbstract || entries.Any(e => e.Rule.GetType() == type)) continue;
				RuleOnAttribute[] attributes = (RuleOnAttribute[])type.GetCustomAttributes(typeof(RuleOnAttribute), true);
				if (attributes.Length == 0) continue;
				Rule rule = (Rule)Activator.CreateInstance(type, true);
				foreach (RuleOnAttribute attribute in attributes)
				{
					entries.Add(new Entry { Rule = rule, TypeOfElement = attribute.TypeOfElement, FireTime = attribute.FireTime, Priority = attribute.Priority, Enabled = !attribute.InitiallyDisabled });
				}
			}
		}

		public void EnableRule(Type ruleType) { SetEnabled(ruleType, true); }
		public void DisableRule(Type ruleType) { SetEnabled(ruleType, false); }

		private void SetEnabled(Type ruleType, bool enabled)
		{
			if (ruleType == null) throw new ArgumentNullException("ruleType");
			foreach (Entry entry in entries.Where(e => ruleType.IsInstanceOfType(e.Rule))) entry.Enabled = enabled;
		}

		/// <summary>Calls every enabled rule whose kind and [RuleOn] type match the change.</summary>
		internal void Fire(ElementEventArgs change)
		{
			// FireTime is stored but never read here, so every enabled matching rule runs when a
			// transaction commits, nested ones included. The SDK instead fires Inline rules at
			// once, and LocalCommit or TopLevelCommit rules at the commit their TimeToFire names.
			foreach (Entry entry in entries.Where(e => e.Enabled && e.TypeOfElement.IsInstanceOfType(change.ModelElement)).OrderBy(e => e.Priority).ToList())
			{
				if (!entry.Enabled) continue;
				if (change is ElementAddedEventArgs)
				{
					AddRule rule = entry.Rule as AddRule;
					if (rule != null && !change.ModelElement.IsDeleted) rule.ElementAdded((ElementAddedEventArgs)change);
				}
				else if (change is ElementPropertyChangedEventArgs)
				{
					ChangeRule rule = entry.Rule as ChangeRule;
					if (rule != null && !change.ModelElement.IsDeleted) rule.ElementPropertyChanged((ElementPropertyChangedEventArgs)change);
				}
				else if (change is RolePlayerChangedEventArgs)
				{
					RolePlayerChangeRule rule = entry.Rule as RolePlayerChangeRule;
					if (rule != null && !change.ModelElement.IsDeleted) rule.RolePlayerChanged((RolePlayerChangedEventArgs)change);
				}
				else if (change is ElementDeletedEventArgs)
				{
					DeleteRule rule = entry.Rule as DeleteRule;
					if (rule != null) rule.ElementDeleted((ElementDeletedEventArgs)change);
				}
			}
		}
	}
}
