using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;

namespace JALMERA.ObnoRex.InputMappingDSL
{
	/// <summary>
	/// Serialization behavior type - used to construct the Xml directory for this model.
	/// </summary>
	/// <remarks>By extending this type, you can customize your serialization behavior,
	/// specify custom serializer types to be used and more.</remarks>
	public abstract class InputMappingDSLSerializationBehaviorBase : global::Microsoft.VisualStudio.Modeling.DomainXmlSerializationBehavior
	{
		#region Private storage
		/// <summary>
		/// Static, so the list is built once per process and shared by every instance and subclass;
		/// custom types read on the first call are kept for good.
		/// </summary>
		private static List<global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectoryEntry> serializerTypes;
		#endregion

		#region Constructor
		/// <summary>
		/// InputMappingDSLSerializationBehaviorBase Constructor.
		/// </summary>
		protected InputMappingDSLSerializationBehaviorBase()
		{
		}
		#endregion

		#region Optional: Custom types
		/// <summary>
		/// Gets a read-only collection of {doctype-public-identifier, type} pairs.
		/// This is used when constructing the xml directory for this model.
		/// </summary>
		/// <returns>A collection of serializer types.</returns>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		protected virtual ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectoryEntry> CustomSerializerTypes
		{
			[DebuggerStepThrough]
			get
			{
				return null;
			}
		}

		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		public override ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectoryEntry> AllSerializers
		{
			get
			{
				// Not locked, so two threads on the first call may each build the list; both hold
				// the same entries.
				if (serializerTypes == null)
				{
					// Populate with custom types.
					ReadOnlyCollection<global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectoryEntry> customTypes = CustomSerializerTypes;
					int customTypesCount = customTypes != null ? customTypes.Count : 0;
					// Capacity is the three built-in entries plus the custom ones, for example 3 +
					// 2 = 5 when two custom entries are given.
					serializerTypes = new List<global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectoryEntry>(3 + customTypesCount);
					serializerTypes.Add(new global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectoryEntry(global::JALMERA.ObnoRex.InputMappingDSL.InputMapping.DomainClassId, typeof(InputMappingSerializer)));
					serializerTypes.Add(new global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectoryEntry(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollection.DomainClassId, typeof(InputMappingCollectionSerializer)));
					serializerTypes.Add(new global::Microsoft.VisualStudio.Modeling.DomainXmlSerializerDirectoryEntry(global::JALMERA.ObnoRex.InputMappingDSL.InputMappingCollectionHasInputMappings.DomainClassId, typeof(InputMappingCollectionHasInputMappingsSerializer)));
					if (customTypesCount > 0)
					{
						serializerTypes.AddRange(customTypes);
					}
				}

				// A read-only wrapper is handed out so callers cannot change the shared list.
				return serializerTypes.AsReadOnly();
			}
		}
		#endregion
	}
}
