using System;
using Microsoft.VisualStudio.Modeling;

namespace JALMERA.FeatureModelDSL
{
	/// <summary>
	/// Resolves the monikers read from a feature model file: an element is known by the
	/// qualified name its serializer gives it ("/Model/Feature", or an alternative's Id).
	/// </summary>
	public class FeatureModelDSLSerializationBehaviorMonikerResolver : SimpleMonikerResolver
	{
		private readonly DomainXmlSerializerDirectory directory;

		public FeatureModelDSLSerializationBehaviorMonikerResolver(Store store, DomainXmlSerializerDirectory directory)
			: base(store)
		{
			if (directory == null) throw new ArgumentNullException("directory");
			this.directory = directory;
		}

		/// <summary>
		/// Only the classes whose serializer has a moniker tag are referred to by monikers.
		/// </summary>
		protected override bool CanBeMonikerized(DomainClassInfo domainClassInfo)
		{
			DomainClassXmlSerializer serializer = directory.GetSerializer(domainClassInfo.Id);
			return serializer != null && !string.IsNullOrEmpty(serializer.MonikerTagName);
		}

		protected override string CalculateQualifiedName(ModelElement mel)
		{
			DomainClassXmlSerializer serializer = directory.GetSerializer(mel.GetDomainClass().Id);
			return (serializer == null) ? string.Empty : serializer.CalculateQualifiedName(directory, mel);
		}

		protected override void OnUnresolvedMoniker(SerializationResult serializationResult, Moniker moniker)
		{
			if (serializationResult != null)
			{
				FeatureModelDSLSerializationBehaviorSerializationMessages.UnresolvedMoniker(serializationResult, moniker);
			}
		}
	}
}
