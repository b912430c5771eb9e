// Stand-in for the Visual Studio DSL SDK (Microsoft.VisualStudio.Modeling.Validation): validation methods are
// found by their attributes ([ValidationState(Enabled)] on the class, [ValidationMethod(categories)] on the
// method) and run by category; the messages they log go to the controller's observers.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Reflection;

namespace Microsoft.VisualStudio.Modeling.Validation
{
	[Flags]
	public enum ValidationCategories
	{
		Open = 0x1,
		Save = 0x2,
		Menu = 0x4,
		Custom = 0x8,
		Load = 0x10
	}

	public enum ValidationState { Disabled, Enabled, Inherited }

	public enum ViolationType { Error, Warning, Message }

	[AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
	public sealed class ValidationStateAttribute : Attribute
	{
		public ValidationStateAttribute(ValidationState state) { ValidationState = state; }
		public ValidationState ValidationState { get; private set; }
	}

	[AttributeUsage(AttributeTargets.Method, AllowMultiple = false, Inherited = true)]
	public sealed class ValidationMethodAttribute : Attribute
	{
		public ValidationMethodAttribute() : this(ValidationCategories.Open | ValidationCategories.Save | ValidationCategories.Menu) { }
		public ValidationMethodAttribute(ValidationCategories categories) { Categories = categories; }
		public ValidationCategories Categories { get; private set; }
	}

	public class ValidationMessage
	{
		public ValidationMessage(string code, string description, ViolationType type, IEnumerable<ModelElement> referencedModelElements)
		{
			Code = code;
			Description = description;
			Type = type;
			ReferencedModelElements = (referencedModelElements ?? Enumerable.Empty<ModelElement>()).Where(e => e != null).ToList().AsReadOnly();
		}

		public string Code { get; private set; }
		public string Description { get; private set; }
		public ViolationType Type { get; private set; }
		public ReadOnlyCollection<ModelElement> ReferencedModelElements { get; private set; }
		public string File { get; set; }
		public int Line { get; set; }
		public int Column { get; set; }

		public override string ToString() { return Type + " " + Code + ": " + Description; }
	}

	/// <summary>What a validation method gets: the categories being run and the place to log its findings.</summary>
	public class ValidationContext
	{
		private readonly List<ValidationMessage> messages = new List<ValidationMessage>();
		private readonly ValidationController controller;

		/// <summary>
		/// The elements are dropped in this stub; the SDK's context exposes them to validation
		/// methods as ValidationSubjects.
		/// </summary>
		internal ValidationContext(ValidationController controller, ValidationCategories categories, IEnumerable<ModelElement> elements)
		{
			this.controller = controller;
			Categories = categories;
		}

		public ValidationCategories Categories { get; private set; }

		public ValidationMessage LogError(string description, string code, params ModelElement[] elements) { return LogMessage(new ValidationMessage(code, description, ViolationType.Error, elements)); }
		public ValidationMessage LogWarning(string description, string code, params ModelElement[] elements) { return LogMessage(new ValidationMessage(code, description, ViolationType.Warning, elements)); }
		private ValidationMessage LogMessage(ValidationMessage message)
		{
			messages.Add(message);
			if (controller != null) controller.MessageAdded(message);
			return message;
		}
	}

	public class ValidationMessageObserver
	{
		private readonly List<ValidationMessage> messages = new List<ValidationMessage>();

		public ValidationMessageObserver() { }

		public ReadOnlyCollection<ValidationMessage> ValidationMessages { get { return messages.AsReadOnly(); } }

		protected virtual void OnValidationMessageAdded(ValidationMessage addedMessage) { messages.Add(addedMessage); }

		internal void Added(ValidationMessage message) { OnValidationMessageAdded(message); }
	}

	public class ValidationController
	{
		private readonly List<ValidationMessageObserver> observers = new List<ValidationMessageObserver>();
		private readonly List<ValidationMessage> messages = new List<ValidationMessage>();

		public ValidationController() { }

		public ReadOnlyCollection<ValidationMessage> ValidationMessages { get { return messages.AsReadOnly(); } }

		public void AddObserver(ValidationMessageObserver observer)
		{
			if (observer != null && !observers.Contains(observer)) observers.Add(observer);
		}

		public void RemoveObserver(ValidationMessageObserver observer) { observers.Remove(observer); }

		internal void MessageAdded(ValidationMessage message)
		{
			messages.Add(message);
			foreach (ValidationMessageObserver observer in observers.ToList()) observer.Added(message);
		}


		public bool Validate(Partition partition, ValidationCategories categories)
		{
			if (partition == null) throw new ArgumentNullException("partition");
			return Validate(partition.ElementDirectory.AllElements, categories);
		}

		public bool Validate(Store store, ValidationCategories categories)
		{
			if (store == null) throw new ArgumentNullException("store");
			return Validate(store.ElementDirectory.AllElements, categories);
		}

		public bool Validate(ModelElement element, ValidationCategories categories)
		{
			return Validate(new[] { element }, categories);
		}

		/// <summary>Runs, on each element, the validation methods of its class whose categories meet the given ones; true when none logged an error.</summary>
		public virtual bool Validate(IEnumerable<ModelElement> elements, ValidationCategories categories)
		{
			messages.Clear();
			List<ModelElement> subjects = elements.Where(e => e != null && !e.IsDeleted).ToList();
			ValidationContext context = new ValidationContext(this, categories, subjects);
			foreach (ModelElement element in subjects)
			{
				foreach (MethodInfo method in MethodsOf(element.GetType(), categories))
				{
					try
					{
						method.Invoke(element, new object[] { context });
					}
					catch (TargetInvocationException e)
					{
						throw e.InnerException;
					}
				}
			}
			return !messages.Any(m => m.Type == ViolationType.Error);
		}

		private static readonly Dictionary<Type, List<KeyValuePair<MethodInfo, ValidationCategories>>> cache = new Dictionary<Type, List<KeyValuePair<MethodInfo, ValidationCategories>>>();

		private static IEnumerable<MethodInfo> MethodsOf(Type type, ValidationCategories categories)
		{
			List<KeyValuePair<MethodInfo, ValidationCategories>> methods;
			lock (cache)
			{
				if (!cache.TryGetValue(type, out methods))
				{
					methods = new List<KeyValuePair<MethodInfo, ValidationCategories>>();
					for (Type t = type; t != null && t != typeof(ModelElement); t = t.BaseType)
					{
						ValidationStateAttribute state = (ValidationStateAttribute)Attribute.GetCustomAttribute(t, typeof(ValidationStateAttribute), false);
						// Only a type marked Enabled itself contributes methods; this stub treats
						// Inherited like Disabled, unlike the SDK, where Inherited takes the base
						// class's state.
						if (state == null || state.ValidationState != ValidationState.Enabled) continue;
						foreach (MethodInfo method in t.GetMethods(BindingFlags.Instance | BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.DeclaredOnly))
						{
							ValidationMethodAttribute attr = (ValidationMethodAttribute)Attribute.GetCustomAttribute(method, typeof(ValidationMethodAttribute), false);
							ParameterInfo[] parameters = method.GetParameters();
							if (attr == null || parameters.Length != 1 || parameters[0].ParameterType != typeof(ValidationContext)) continue;
							methods.Add(new KeyValuePair<MethodInfo, ValidationCategories>(method, attr.Categories));
						}
					}
					cache[type] = methods;
				}
			}
			return methods.Where(m => (m.Value & categories) != 0).Select(m => m.Key).ToList();
		}
	}
}
