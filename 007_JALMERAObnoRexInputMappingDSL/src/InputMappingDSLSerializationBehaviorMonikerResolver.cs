using System;
using System.Diagnostics;
using System.Text;
using Microsoft.VisualStudio.Modeling;

namespace JALMERA.ObnoRex.InputMappingDSL
{
	/// <summary>
	/// This class is a Moniker Resolver for serialization behaviors.
	/// This resolver is used to build maps between monikers and elements in a serialized file.
	/// </summary>
	public class InputMappingDSLSerializationBehaviorMonikerResolver : SimpleMonikerResolver
	{
		private DomainXmlSerializerDirectory directory;
	
		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="store">Store/Partition</param>
		/// <param name="directory">An instance of a XML directory for this model</param>
		public InputMappingDSLSerializationBehaviorMonikerResolver(Store store, DomainXmlSerializerDirectory directory) : base(store)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			this.directory = directory;
		}
	
		/// <summary>
		/// Verifies if a domain class can be monikerized.
		/// </summary>
		/// <param name="domainClassInfo">The domain class to be monikerized.</param>
		/// <returns>true if the domain class can be monikerized; otherwise, false</returns>
		protected override bool CanBeMonikerized(DomainClassInfo domainClassInfo)
		{
			if (IsDisposed || directory == null || domainClassInfo == null) return false;
			DomainClassXmlSerializer domainClassXmlSerializer = directory.GetSerializer(domainClassInfo.Id);
			// A class can be referred to by name only when its serializer gives a non-empty
			// moniker tag; a class with no serializer is never monikerized.
			if (domainClassXmlSerializer != null) return !string.IsNullOrEmpty(domainClassXmlSerializer.MonikerTagName);
			return false;
		}
	
		/// <summary>
		/// Given a ModelElement instance, calculates the qualified name or returns string.Empty if the Element should
		/// be monkierized by name.
		/// </summary>
		/// <param name="element">The ModelElement instance</param>
		/// <returns>The qualified name of the ModelElement or string.Empty</returns>
		protected override string CalculateQualifiedName(ModelElement element)
		{
			// After disposal, or with a null element, an empty name is returned instead of
			// throwing.
			if (IsDisposed || directory == null || element == null) return string.Empty;
			string result = string.Empty;
			DomainClassXmlSerializer serializer = directory.GetSerializer(element.GetDomainClass().Id);
			if (serializer != null) result = serializer.CalculateQualifiedName(directory, element);
			return result;
		}
	
		/// <summary>
		/// Called when a moniker was not resolved.
		/// </summary>
		/// <param name="serializationResult">Serialization Result</param>
		/// <param name="moniker">The unresolved moniker</param>
		protected override void OnUnresolvedMoniker(SerializationResult serializationResult, Moniker moniker)
		{
			if (serializationResult != null)
			{
				// With no result to report into, the unresolved moniker is ignored here.
				InputMappingDSLSerializationBehaviorSerializationMessages.UnresolvedMoniker(serializationResult, moniker);
			}
		}
		
		/// <summary>
		/// Called when a moniker was resolved to an element that already had a link in
		/// the recorded role of the relationship.
		/// </summary>
		/// <param name="serializationResult">Serialization Result</param>
		/// <param name="moniker">The resolved moniker</param>
		protected override void OnMonikerResolvedToDuplicateLink(SerializationResult serializationResult, Moniker moniker)
		{
			if (serializationResult != null)
			{
				InputMappingDSLSerializationBehaviorSerializationMessages.MonikerResolvedToDuplicateLink(serializationResult, moniker);
			}
			// The base handler still runs after the message is logged, so its own handling of the
			// duplicate is kept.
			base.OnMonikerResolvedToDuplicateLink(serializationResult, moniker);
		}
		
		/// <summary>
		/// Called when an ambiguous moniker is found.
		/// </summary>
		/// <param name="context">Serialization Context</param>
		/// <param name="moniker">The name of the object being monikerized</param>
		/// <param name="element1">Element Link 1 used to resolve the moniker.</param>
		/// <param name="element2">Element Link 2 used to resolve the moniker.</param>
		protected override void OnAmbiguousMoniker(SerializationContext context, string moniker, ModelElement element1, ModelElement element2)
		{
			if (context != null)
			{
				InputMappingDSLSerializationBehaviorSerializationMessages.AmbiguousMoniker(context, moniker, element1, element2);
			}
			base.OnAmbiguousMoniker(context, moniker, element1, element2);
		}
				
		/// <summary>
		/// You can override this property to change the exception string shown during model opening if you did
		/// not create any moniker resolution errors by implementing the OnUnresolvedMonikker() or
		/// OnAmbiguousMoniker() methods.
		/// </summary>
		/// <value>The localized resource for 'CannotOpenDocument'</value>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		protected override string UnresolvedMonikerExceptionMessage
		{
			[DebuggerStepThrough]
			get
			{
				// This message is used when no moniker error was reported by the handlers above.
				return InputMappingDSLSerializationBehaviorSerializationMessages.ResourceManager.GetString("CannotOpenDocument");
			}
		}
	}
}
