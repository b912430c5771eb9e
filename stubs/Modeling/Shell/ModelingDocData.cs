// Stand-in for the Visual Studio DSL SDK (Microsoft.VisualStudio.Modeling.Shell): the document data of one
// model file, without the IDE: a Store holding the designer's domain models, the file name, the root element
// and the DocumentLoaded event; the designer's own DocData does the loading and saving.
using System;
using System.Collections.Generic;
using System.Linq;

namespace Microsoft.VisualStudio.Modeling.Shell
{
	public abstract class ModelingDocData
	{
		private readonly IServiceProvider serviceProvider;
		private Store store;

		protected ModelingDocData(IServiceProvider serviceProvider)
		{
			this.serviceProvider = serviceProvider;
		}

		/// <summary>The domain models the Store is created with.</summary>
		protected abstract IList<Type> GetDomainModels();

		/// <summary>Created on first use, with the host's services and the domain models.</summary>
		public Store Store
		{
			get
			{
				if (store == null)
				{
					store = new Store(serviceProvider, GetDomainModels().ToArray());
				}
				return store;
			}
		}

		public string FileName { get; private set; }

		public ModelElement RootElement { get; protected set; }

		public event EventHandler DocumentLoaded;

		protected virtual void OnDocumentLoaded(EventArgs e)
		{
			if (DocumentLoaded != null)
			{
				DocumentLoaded(this, e);
			}
		}

		/// <summary>Opens the file as the document (what the IDE does when the file is opened).</summary>
		public void Load(string fileName)
		{
			FileName = fileName;
			Load(fileName, false);
		}

		/// <summary>Saves the document to the file (what the IDE does on Save).</summary>
		public void Save(string fileName)
		{
			FileName = fileName;
			SaveDocument(fileName);
		}

		protected abstract void Load(string fileName, bool isReload);

		protected abstract void SaveDocument(string fileName);
	}
}
