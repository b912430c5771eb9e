using System;
using System.Diagnostics;
using Microsoft.VisualStudio.Modeling;

namespace JALMERA.ObnoRex.GameDefinitionDSL
{
	/// <summary>
	/// This class is a Moniker Resolver for serialization behaviors.
	/// This resolver is used to build maps between monikers and elements in a serialized file.
	/// </summary>
	public class GameDefinitionDSLSerializationBehaviorMonikerResolver : SimpleMonikerResolver
	{
		private DomainXmlSerializerDirectory directory;

		/// <summary>
		/// Constructor
		/// </summary>
		/// <param name="store">Store/Partition</param>
		/// <param name="directory">An instance of a XML directory for this model</param>
		public GameDefinitionDSLSerializationBehaviorMonikerResolver(Store store, DomainXmlSerializerDirectory directory) : base(store)
		{
			Debug.Assert(directory != null);
			if (directory == null) throw new ArgumentNullException("directory");
			this.directory = directory;
		}

		/// <summary>
		/// A domain class can be monikerized when its serializer has a moniker tag.
		/// </summary>
		protected override bool CanBeMonikerized(DomainClassInfo domainClassInfo)
		{
			if (IsDisposed || directory == null || domainClassInfo == null) return false;
			DomainClassXmlSerializer domainClassXmlSerializer = directory.GetSerializer(domainClassInfo.Id);
			return domainClassXmlSerializer != null && !string.IsNullOrEmpty(domainClassXmlSerializer.MonikerTagName);
		}

		/// <summary>
		/// The qualified name of the element, as its serializer calculates it.
		/// </summary>
		protected override string CalculateQualifiedName(ModelElement element)
		{
			if (IsDisposed || directory == null || element == null) return string.Empty;
			DomainClassXmlSerializer serializer = directory.GetSerializer(element.GetDomainClass().Id);
			return serializer != null ? serializer.CalculateQualifiedName(directory, element) : string.Empty;
		}

		/// <summary>
		/// Called when a moniker was not resolved.
		/// </summary>
		protected override void OnUnresolvedMoniker(SerializationResult serializationResult, Moniker moniker)
		{
			if (serializationResult != null)
			{
				GameDefinitionDSLSerializationBehaviorSerializationMessages.UnresolvedMoniker(serializationResult, moniker);
			}
		}

		/// <summary>
		/// Called when a moniker was resolved to an element that already had a link in
		/// the recorded role of the relationship.
		/// </summary>
		protected override void OnMonikerResolvedToDuplicateLink(SerializationResult serializationResult, Moniker moniker)
		{
			if (serializationResult != null)
			{
				GameDefinitionDSLSerializationBehaviorSerializationMessages.MonikerResolvedToDuplicateLink(serializationResult, moniker);
			}
			base.OnMonikerResolvedToDuplicateLink(serializationResult, moniker);
		}

		/// <summary>
		/// Called when an ambiguous moniker is found.
		/// </summary>
		protected override void OnAmbiguousMoniker(SerializationContext context, string moniker, ModelElement element1, ModelElement element2)
		{
			if (context != null)
			{
				GameDefinitionDSLSerializationBehaviorSerializationMessages.AmbiguousMoniker(context, moniker, element1, element2);
			}
			base.OnAmbiguousMoniker(context, moniker, element1, element2);
		}
	}
}
