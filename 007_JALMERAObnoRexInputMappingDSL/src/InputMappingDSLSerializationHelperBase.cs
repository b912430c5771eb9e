using System;
using System.Collections.Generic;
using System.Diagnostics;
using System.IO;
using System.Text;
using System.Xml;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Validation;

namespace JALMERA.ObnoRex.InputMappingDSL
{
	/// <summary>
	/// Define the unified serialization/deserialization helper for InputMappingDSL DSL.
	/// </summary>
	public abstract class InputMappingDSLSerializationHelperBase
	{
		#region Loading
				/// <summary>
		/// Open a file-based ModelingDocData for the a model of the <see cref="InputMappingCollection"/>.
		/// </summary>
		/// <param name="store">Target <see cref="Store"/>.</param>
		/// <param name="fileName">Input file name name.</param>
		/// <param name="schemaResolver">ISchemaResolver for import of external schemas. See DomainXmlSerializationHelper.LoadModel for more details.</param>
		/// <param name="validationController">ValidationController to use for validation.</param>
		public virtual InputMappingCollection LoadModel(Store store, string fileName, ISchemaResolver schemaResolver, ValidationController validationController)
		{
			// Loads into the store's default partition; the caller still needs an open transaction
			// on that store, or the partition overload throws.
			if(store == null) throw new ArgumentNullException("store");
			return LoadModel(new SerializationResult(), store.DefaultPartition, fileName, schemaResolver, validationController);
		}


		/// <summary>
		/// Open a file-based ModelingDocData for the a model of the <see cref="InputMappingCollection"/>.
		/// </summary>
		/// <param name="serializationResult">Serialization error results.</param>
		/// <param name="store">Target <see cref="Store"/>.</param>
		/// <param name="fileName">Input file name name.</param>
		/// <param name="schemaResolver">ISchemaResolver for import of external schemas. See DomainXmlSerializationHelper.LoadModel for more details.</param>
		/// <param name="validationController">ValidationController to use for validation.</param>
		public virtual InputMappingCollection LoadModel(SerializationResult serializationResult, Store store, string fileName, ISchemaResolver schemaResolver, ValidationController validationController)
		{
			if(store == null) throw new ArgumentNullException("store");
			// Same as the overload above, but errors and warnings are added to the caller's result
			// instead of a fresh one that the caller cannot inspect.
			return LoadModel(serializationResult, store.DefaultPartition, fileName, schemaResolver, validationController);
		}

