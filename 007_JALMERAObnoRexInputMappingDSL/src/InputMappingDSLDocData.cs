using System;
using System.Collections.Generic;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.Modeling.Validation;

namespace JALMERA.ObnoRex.InputMappingDSL
{
	/// <summary>
	/// Document data of an input mapping file: loads and saves it through
	/// InputMappingDSLSerializationHelper and raises DocumentLoaded once the model is loaded.
	/// </summary>
	public class InputMappingDSLDocData : ModelingDocData
	{
		public InputMappingDSLDocData(IServiceProvider serviceProvider)
			: base(serviceProvider)
		{
		}

		/// <summary>
		/// Messages of the last load or save, including the Load-category validation messages.
		/// </summary>
		public SerializationResult SerializationResult { get; private set; }

		/// <summary>
		/// Holds the messages of the last validation: Open after loading, Save before saving.
		/// </summary>
		public ValidationController ValidationController { get; } = new ValidationController();

		protected override IList<Type> GetDomainModels()
		{
			return new Type[] { typeof(InputMappingDSLDomainModel) };
		}

		protected override void Load(string fileName, bool isReload)
		{
			SerializationResult serializationResult = new SerializationResult();
			InputMappingCollection modelRoot;

			using (Transaction transaction = this.Store.TransactionManager.BeginTransaction("Load model", true))
			{
				modelRoot = InputMappingDSLSerializationHelper.Instance.LoadModel(serializationResult, this.Store, fileName, null, this.ValidationController);
				this.SerializationResult = serializationResult;
				// A failed load is rolled back when the transaction is disposed uncommitted.
				if (serializationResult.Failed)
				{
					return;
				}
				transaction.Commit();
			}

			this.RootElement = modelRoot;
			this.ValidationController.Validate(this.Store.DefaultPartition, ValidationCategories.Open);
			OnDocumentLoaded(EventArgs.Empty);
		}

		protected override void SaveDocument(string fileName)
		{
			this.ValidationController.Validate(this.Store.DefaultPartition, ValidationCategories.Save);
			SerializationResult serializationResult = new SerializationResult();
			InputMappingDSLSerializationHelper.Instance.SaveModel(serializationResult, (InputMappingCollection)this.RootElement, fileName);
			this.SerializationResult = serializationResult;
		}
	}
}
