// Stand-in for the Visual Studio DSL SDK (Microsoft.VisualStudio.Modeling): the base classes of the
// generated domain property handlers; ValueChanging/ValueChanged record the change in the open transaction.
using System;
using System.Reflection;

namespace Microsoft.VisualStudio.Modeling
{
	public abstract class DomainPropertyValueHandler
	{
		protected DomainPropertyValueHandler() { }

		public abstract Guid DomainPropertyId { get; }
		public abstract Type ValueType { get; }
		internal virtual bool IsCalculated { get { return false; } }
		public abstract object GetValueAsObject(ModelElement element);
		public abstract void SetValueAsObject(ModelElement element, object value);

		/// <summary>The handler's singleton: its static Instance field or property.</summary>
		internal static DomainPropertyValueHandler InstanceOf(Type handlerType)
		{
			if (handlerType == null) return null;
			const BindingFlags flags = BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Static | BindingFlags.FlattenHierarchy;
			FieldInfo field = handlerType.GetField("Instance", flags);
			if (field != null) return field.GetValue(null) as DomainPropertyValueHandler;
			PropertyInfo property = handlerType.GetProperty("Instance", flags);
			if (property != null) return property.GetValue(null, null) as DomainPropertyValueHandler;
			return Activator.CreateInstance(handlerType, true) as DomainPropertyValueHandler;
		}
	}

	public abstract class DomainPropertyValueHandler<TElement, TValue> : DomainPropertyValueHandler where TElement : ModelElement
	{
		protected DomainPropertyValueHandler() { }

		public abstract TValue GetValue(TElement element);
		public abstract void SetValue(TElement element, TValue newValue);

		public override Type ValueType { get { return typeof(TValue); } }
		public override object GetValueAsObject(ModelElement element) { return GetValue((TElement)element); }
		public override void SetValueAsObject(ModelElement element, object value) { SetValue((TElement)element, (TValue)value); }

		/// <summary>Called before the storage changes: a change needs an open transaction.</summary>
		protected virtual void ValueChanging(TElement element, TValue oldValue, TValue newValue)
		{
			if (element == null) throw new ArgumentNullException("element");
			element.Store.CheckCanChange(element);
		}

		/// <summary>Called after the storage changed: records undo and the change for the rules.</summary>
		protected virtual void ValueChanged(TElement element, TValue oldValue, TValue newValue)
		{
			if (element == null) throw new ArgumentNullException("element");
			element.Store.RecordPropertyChange(element, this, oldValue, newValue);
		}
	}

	public abstract class CalculatedPropertyValueHandler<TElement, TValue> : DomainPropertyValueHandler<TElement, TValue> where TElement : ModelElement
	{
		protected CalculatedPropertyValueHandler() { }
		internal override bool IsCalculated { get { return true; } }

		public override void SetValue(TElement element, TValue newValue)
		{
			throw new InvalidOperationException("A calculated property cannot be set.");
		}
	}
}