		/// <summary>
		/// Open a file-based ModelingDocData for the a model of the <see cref="InputMappingCollection"/>.
		/// </summary>
		/// <param name="serializationResult">Serialization error results.</param>
		/// <param name="partition">Target mapped <see cref="Partition"/>. This partition must be in a transaction currently.</param>
		/// <param name="fileName">Input file name name.</param>
		/// <param name="schemaResolver">ISchemaResolver for import of external schemas. See DomainXmlSerializationHelper.LoadModel for more details.</param>
		/// <param name="validationController">ValidationController to use for validation.</param>
		public virtual InputMappingCollection LoadModel(SerializationResult serializationResult, Partition partition, string fileName, ISchemaResolver schemaResolver, ValidationController validationController)
		{
			if(serializationResult == null) throw new ArgumentNullException("serializationResult");
			if(partition == null) throw new ArgumentNullException("partition");
			// An empty file name is rejected with the same exception as a null one.
			if(string.IsNullOrEmpty(fileName)) throw new ArgumentNullException("fileName");
			// The load transaction below is nested inside this outer transaction, which decides
			// whether the loaded elements are finally kept.
			if(!partition.Store.TransactionActive) throw new InvalidOperationException(InputMappingDSLDomainModel.SingletonResourceManager.GetString("MissingTransaction"));


			InputMappingCollection modelRoot = null;
			// This looks up the base root serializer; the serializer for the actual class is
			// resolved after the instance exists.
			DomainClassXmlSerializer rootElementSerializer = Directory.GetSerializer(InputMappingCollection.DomainClassId);
			Debug.Assert(rootElementSerializer != null, "Cannot find serializer for InputMappingCollection!");
			if (rootElementSerializer != null)
			{
				// A missing or unreadable file raises from here; only XML parse errors are turned
				// into messages below.
				using (FileStream stream = File.OpenRead(fileName))
				{
					// The second argument marks this as a serialization transaction.
					using(Transaction deserializationTransaction = partition.Store.TransactionManager.BeginTransaction("Load Model from " + fileName, true))
					{
						SerializationContext serializationContext = new SerializationContext(Directory, stream.Name, serializationResult);

						// Must run before reading so that references in the file resolve against
						// this load's context and errors land in this load's result.
						SetupMonikerResolver(serializationContext, partition.Store);
						
						// Create the root element if the XMLReader contains one
						if (stream.Length > 5)
						{
							// Files of 0 to 5 bytes are not parsed at all, and a fresh empty root
							// is created below instead.
							XmlReaderSettings settings = new XmlReaderSettings();
							try
							{
								using (XmlReader reader = XmlReader.Create(stream, settings))
								{
									reader.MoveToContent();
									// The result is null when the root element does not match, and
									// then an empty root is created below.
									modelRoot = rootElementSerializer.TryCreateInstance(serializationContext, reader, partition) as InputMappingCollection;
									if ((modelRoot != null) && !serializationResult.Failed)
									{
										// The created root may be a more derived class than
										// InputMappingCollection, so its own serializer reads the
										// body.
										DomainClassXmlSerializer rootElementSpecializedSerializer = Directory.GetSerializer(modelRoot.GetDomainClass().Id);
										Debug.Assert(rootElementSpecializedSerializer != null, "Cannot find serializer for " + modelRoot.GetDomainClass().Name + "!");
										rootElementSpecializedSerializer.ReadRootElement(serializationContext, modelRoot, reader, schemaResolver);
									}
								}
							}
							catch (XmlException e)
							{
								// Malformed XML becomes an error in serializationResult; Failed is
								// then true, so no empty root is created and no validation runs.
								SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Error, e);
							}

							// Rolling back discards every model element read so far.
							if (serializationResult.Failed)
							{
								modelRoot = null;
								deserializationTransaction.Rollback();
							}
						}

						// Create the model element if not in the file
						if (modelRoot == null && !serializationResult.Failed)
						{
							modelRoot = CreateModelHelper(partition);
						}
						// Commit is called only while the transaction is still open.
						if(deserializationTransaction.IsActive) deserializationTransaction.Commit(); // If nothing changed, Commit() will rollback.
					}

					// Do a complete validation pass after deserialization
					if (!serializationResult.Failed && validationController != null)
					{
						// The observer copies each validation message into serializationResult and
						// unhooks itself when disposed.
						using (SerializationValidationObserver observer = new SerializationValidationObserver(serializationResult, validationController))
						{
							validationController.Validate(partition, ValidationCategories.Load);
						}
					}
				}
			}
			// Null when the file failed to parse before a root existed, or when no root serializer
			// is registered; a root can also come back alongside errors, so callers check
			// serializationResult.Failed.
			return modelRoot;
		}
		#endregion // Loading

		#region Saving
		/// <summary>
		/// Save into a file-based ModelingDocData for the a model of the <see cref="InputMappingCollection"/>.
		/// </summary>
		/// <param name="serializationResult">Serialization error results.</param>
		/// <param name="modelRoot">Root of model tree to save</param>
		/// <param name="fileName">Output file name.</param>
		public virtual void SaveModel(SerializationResult serializationResult, InputMappingCollection modelRoot, string fileName)
		{
			SaveModel(serializationResult, modelRoot, fileName, Encoding.UTF8, /* writeOptionalPropertiesWithDefaultValue */ false);
		}

		/// <summary>
		/// Save into a file-based ModelingDocData for the a model of the <see cref="InputMappingCollection"/>.
		/// </summary>
		/// <param name="serializationResult">Serialization error results.</param>
		/// <param name="modelRoot">Root of model tree to save</param>
		/// <param name="fileName">Output file name.</param>
		/// <param name="writeOptionalPropertiesWithDefaultValue">Specifies whether or not optional properties with default values should be written.</param>
		public virtual void SaveModel(SerializationResult serializationResult, InputMappingCollection modelRoot, string fileName, bool writeOptionalPropertiesWithDefaultValue)
		{
			SaveModel(serializationResult, modelRoot, fileName, Encoding.UTF8, writeOptionalPropertiesWithDefaultValue);
		}

		/// <summary>
		/// Save into a file-based ModelingDocData for the a model of the <see cref="InputMappingCollection"/>.
		/// </summary>
		/// <param name="serializationResult">Serialization error results.</param>
		/// <param name="modelRoot">Root of model tree to save</param>
		/// <param name="fileName">Output file name.</param>
		/// <param name="encoding">Encoding for output file text to use.</param>
		/// <param name="writeOptionalPropertiesWithDefaultValue">Specifies whether or not optional properties with default values should be written.</param>
		public virtual void SaveModel(SerializationResult serializationResult, InputMappingCollection modelRoot, string fileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
		{
			if(serializationResult == null) throw new ArgumentNullException("serializationResult");
			if(modelRoot == null) throw new ArgumentNullException("modelRoot");
			if(string.IsNullOrEmpty(fileName)) throw new ArgumentNullException("fileName");
			// A result that has already failed means nothing is written and any existing file is
			// left as it was.
			if(serializationResult.Failed) return;

			// Output is built in memory first, so the file on disk is replaced only when
			// serialization finished without errors.
			using (MemoryStream saveStream = new MemoryStream())
			{
				DomainClassXmlSerializer rootElementSpecializedSerializer = Directory.GetSerializer(modelRoot.GetDomainClass().Id);
				Debug.Assert(rootElementSpecializedSerializer != null, "Cannot find serializer for " + modelRoot.GetDomainClass().Name + "!");
				if (rootElementSpecializedSerializer != null)
				{
					SerializationContext serializationContext = new SerializationContext(Directory, fileName, serializationResult);
					serializationContext.WriteOptionalPropertiesWithDefaultValue = writeOptionalPropertiesWithDefaultValue;
					XmlWriterSettings settings = new XmlWriterSettings();
					settings.Indent = true;
					settings.Encoding = encoding;
					// Disposing the writers flushes them and closes saveStream; ToArray below
					// still works on a closed MemoryStream.
					using (StreamWriter streamWriter = new StreamWriter(saveStream, encoding))
					{
					using (XmlWriter writer = XmlWriter.Create(streamWriter, settings))
					{
							rootElementSpecializedSerializer.WriteRootElement(serializationContext, modelRoot, writer);
						}
					}
				}

				if (!serializationResult.Failed && saveStream != null)
				{
					// FileMode.Create truncates an existing file.
					using (FileStream saveFile = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
					{
						using (BinaryWriter writer = new BinaryWriter(saveFile, encoding))
						{
							// Writing a byte array writes the raw bytes with no length prefix, so
							// the encoding given to BinaryWriter does not change them.
							writer.Write(saveStream.ToArray());
						}
					}
				}
			}
		}

		/// <summary>
		/// Like SaveModel but no file is touched: the caller owns and disposes the returned stream,
		/// and fileName only labels the context (empty from GetSerializedModelString).
		/// </summary>
		private MemoryStream InternalSaveModel(SerializationResult serializationResult, InputMappingCollection modelRoot, string fileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
		{
			Debug.Assert(serializationResult != null);
			Debug.Assert(modelRoot != null);
			Debug.Assert(!serializationResult.Failed);

			MemoryStream saveStream = new MemoryStream();
			DomainClassXmlSerializer rootElementSpecializedSerializer = Directory.GetSerializer(modelRoot.GetDomainClass().Id);
			Debug.Assert(rootElementSpecializedSerializer != null, "Cannot find serializer for " + modelRoot.GetDomainClass().Name + "!");
			if (rootElementSpecializedSerializer != null)
			{
				SerializationContext serializationContext = new SerializationContext(Directory, fileName, serializationResult);
				serializationContext.WriteOptionalPropertiesWithDefaultValue = writeOptionalPropertiesWithDefaultValue;
				XmlWriterSettings settings = new XmlWriterSettings();
				settings.Indent = true;
				settings.Encoding = encoding;
				using (StreamWriter streamWriter = new StreamWriter(saveStream, encoding))
				{
					using (XmlWriter writer = XmlWriter.Create(streamWriter, settings))
					{
						rootElementSpecializedSerializer.WriteRootElement(serializationContext, modelRoot, writer);
					}
				}
			}
			return saveStream;
		}
		#endregion // Saving

		/// <summary>
		/// Create the model root.
		/// </summary>
		protected internal virtual InputMappingCollection CreateModelHelper(Partition modelPartition)
		{

			// No property assignments, so every property of the new root takes its default.
			InputMappingCollection modelRoot = new InputMappingCollection(modelPartition, new PropertyAssignment[] {});
			return modelRoot;
		}

		/// <summary>
		/// Serialize the <see cref="InputMappingCollection"/> to an encoded <see cref="string"/>.
		/// </summary>
		/// <returns>A <see cref="string"/> containing the model.</returns>
		public virtual string GetSerializedModelString(InputMappingCollection modelRoot, Encoding encoding)
		{
			// A null root yields an empty string rather than an exception.
			string returnValue = string.Empty;
			if (modelRoot == null)
				return returnValue;
			
			SerializationResult serializationResult = new SerializationResult();
			using (MemoryStream serializedStream = InternalSaveModel(serializationResult, modelRoot, string.Empty, encoding, false))
			{
				if (!serializationResult.Failed && serializedStream != null)
				{
					// GetBuffer returns the whole backing array, including unused capacity that is
					// zero-filled, so the decoded text can end in '\0' characters.
					char[] chars = encoding.GetChars(serializedStream.GetBuffer());
					returnValue = new string(chars);
					int dataStart = returnValue.IndexOf('<');
					// A decoded byte order mark appears as a leading character before the first
					// '<'; at index 0 there is nothing to strip, and at -1 (no '<') the text is
					// left whole.
					if (dataStart > 0)
					{
						returnValue = returnValue.Substring(dataStart); // Strip BOM off the response
					}
					returnValue = returnValue.TrimEnd('\0'); // Strip trailing \0's off the response
				}
			}
			return returnValue;
		}

		#region SerializationValidationObserver
		/// <summary>
		/// Forwards validation messages into one SerializationResult for the length of a single
		/// validation pass.
		/// </summary>
		sealed private class SerializationValidationObserver : ValidationMessageObserver, IDisposable
		{
			#region Member Variables
			private SerializationResult serializationResult;
			private ValidationController validationController;
			#endregion // Member Variables

			#region Constructors
			/// <summary>
			/// Create a ValidationMessageObserver
			/// </summary>
			/// <param name="serializationResult">The serialization errors from the container</param>
			/// <param name="validationController">The ValidationController to gather messages from</param>
			internal SerializationValidationObserver(SerializationResult serializationResult, ValidationController validationController)
			{
				Debug.Assert(serializationResult != null);
				Debug.Assert(validationController != null);
				this.serializationResult = serializationResult;
				this.validationController = validationController;
				// From here until Dispose, every message this controller raises is also recorded
				// in serializationResult.
				this.validationController.AddObserver(this);				
			}
			/// <summary>
			/// Reached only when Dispose was not called; it never touches the controller, because
			/// disposing is false.
			/// </summary>
			~SerializationValidationObserver()
			{
				Dispose(false);
			}
			#endregion // Constructors

			#region ValidationMessageObserver Overrides
			/// <summary>
			/// Receive a validation message
			/// </summary>
			/// <param name="addedMessage">The validation message</param>
			protected override void OnValidationMessageAdded(ValidationMessage addedMessage)
			{
				Debug.Assert(addedMessage != null);
				// After Dispose, serializationResult is null and late messages are dropped.
				if (addedMessage != null && serializationResult != null)
				{
					SerializationUtilities.AddValidationMessage(serializationResult, addedMessage);
				}
				base.OnValidationMessageAdded(addedMessage);
			}
			#endregion // ValidationMessageObserver Overrides

			#region Public Methods

			public void Dispose()
			{
				Dispose(true);
				// Prevents the finalizer from running Dispose a second time.
				GC.SuppressFinalize(this);
			}
			#endregion // Public Methods

			#region Protected Methods
			/// <summary>
			/// Dispose the object
			/// </summary>
			/// <param name="disposing">Are we disposing. Must be true.</param>
			private void Dispose(bool disposing)
			{
				Debug.Assert(disposing, "SerializationValidationObserver finalized without being disposed!");
				if (disposing && validationController != null)
				{
					validationController.RemoveObserver(this);
					// Clearing the field makes a repeated Dispose a no-op.
					validationController = null;
				}
				serializationResult = null;
			}
			#endregion // Protected Methods
		} // class SerializationValidationObserver
		#endregion // SerializationValidationObserver

		#region Xml Serialization
		private DomainXmlSerializerDirectory directory;

		/// <summary>
		/// Gets the serializer directory containing the serializers for the various domain element types.
		/// Initializes the directory on first request.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		protected virtual DomainXmlSerializerDirectory Directory {
			[DebuggerStepThrough]
			get
			{
				// Built once per helper instance on first use and then reused for every load and
				// save.
				if(directory == null)
				{
					directory = new DomainXmlSerializerDirectory();
					// Registers this DSL's serializers; without this, GetSerializer returns null
					// and load and save do nothing.
					directory.AddBehavior(InputMappingDSLSerializationBehavior.Instance);
				}
				return directory;
			}
		}

		/// <summary>
		/// Returns the list of MonikerResolvers that should be added to the store for serialization
		/// </summary>
		/// <param name="store">The store being serialized</param>
		protected internal virtual IDictionary<Guid, IMonikerResolver> GetMonikerResolvers(Store store)
		{
			Debug.Assert(store != null);
			if(store == null)
			{
				throw new ArgumentNullException("store");
			}

			// One resolver, keyed by this domain model's id.
			Dictionary<Guid, IMonikerResolver> monikerResolvers = new Dictionary<Guid, IMonikerResolver>() ;
			monikerResolvers.Add(InputMappingDSLDomainModel.DomainModelId, new InputMappingDSLSerializationBehaviorMonikerResolver(store, Directory));
			return monikerResolvers;
		}

		/// <summary>
		/// Adds the required MonikerResolvers to the store for serialization.
		/// </summary>
		/// <param name="serializationContext">The SerializationContext for resolving element monikers</param>
		/// <param name="store">The store being serialized</param>
		protected virtual void SetupMonikerResolver(SerializationContext serializationContext, Store store)
		{
			Debug.Assert(serializationContext != null);
			if(serializationContext == null)
			{
				throw new ArgumentNullException("serializationContext");
			}

			Debug.Assert(store != null);
			if(store == null)
			{
				throw new ArgumentNullException("store");
			}

			IDictionary<Guid, IMonikerResolver> monikerResolvers = GetMonikerResolvers(store);
			foreach(KeyValuePair<Guid, IMonikerResolver> monikerResolverEntry in monikerResolvers)
			{
				// A resolver already registered in the store is reused, so repeated loads into the
				// same store never add a second one for the same id.
				IMonikerResolver monikerResolver = store.FindMonikerResolver(monikerResolverEntry.Key);
				if(monikerResolver == null)
				{
					monikerResolver = monikerResolverEntry.Value;
					store.AddMonikerResolver(monikerResolverEntry.Key, monikerResolver);
				}

				// The resolver is re-pointed at the current context on every load, so reference
				// errors go into this load's result.
				SimpleMonikerResolver simpleMonikerResolver = monikerResolver as SimpleMonikerResolver;
				if(simpleMonikerResolver != null)
					simpleMonikerResolver.SerializationContext = serializationContext;
			}
		}
		#endregion // Xml Serialization
	}
}
