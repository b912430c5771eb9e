using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Xml;
using System.Xml.Schema;
using System.Text;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Validation;
using DslDiagrams = global::Microsoft.VisualStudio.Modeling.Diagrams;
namespace JALMERA.FeatureModelDSL
{
		/// <summary>
		/// A helper class for serializing and deserializing XML into FeatureModel elements.  
		/// <para/>
		/// You must call FeatureModelDSLSerializationHelper.Instance.InitializeSerialization(store) 
		/// <para/>before trying to load or save any domain model instances. Once initialized for a store, the loading
		/// and saving methods can be called in any sequence.
		/// </summary>
		public abstract partial class FeatureModelDSLSerializationHelperBase
		{

            #region Constructor, instance
            /// <summary>
            /// Creates an FeatureModelDSLSerializationHelperBase instance.
            /// </summary>
			protected FeatureModelDSLSerializationHelperBase()
			{				
			}
			#endregion //Constructor, instance
			#region InitializeSerialization

			/// <summary>
			/// Initialize serialization on the supplied store so that save/load
			/// methods can be called.
			/// </summary>
			/// <param name="store">The store to initialize serialization</param>
			protected internal virtual void InitializeSerialization(Store store)
			{
				Debug.Assert(store != null); // Unexpected null
				if (store == null)
				{
					throw new ArgumentNullException("store");
				}

				DomainXmlSerializerDirectory directory = GetDirectory(store);

				// register moniker resolver						
				IMonikerResolver monikerResolver = store.FindMonikerResolver(FeatureModelDSLDomainModel.DomainModelId);
				// The resolver is registered only when the store has none for this domain model,
				// so initializing the same store again keeps the first one.
				if (monikerResolver == null)
				{
					monikerResolver = new FeatureModelDSLSerializationBehaviorMonikerResolver(store, directory);
					store.AddMonikerResolver(FeatureModelDSLDomainModel.DomainModelId, monikerResolver);
				}

				// Note that we don't need to do anything with messages.
				// They will be checked dynamically each time an error is encountered.
				directory.AddBehavior(FeatureModelDSLSerializationBehavior.Instance);

			}
			#endregion // InitializeSerialization

			#region serialization context

			/// <summary>
			/// Initialize the serialization context for custom serialization behavior.  
			/// By default, this method does nothing.
			/// </summary>
			/// <param name="partition">The partition being loaded.</param>
			/// <param name="serializationContext">The ISerializationContext instance.</param>
			/// <param name="isLoading">Indicates whether we are loading the model.</param>
			protected virtual void InitializeSerializationContext(Partition partition, SerializationContext serializationContext, bool isLoading)
			{
			}

			#endregion serialization context

			#region overidable serialization helpers
			/// <summary>
			/// Get the serialization directory containing the serialization behavior for the FeatureModelDSL DSL.
			/// </summary>
			/// <param name="store">The store to get the directory service from.</param>
			/// <returns>The read-only DomainXmlSerializerDirectory for the FeatureModelDSL DSL</returns>
			protected virtual DomainXmlSerializerDirectory GetDirectory(Store store)
			{
				// Every load and save path here gets its directory through this method, so an
				// override changes it for all of them.
				return store.SerializerDirectory;
			}

			/// <summary>
			/// Provides moniker resolvers for each of the domain models known to the
			/// supplied store. The result is suitable for use as an monikerResolvers
			/// dictionary in the Store(Partition partition, IDictionary<Type, PropertyAssignment[]> propertyInitializers, IDictionary<Guid, IMonikerResolver> monikerResolvers)
			/// constructor.
			/// </summary>
			/// <param name="store">The <see cref="Store"/> from which moniker resolvers are collected.</param>
			protected internal virtual IDictionary<Guid, IMonikerResolver> GetMonikerResolvers(Store store)
			{
				Debug.Assert(store != null);
				if (store == null)
				{
					throw new ArgumentNullException("store");
				}
				// Models without a resolver are left out, so the dictionary can hold fewer entries
				// than the store has domain models.
				Dictionary<Guid, IMonikerResolver> resolvers = new Dictionary<Guid, IMonikerResolver>();
				foreach (DomainModelInfo model in store.DomainDataDirectory.DomainModels)
				{
					if (model.MonikerResolver != null)
					{
						resolvers.Add(model.Id, model.MonikerResolver);
					}
				}
				return resolvers;
			}

			/// <summary>
			/// Write ExtensionElements belonging to <paramref name="element"/> into <paramref name="writer"/>.
			/// </summary>
			/// <param name="serializationContext">Serialization context.</param>
			/// <param name="element">Parent element being deserialized.</param>
			/// <param name="writer">The XmlWriter we are writing with. No current schema element for this writer.</param>
			protected internal virtual void WriteExtensions(SerializationContext serializationContext, ModelElement element, XmlWriter writer)
			{
				if (serializationContext == null)
				{
					throw new ArgumentNullException("serializationContext");
				}

				if (element == null)
				{
					throw new ArgumentNullException("element");
				}

				if (writer == null)
				{
					throw new ArgumentNullException("writer");
				}
				
				

				// All ExtensionElement instances in the partition are found, derived classes
				// included; element only selects the partition. Only those without an embedding
				// link, that is not embedded under another element, are written here.
				ReadOnlyCollection<ModelElement> extensions                    = element.Partition.ElementDirectory.FindElements(ExtensionElement.DomainClassId, true);
				IEnumerable<ExtensionElement>    unembeddedExtensionElements                 =
					(from e in extensions 
					where DomainClassInfo.FindEmbeddingElementLink(e) == null 
					select e).OfType<ExtensionElement>();
								
				SerializationUtilities.WriteExtensions(serializationContext, writer, unembeddedExtensionElements);
			}

			/// <summary>
			/// Read in an extension element if applicable.
			/// </summary>
			/// <param name="serializationContext">Serialization context.</param>
			/// <param name="element">Parent element being serialized.</param>
			/// <param name="reader">The XmlReader we are reading with. No current schema element for this reader.</param>
			protected internal virtual void ReadExtensions(SerializationContext serializationContext, ModelElement element, XmlReader reader)
			{
				if (serializationContext == null)
				{
					throw new ArgumentNullException("serializationContext");
				}

				if (element == null)
				{
					throw new ArgumentNullException("element");
				}

				if (reader == null)
				{
					throw new ArgumentNullException("reader");
				}

				// The match is ordinal and on the local name only, so the case must be exact. On
				// any other element the reader is left where it is.
				if (string.CompareOrdinal(reader.LocalName, "extensions") == 0)
				{
					SerializationUtilities.ReadExtensions(serializationContext, reader, element.Partition);
				}

			}
			
			internal virtual void WriteAttributeString(SerializationContext serializationContext, ModelElement element, XmlWriter writer, string attributeName, string attributeValue)
			{
				writer.WriteAttributeString(attributeName, attributeValue);
			}

			internal virtual void WriteElementString(SerializationContext serializationContext, ModelElement element, XmlWriter writer, string elementName, string elementValue)
			{
				writer.WriteElementString(elementName, elementValue);
			}

			internal virtual string ReadAttribute(SerializationContext serializationContext, ModelElement element, XmlReader reader, string attributeName)
			{
				return reader.GetAttribute(attributeName);
			}

			internal virtual string ReadElementContentAsString(SerializationContext serializationContext, ModelElement element, XmlReader reader)
			{
				return reader.ReadElementContentAsString();
			}
			
			#endregion

			#region XmlReader/Writer settings

			/// <summary>
			/// Create the XmlReader settings for reader creation.
			/// </summary>
			/// <param name="serializationContext">Serialization context.</param>
			/// <param name="isDiagram">True if the readerSettings are being created for a diagram.
			/// False if they are being created for a model.
			/// </param>
			/// <returns>XmlReaderSettings</returns>
			internal virtual XmlReaderSettings CreateXmlReaderSettings(SerializationContext serializationContext, bool isDiagram)
			{
				// Plain defaults. TryCreateValidatingReader later clones the reader's settings to
				// build the schema-validating reader.
				XmlReaderSettings settings = new XmlReaderSettings();
				return settings;
			}

			/// <summary>
			/// Create the XmlWriter settings for writer creation.
			/// </summary>
			/// <param name="serializationContext">Serialization context.</param>
			/// <param name="isDiagram">True if the writerSettings are being created for a diagram.
			/// False if they are being created for a model.
			/// </param>
			/// <param name="encoding">The encoding to use when saving the model or diagram.</param>
			/// <returns>XmlWriterSettings</returns>
			internal virtual XmlWriterSettings CreateXmlWriterSettings(SerializationContext serializationContext, bool isDiagram, Encoding encoding)
			{
				// The encoding set here decides the bytes written into the memory stream and the
				// declared encoding. The save methods then copy those bytes to disk unchanged.
				XmlWriterSettings settings = new XmlWriterSettings
				{
					Indent = true,
					Encoding = encoding //To set the 'encoding="utf-8"' Property in the xml string returned.
			};
				return settings;
			}

			#endregion  // XmlReader/Writer settings

			#region Model loading and saving

			#region LoadModel

			/// <summary>
			/// Create a FeatureModel from the supplied XML file.
			/// 
			/// Deserializing the XML might result in discovery of various serialization errors.
			/// These errors are accummulated in the SerializationResult object and the caller is
			/// responsible for further processing of them.
			/// </summary>
			/// <param name="store">The Store in which to load the model.</param>
			/// <param name="fileName">The fully qualified name of the file that contains the XML to load the model from.</param>
			/// <param name="schemaResolver">The ISchemaResolver to use when validating the model file.</param>
			/// <param name="validationController">The ValidationController to create state on during schema validation.</param>
			/// <param name="serializerLocator">The serializer locator instance to use when loading multi-file DSL models..</param>
			/// <returns>A FeatureModel instance.</returns>
			public virtual FeatureModel LoadModel(Store store, string fileName, ISchemaResolver schemaResolver, ValidationController validationController, ISerializerLocator serializerLocator)
			{
				// The store overloads always load into the store's default partition.
				if (store == null) throw new ArgumentNullException("store");
				return LoadModel(new SerializationResult(), store.DefaultPartition, fileName, schemaResolver, validationController, serializerLocator);
			}

			/// <summary>
			/// Create a FeatureModel from the supplied XML file.
			/// 
			/// Deserializing the XML might result in discovery of various serialization errors.
			/// These errors are accummulated in the SerializationResult object and the caller is
			/// responsible for further processing of them.
			/// </summary>
			/// <param name="serializationResult">Collects errors encountered during serialization.</param>
			/// <param name="store">The Store in which to load the model.</param>
			/// <param name="fileName">The fully qualified name of the file that contains the XML to load the model from.</param>
			/// <param name="schemaResolver">The ISchemaResolver to use when validating the model file.</param>
			/// <param name="validationController">The ValidationController to create state on during schema validation.</param>
			/// <param name="serializerLocator">The serializer locator instance to use when loading multi-file DSL models..</param>
			/// <returns>A FeatureModel instance.</returns>
			public virtual FeatureModel LoadModel(SerializationResult serializationResult, Store store, string fileName, ISchemaResolver schemaResolver, ValidationController validationController, ISerializerLocator serializerLocator)
			{
				if (store == null) throw new ArgumentNullException("store");
				return LoadModel(serializationResult, store.DefaultPartition, fileName, schemaResolver, validationController, serializerLocator);
			}

			/// <summary>
			/// Create a FeatureModel from the supplied XML file.
			/// 
			/// Deserializing the XML might result in discovery of various serialization errors.
			/// These errors are accummulated in the SerializationResult object and the caller is
			/// responsible for further processing of them.
			/// </summary>
			/// <param name="serializationResult">Collects errors encountered during serialization.</param>
			/// <param name="partition">The Partition in which to load the model.</param>
			/// <param name="fileName">The fully qualified name of the file that contains the XML to load the model from.</param>
			/// <param name="schemaResolver">The ISchemaResolver to use when validating the model file.</param>
			/// <param name="validationController">The ValidationController to create state on during schema validation.</param>
			/// <param name="serializerLocator">The serializer locator instance to use when loading multi-file DSL models..</param>
			/// <returns>A FeatureModel instance.</returns>
			public virtual FeatureModel LoadModel(SerializationResult serializationResult, Partition partition, string fileName, ISchemaResolver schemaResolver, ValidationController validationController, ISerializerLocator serializerLocator)
			{
				if (serializationResult == null) throw new ArgumentNullException("serializationResult");
				if (partition == null) throw new ArgumentNullException("partition");
				// An empty name is rejected the same way as null, with ArgumentNullException.
				if (String.IsNullOrEmpty(fileName)) throw new ArgumentNullException("fileName");
				// Loading must run inside a transaction the caller has opened; the load
				// transaction below runs within it.
				if (!partition.Store.TransactionActive)
				{
					throw new InvalidOperationException(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel.SingletonResourceManager.GetString("MissingTransaction"));
				}
				FeatureModel retVal = null;
				DomainXmlSerializerDirectory directory = GetDirectory(partition.Store);

				DomainClassXmlSerializer serializer = directory.GetSerializer(FeatureModel.DomainClassId);
				Debug.Assert(serializer != null, "Cannot find serializer for FeatureModel!");

				if (serializer != null)
				{
					// Note that the validationController can be null
					// Open the file
					using (FileStream modelStream = File.OpenRead(fileName))
					{
						SerializationContext serializationContext = new SerializationContext(directory, modelStream.Name, serializationResult);
						InitializeSerializationContext(partition, serializationContext, true);

						// Setup a context for the LoadModel call.
						TransactionContext transactionContext = new TransactionContext();
						// Carrying the context in the transaction lets code running inside it look
						// the context up by TransactionContextKey.
						transactionContext.Add(SerializationContext.TransactionContextKey, serializationContext);					

						using (Transaction tx = partition.Store.TransactionManager.BeginTransaction(@"Load Model from " + fileName, true, transactionContext))
						{

							// Actually do the deserialization work.
							if (modelStream.Length > 5)  // I don't understand why (or even IF this is needed, but reader.Read() below errors
														 // with PropertyElement nodes on an empty model file.  Yea, I'm covering an edge-case error.
							{
								// Only reached for files longer than five bytes. For an empty file
								// retVal stays null, and a blank model is created below.
								try
								{
									XmlReaderSettings settings = FeatureModelDSLSerializationHelper.Instance.CreateXmlReaderSettings(serializationContext, false);
									// The reader does not close modelStream when it is disposed;
									// the outer using does.
									using (XmlReader reader = XmlReader.Create(modelStream, settings))
									{		
										// The first Read lands on the XML declaration when there
										// is one, which TryGetEncoding expects. Without a
										// declaration no encoding is taken, and the result keeps
										// the value it had.
										reader.Read();

										// Handle encoding
										Encoding detectedEncoding;
										if (TryGetEncoding(reader, out detectedEncoding))
										{
											serializationResult.Encoding = detectedEncoding;
										}

										// Resolve domain models
										SerializationUtilities.ResolveDomainModels(reader, serializerLocator, partition.Store);

										// Find element under <modelRoot> node
										reader.MoveToContent();

										// Domain models named in the file were resolved above, and
										// MoveToContent put the reader on the root element. The
										// result is null when that root is not a FeatureModel this
										// serializer creates.
										retVal = (serializer.TryCreateInstance(serializationContext, reader, partition) as FeatureModel);										
										// A root that was created is only filled in when no error
										// has been recorded so far.
										if (retVal != null && !serializationResult.Failed)
										{
											ReadRootElement(serializationContext, retVal, reader, schemaResolver);
										}
									}
								}
								catch (XmlException e)
								{
									// A malformed document becomes an error message instead of an
									// exception. retVal keeps any instance created before the
									// failure.
									SerializationUtilities.AddMessage(
										serializationContext,
										SerializationMessageKind.Error,
										e,
										new KeyValuePair<string, object>[] { });
								}

								// Rolling back discards every model element read so far.
								if (serializationResult.Failed)
								{
									retVal = null;
									tx.Rollback();
								}
							}

							// Covers an empty or unrecognized file: a blank model is created, but
							// never after an error.
							if (retVal == null && !serializationResult.Failed)
							{
								retVal = CreateModelHelper(partition);
							}

							// A transaction that has already ended during reading is not committed
							// again.
							if (tx.IsActive) tx.Commit();
						}
						// Load validation runs after the commit and only on a clean load; a null
						// controller skips it.
						if (!serializationResult.Failed && validationController != null)
						{
							// Run deserialization validation.								
							using (new SerializationValidationObserver(serializationResult, validationController))
							{
								// The using disposes the observer even if Validate throws, so it
								// does not stay registered with the controller.
								validationController.Validate(partition, ValidationCategories.Load);
							}
						}
					}
				}

				return retVal;
			}
			
			/// <summary>
			/// Attempt to obtain the encoding whith which the document we are loading was saved.
			/// </summary>
			/// <param name="reader">An XmlReader positioned at the XmlDeclaration node.</param>
			/// <param name="encoding">Detected encoding or null.</param>
			/// <returns>True if an encoding was detected, false otherwise.</returns>
			/// <devnotes>This method may be overridden to customize the native-Load encoding persistence behaviour.</devnotes>
			protected virtual bool TryGetEncoding(XmlReader reader, out Encoding encoding)
			{
				// Only the declaration's encoding attribute is consulted; a byte-order mark alone
				// does not count as a detected encoding.
				Debug.Assert(reader.NodeType == XmlNodeType.XmlDeclaration, "reader should be at the XmlDeclaration node when calling this method");

				encoding = null;

				if (reader.NodeType == XmlNodeType.XmlDeclaration)
				{
					string encodingName = reader.GetAttribute("encoding"); //Not localizable
					if (!String.IsNullOrWhiteSpace(encodingName))
					{
						// GetEncoding throws ArgumentException for a name it does not know.
						encoding = Encoding.GetEncoding(encodingName);
						return true;
					}
				}
				return false;
			}
			#endregion // LoadModel
			#region SaveModel
			/// <summary>
			/// Serialize the supplied model element to a file.
			/// </summary>
			/// <param name="serializationResult">Collects errors encountered during serialization.</param>
			/// <param name="modelRoot">Root of the model element to serialize.</param>
			/// <param name="fileName">File to save the serialized model to.</param>
			public virtual void SaveModel(SerializationResult serializationResult, FeatureModel modelRoot, string fileName)
			{
				// Encoding.UTF8 has a byte-order mark preamble, which the XmlWriter emits before
				// the declaration.
				SaveModel(serializationResult, modelRoot, fileName, Encoding.UTF8, false);
			}

			/// <summary>
			/// Serialize the supplied model element to a file.
			/// </summary>
			/// <param name="serializationResult">Collects errors encountered during serialization.</param>
			/// <param name="modelRoot">Root of the model element to serialize.</param>
			/// <param name="fileName">File to save the serialized model to.</param>
			/// <param name="writeOptionalPropertiesWithDefaultValue">Indicates whether default values of properties should be serialized</param>
			public virtual void SaveModel(SerializationResult serializationResult, FeatureModel modelRoot, string fileName, bool writeOptionalPropertiesWithDefaultValue)
			{
				SaveModel(serializationResult, modelRoot, fileName, Encoding.UTF8, writeOptionalPropertiesWithDefaultValue);
			}

			/// <summary>
			/// Serialize the supplied model element to a file.
			/// </summary>
			/// <param name="serializationResult">Collects errors encountered during serialization.</param>
			/// <param name="modelRoot">Root of the model element to serialize.</param>
			/// <param name="fileName">File to save the serialized model to.</param>
			/// <param name="encoding">The encoding to use when saving the model.</param>
			/// <param name="writeOptionalPropertiesWithDefaultValue">Indicates whether default values of properties should be serialized</param/>
			public virtual void SaveModel(SerializationResult serializationResult, FeatureModel modelRoot, string fileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
			{
				if (serializationResult == null) throw new ArgumentNullException("serializationResult");
				if (modelRoot == null) throw new ArgumentNullException("modelRoot");
				if (String.IsNullOrEmpty(fileName)) throw new ArgumentNullException("fileName");
				// With a result that has already failed the call does nothing: no file is written
				// and no messages are added.
				if (serializationResult.Failed) return; // If we are already done then don't record more stuff

				// The whole document is built in memory first. The file is opened, and truncated
				// by FileMode.Create, only after serialization succeeded, so a failed save leaves
				// the existing file as it was.
				using (MemoryStream memStream = InternalSaveModel(serializationResult, modelRoot, fileName, encoding, writeOptionalPropertiesWithDefaultValue))
				{
					if (!serializationResult.Failed)
					{
						if (memStream != null) // If we are here and memStream is null then we did validate ok, but we just don't have stuff to serialize
						{
							//Write out the chached memory stream. DO NOT use StreamWriter with encoding here, because it would end up with double encoding problem.
							//It is mainly due to the fact that all strings in memory stream are already encoded.
							using (FileStream fileStream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
							{
								using (BinaryWriter writer = new BinaryWriter(fileStream, encoding))
								{
									// Write(byte[]) copies the bytes as they are. The writer's
									// encoding only applies to strings, so the XmlWriter's
									// encoding is the one that decides the file's bytes.
									writer.Write(memStream.ToArray());
								}
							}
						}
					}
				}
			}

			private MemoryStream InternalSaveModel(SerializationResult serializationResult, FeatureModel modelRoot, string fileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
			{
				Debug.Assert(serializationResult != null);
				Debug.Assert(modelRoot != null);
				Debug.Assert(!serializationResult.Failed);
				// The chosen encoding is recorded on the result even if serialization later fails.
				serializationResult.Encoding = encoding;

				DomainXmlSerializerDirectory         directory          = GetDirectory(modelRoot.Store);
				MemoryStream                         memStream          = new MemoryStream();
				SerializationContext                 serializationContext          = new SerializationContext(directory, fileName, serializationResult);
				InitializeSerializationContext(modelRoot.Partition, serializationContext, false);
				// Set after InitializeSerializationContext, so this argument overrides whatever
				// that method set for the same property.
				serializationContext.WriteOptionalPropertiesWithDefaultValue = writeOptionalPropertiesWithDefaultValue;
				// Settings come from FeatureModelDSLSerializationHelper.Instance, not from this
				// object. An override therefore only takes effect on that instance.
				XmlWriterSettings writerSettings = FeatureModelDSLSerializationHelper.Instance.CreateXmlWriterSettings(serializationContext, false, encoding);
				// Disposing the XmlWriter flushes it into memStream before the stream is returned.
				// The stream itself stays open for the caller to dispose.
				using (XmlWriter writer = XmlWriter.Create(memStream, writerSettings)) 
				{
					WriteRootElement(serializationContext, modelRoot, writer);
				}

				return memStream;
			}

            private MemoryStream InternalSaveDiagram(
                SerializationResult serializationResult, 
                FeatureModelDSLDiagram diagram,
				string diagramFileName,
				Encoding encoding,
				bool writeOptionalPropertiesWithDefaultValue)
			{
				Debug.Assert(serializationResult != null);
                Debug.Assert(diagram != null);
                Debug.Assert(!serializationResult.Failed);

				DomainXmlSerializerDirectory         directory          = GetDirectory(diagram.Store);
				MemoryStream                         memStream          = new MemoryStream();
				SerializationContext                 serializationContext          = new SerializationContext(directory, diagramFileName, serializationResult);
				InitializeSerializationContext(diagram.Partition, serializationContext, false);
				serializationContext.WriteOptionalPropertiesWithDefaultValue = writeOptionalPropertiesWithDefaultValue;
				// isDiagram is true here, unlike the model path, so an override can tell the two
				// documents apart.
				XmlWriterSettings writerSettings = FeatureModelDSLSerializationHelper.Instance.CreateXmlWriterSettings(serializationContext, true, encoding);
				using (XmlWriter writer = XmlWriter.Create(memStream, writerSettings))
				{
                    WriteRootElement(serializationContext, diagram, writer);
				}

				return memStream;
			}
			#endregion // SaveModel



			#region Create Model helper methods
			/// <summary>
			/// Create a FeatureModel to be the root element of a new model.
			/// </summary>
			/// <param name="modelPartition">Where the root element will be created.</param>
            /// <returns>A FeatureModel instance.</returns>
            protected internal virtual FeatureModel CreateModelHelper(Partition modelPartition)
			{
				FeatureModel retVal = new FeatureModel(modelPartition);
				return retVal;
			}

			#endregion // Model Create Helper methods
			#endregion // Model Loading and Saving


            #region Model+Diagram loading and saving

            #region LoadModelAndDiagram, no Partition

            /// <summary>
			/// Create a FeatureModel from the supplied XML file.
			/// Also loads the diagram for the model, creating a new diagram
			/// if the file doesn't exist.
			/// 
			/// Deserializing the XML might result in discovery of various serialization errors.
			/// These errors are accummulated in the SerializationResult object and the caller is
			/// responsible for further processing of them.
			/// </summary>
			/// <param name="store">The Store in which to load the model.</param>
			/// <param name="modelFileName">The fully qualified name of the file that the XML will be saved to.</param>
			/// <param name="diagramFileName">The fully qualified name of the file that contains the XML to load the diagram from.</param>
			/// <param name="schemaResolver">The ISchemaResolver to use when validating the diagram file.</param>
			/// <param name="validationController">The ValidationController to create state on during schema validation.</param>
			/// <param name="serializerLocator">The serializer locator instance to use when loading multi-file DSL models..</param>
			/// <returns>A FeatureModel instance.</returns>
			public virtual FeatureModel LoadModelAndDiagram(Store store, string modelFileName, string diagramFileName, ISchemaResolver schemaResolver, ValidationController validationController, ISerializerLocator serializerLocator)
			{
				return LoadModelAndDiagram(new SerializationResult(), store, modelFileName, diagramFileName, schemaResolver, validationController, serializerLocator);
			}

			/// <summary>
			/// Create a FeatureModel from the supplied XML file.
			/// Also loads the diagram for the model, creating a new diagram
			/// if the file doesn't exist.
			/// 
			/// Deserializing the XML might result in discovery of various serialization errors.
			/// These errors are accummulated in the SerializationResult object and the caller is
			/// responsible for further processing of them.
			/// </summary>
			/// <param name="serializationResult">Collects errors encountered during serialization.</param>
			/// <param name="store">The Store in which to load the model.</param>
			/// <param name="modelFileName">The fully qualified name of the file that the XML will be saved to.</param>
			/// <param name="diagramFileName">The fully qualified name of the file that contains the XML to load the diagram from.</param>
			/// <param name="schemaResolver">The ISchemaResolver to use when validating the diagram file.</param>
			/// <param name="validationController">The ValidationController to create state on during schema validation.</param>
			/// <param name="serializerLocator">The serializer locator instance to use when loading multi-file DSL models..</param>
			/// <returns>A FeatureModel instance.</returns>
			public virtual FeatureModel LoadModelAndDiagram(SerializationResult serializationResult, Store store, string modelFileName, string diagramFileName, ISchemaResolver schemaResolver, ValidationController validationController, ISerializerLocator serializerLocator)
			{
				if (store == null) throw new ArgumentNullException("store");
				// Each call creates a new partition for the diagram, separate from the model's
				// default partition.
				Partition diagramPartition = new Partition(store);
				return LoadModelAndDiagram(serializationResult, store.DefaultPartition, modelFileName, diagramPartition, diagramFileName, schemaResolver, validationController, serializerLocator);
			}

			#endregion // LoadModelAndDiagram, no Partition
			#region LoadModelAndDiagram, with Partition

			/// <summary>
			/// Create a FeatureModel from the supplied XML file.
			/// Also loads the diagram for the model, creating a new diagram
			/// if the file doesn't exist.
			/// 
			/// Deserializing the XML might result in discovery of various serialization errors.
			/// These errors are accummulated in the SerializationResult object and the caller is
			/// responsible for further processing of them.
			/// </summary>
			/// <param name="serializationResult">Collects errors encountered during serialization.</param>
			/// <param name="modelPartition">The Partition in which to load the model.</param>
			/// <param name="modelFileName">The fully qualified name of the file that the XML will be saved to.</param>
			/// <param name="diagramPartition">The Partition in which to load the diagram.</param>
			/// <param name="diagramFileName">The fully qualified name of the file that contains the XML to load the diagram from.</param>
			/// <param name="schemaResolver">The ISchemaResolver to use when validating the diagram file.</param>
			/// <param name="validationController">The ValidationController to create state on during schema validation.</param>
			/// <param name="serializerLocator">The serializer locator instance to use when loading multi-file DSL models..</param>
			/// <returns>A FeatureModel instance.</returns>
			public virtual FeatureModel LoadModelAndDiagram(
				SerializationResult serializationResult,
				Partition modelPartition,
				string modelFileName,
				Partition diagramPartition,
				string diagramFileName,
				ISchemaResolver schemaResolver,
				ValidationController validationController,
				ISerializerLocator serializerLocator)
			{
				if (serializationResult == null) throw new ArgumentNullException("serializationResult");
				if (modelPartition == null) throw new ArgumentNullException("modelPartition");
				if (diagramPartition == null) throw new ArgumentNullException("diagramPartition");
				if (String.IsNullOrEmpty(diagramFileName)) throw new ArgumentNullException("diagramFileName");
				// Only the diagram store's transaction is checked here; LoadModel checks the model
				// partition's store itself.
				if (!diagramPartition.Store.TransactionActive) throw new InvalidOperationException(global::JALMERA.FeatureModelDSL.FeatureModelDSLDomainModel.SingletonResourceManager.GetString("MissingTransaction"));

				// A failed model load returns at once without reading the diagram file. The
				// returned model is then null.
				FeatureModel retVal = LoadModel(serializationResult, modelPartition, modelFileName, schemaResolver, validationController, serializerLocator);
				if (serializationResult.Failed)
				{
					return retVal;
				}

				FeatureModelDSLDiagram diagram = null;
				DomainXmlSerializerDirectory directory = GetDirectory(diagramPartition.Store);

				DomainClassXmlSerializer serializer = directory.GetSerializer(FeatureModelDSLDiagram.DomainClassId);
				Debug.Assert(serializer != null, "Cannot find serializer for FeatureModelDSLDiagram");

				if (serializer != null)
				{
					// A missing diagram file is not an error. A fresh diagram is made, and load
					// validation is not run for the diagram partition.
					if (!File.Exists(diagramFileName))
					{
						diagram = CreateDiagramHelper(diagramPartition, retVal);
					}
					else
					{
						// Open the file
						using (FileStream diagramStream = File.OpenRead(diagramFileName))
						{

							SerializationContext serializationContext = new SerializationContext(directory, diagramStream.Name, serializationResult);
							InitializeSerializationContext(diagramPartition, serializationContext, true);

							// Setup a context for the LoadModelAndDiagram call.
							TransactionContext transactionContext = new TransactionContext();
							transactionContext.Add(SerializationContext.TransactionContextKey, serializationContext);

							using (Transaction tx = diagramPartition.Store.TransactionManager.BeginTransaction(@"LoadDiagram", true, transactionContext))
							{
								// Actually do the deserialization work.
								if (diagramStream.Length > 5)  // I don't understand why (or even IF this is needed, but reader.Read() below errors
															   // with PropertyElement nodes on an empty diagram file.  Yea, I'm covering an edge-case error.
								{
									// Same five-byte threshold as for the model file; shorter
									// files fall through to a fresh diagram.
									XmlReaderSettings settings = FeatureModelDSLSerializationHelper.Instance.CreateXmlReaderSettings(serializationContext, false);
									try
									{
										using (XmlReader reader = XmlReader.Create(diagramStream, settings))
										{
											// Find element under <diagram> node
											reader.MoveToContent();
											// Unlike the model path there is no Read before
											// MoveToContent, so no encoding is taken from the
											// diagram file.
											diagram = (serializer.TryCreateInstance(serializationContext, reader, diagramPartition) as FeatureModelDSLDiagram);
											if (diagram != null)
											{
												ReadRootElement(serializationContext, diagram, reader, schemaResolver);
											}
										}
									}
									catch (XmlException e)
									{
										SerializationUtilities.AddMessage(
											serializationContext,
											SerializationMessageKind.Error,
											e,
											new KeyValuePair<string, object>[] { });
									}

									// Failed was clear on entry, so a failure here comes from
									// reading the diagram. The rollback discards everything read
									// from it, and the partial diagram is dropped.
									if (serializationResult.Failed)
									{
										diagram = null;
										tx.Rollback();
									}
								}

								// No replacement diagram is created after a failure, so diagram
								// stays null.
								if (diagram == null && !serializationResult.Failed)
								{
									diagram = CreateDiagramHelper(diagramPartition, retVal);
								}

								// After the rollback above IsActive is false, so only a successful
								// read is committed.
								if (tx.IsActive) tx.Commit();
							}
							if (!serializationResult.Failed && validationController != null)
							{
								// Run deserialization validation.								
								using (new SerializationValidationObserver(serializationResult, validationController))
								{
									validationController.Validate(diagramPartition, ValidationCategories.Load);
								}
							}
						}
					}

					// diagram can be non-null with a failed result only when a failure was
					// recorded after the commit, which here means by load validation. The model is
					// then not attached.
					if (diagram != null)
					{
						if (!serializationResult.Failed)
						{
							// The model is attached before PostDeserialization and the orphan
							// check, so both run against a diagram bound to the loaded model.
							diagram.ModelElement = retVal;
							diagram.PostDeserialization(true);
							CheckForOrphanedShapes(diagram, serializationResult);
						}
						else
						{
							diagram.PostDeserialization(false);
						}
					}
				}

				return retVal;
			}

			/// <summary>
			/// Create a FeatureModelDSLDiagram for the FeatureModel element.
			/// </summary>
			/// <param name="diagramPartition">The Partition in which to create the diagram.</param>
            /// <param name="modelRoot">The FeatureModel to associate to the diagram.</param>
            /// <returns>A FeatureModelDSLDiagram instance.</returns>
            protected internal virtual FeatureModelDSLDiagram CreateDiagramHelper(Partition diagramPartition, ModelElement modelRoot)
			{
				// The diagram is bound to modelRoot by the caller, not here.
				FeatureModelDSLDiagram retVal = new FeatureModelDSLDiagram(diagramPartition);
				return retVal;
			}

			#endregion // LoadModelAndDiagram, with Partition
			#region SaveModelAndDiagram, with Partition

			/// <summary>
			/// Serialize the supplied model and diagram elements to files.
			/// </summary>
			/// <param name="serializationResult">Collects errors encountered during serialization.</param>
			/// <param name="modelRoot">Root of the model element to serialize.</param>
			/// <param name="modelFileName">File to save the serialized model to.</param>
			/// <param name="diagram">The FeatureModelDSLDiagram to serialize.</param>
			/// <param name="diagramFileName">File to save the serialized diagram to.</param>
			public virtual void SaveModelAndDiagram(SerializationResult serializationResult, FeatureModel modelRoot, string modelFileName, FeatureModelDSLDiagram diagram, string diagramFileName)
			{
                SaveModelAndDiagram(serializationResult, modelRoot, modelFileName, diagram, diagramFileName, Encoding.UTF8, false);
            }

			/// <summary>
			/// Serialize the supplied model and diagram elements to files.
			/// </summary>
			/// <param name="serializationResult">Collects errors encountered during serialization.</param>
			/// <param name="modelRoot">Root of the model element to serialize.</param>
			/// <param name="modelFileName">File to save the serialized model to.</param>
			/// <param name="diagram">The FeatureModelDSLDiagram to serialize.</param>
			/// <param name="diagramFileName">File to save the serialized diagram to.</param>
			/// <param name="writeOptionalPropertiesWithDefaultValue">Indicates whether default values of properties should be serialized</param>
			public virtual void SaveModelAndDiagram(SerializationResult serializationResult, FeatureModel modelRoot, string modelFileName, FeatureModelDSLDiagram diagram, string diagramFileName, bool writeOptionalPropertiesWithDefaultValue)
			{
				SaveModelAndDiagram(serializationResult, modelRoot, modelFileName, diagram, diagramFileName, Encoding.UTF8, writeOptionalPropertiesWithDefaultValue);
			}

			/// <summary>
			/// Serialize the supplied model and diagram elements to files.
			/// </summary>
			/// <param name="serializationResult">Collects errors encountered during serialization.</param>
			/// <param name="modelRoot">Root of the model element to serialize.</param>
			/// <param name="modelFileName">File to save the serialized model to.</param>
			/// <param name="diagram">The FeatureModelDSLDiagram to serialize.</param>
			/// <param name="diagramFileName">File to save the serialized diagram to.</param>
			/// <param name="encoding">The encoding to use when saving the model and diagram.</param>
			/// <param name="writeOptionalPropertiesWithDefaultValue">Indicates whether default values of properties should be serialized</param>
			public virtual void SaveModelAndDiagram(SerializationResult serializationResult, FeatureModel modelRoot, string modelFileName, FeatureModelDSLDiagram diagram, string diagramFileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
			{
				if (serializationResult == null) throw new ArgumentNullException("serializationResult");
				if (String.IsNullOrEmpty(modelFileName)) throw new ArgumentNullException("modelFileName");
				if (diagram == null) throw new ArgumentNullException("diagram");
				if (String.IsNullOrEmpty(diagramFileName)) throw new ArgumentNullException("diagramFileName");

				// With a result that has already failed the call does nothing.
				if (serializationResult.Failed) return; // If we are already done then don't record more stuff

				// Both documents are built in memory before either file is opened. A serialization
				// failure in either one leaves both files untouched.
				using (MemoryStream memStreamModel = InternalSaveModel(serializationResult, modelRoot, modelFileName, encoding, writeOptionalPropertiesWithDefaultValue))
				{
					// Returning from inside the using still disposes memStreamModel.
					if (serializationResult.Failed) return;

                    using (MemoryStream memStreamDiagram = InternalSaveDiagram(serializationResult, diagram, diagramFileName, encoding, writeOptionalPropertiesWithDefaultValue))
					{
						if (!serializationResult.Failed)
						{
							//Write out the chached memory stream. DO NOT use StreamWriter with encoding here, because it would end up with double encoding problem.
							//It is mainly due to the fact that all strings in memory stream are already encoded.
							if (memStreamModel != null) // If we are here and memStreamModel is null then we did validate ok, 
													 // but we just don't have stuff to serialize
							{
								using (FileStream fileStream = new FileStream(modelFileName, FileMode.Create, FileAccess.Write, FileShare.None))
								{
									using (BinaryWriter writer = new BinaryWriter(fileStream, encoding))
									{
										writer.Write(memStreamModel.ToArray());
									}
								}
							}
							if (memStreamDiagram != null)
							{
								using (FileStream fileStream = new FileStream(diagramFileName, FileMode.Create, FileAccess.Write, FileShare.None))
								{
									using (BinaryWriter writer = new BinaryWriter(fileStream, encoding))
									{
										writer.Write(memStreamDiagram.ToArray());
									}
								}
							}
						}
					}
				}
			}
			#endregion // SaveModelAndDiagram, with Partition
            #region SaveDiagram

            /// <summary>
            /// Serialize the supplied diagram.
            /// </summary>
            /// <param name="serializationResult">Collects errors encountered during serialization.</param>
            /// <param name="diagram">The FeatureModelDSLDiagram to serialize.</param>
            /// <param name="diagramFileName">File to save the serialized diagram to.</param>
            public virtual void SaveDiagram(SerializationResult serializationResult, FeatureModelDSLDiagram diagram, string diagramFileName)
            {
                SaveDiagram(serializationResult, diagram, diagramFileName, Encoding.UTF8, false);
            }

            /// <summary>
            /// Serialize the supplied diagram.
            /// </summary>
            /// <param name="serializationResult">Collects errors encountered during serialization.</param>
            /// <param name="diagram">The FeatureModelDSLDiagram to serialize.</param>
            /// <param name="diagramFileName">File to save the serialized diagram to.</param>
            /// <param name="writeOptionalPropertiesWithDefaultValue">Indicates whether default values of properties should be serialized</param>
            public virtual void SaveDiagram(SerializationResult serializationResult, FeatureModelDSLDiagram diagram, string diagramFileName, bool writeOptionalPropertiesWithDefaultValue)
            {
                SaveDiagram(serializationResult, diagram, diagramFileName, Encoding.UTF8, writeOptionalPropertiesWithDefaultValue);
            }

            /// <summary>
            /// Serialize the supplied diagram.
            /// </summary>
            /// <param name="serializationResult">Collects errors encountered during serialization.</param>
            /// <param name="diagram">The FeatureModelDSLDiagram to serialize.</param>
            /// <param name="diagramFileName">File to save the serialized diagram to.</param>
            /// <param name="encoding">The encoding to use when saving the diagram.</param>
            /// <param name="writeOptionalPropertiesWithDefaultValue">Indicates whether default values of properties should be serialized</param>
            public virtual void SaveDiagram(SerializationResult serializationResult, FeatureModelDSLDiagram diagram, string diagramFileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
            {
                if (serializationResult == null) throw new ArgumentNullException("serializationResult");
                if (diagram == null) throw new ArgumentNullException("diagram");
                if (String.IsNullOrEmpty(diagramFileName)) throw new ArgumentNullException("diagramFileName");
               
                if (serializationResult.Failed) return; // If we are already done then don't record more stuff

                // As with the model, the file is only truncated once the diagram has serialized
                // without error.
                using (MemoryStream memStreamDiagram = InternalSaveDiagram(serializationResult, diagram, diagramFileName, encoding, writeOptionalPropertiesWithDefaultValue))
                {
                    if (!serializationResult.Failed)
                    {
                        //Write out the chached memory stream. DO NOT use StreamWriter with encoding here, because it would end up with double encoding problem.
                        //It is mainly due to the fact that all strings in memory stream are already encoded.
                        if (memStreamDiagram != null)
                        {
                            using (FileStream fileStream = new FileStream(diagramFileName, FileMode.Create, FileAccess.Write, FileShare.None))
                            {
                                using (BinaryWriter writer = new BinaryWriter(fileStream, encoding))
                                {
                                    writer.Write(memStreamDiagram.ToArray());
                                }
                            }
                        }
                    }
                }
            }
            #endregion // SaveDiagram
            #endregion // Model+Diagram loading and saving
            #region ReadRootElement

            /// <summary>
			/// Instantiate a FeatureModel overridable ReadRootElement method
			/// This method does not create a new instance of the document, 
			/// it reads the contents of the XmlReader into the supplied
			/// rootElement.
			/// </summary>
			/// <param name="serializationContext">Contains the root directory and the current element serializer type</param>
			/// <param name="rootElement">The root element to load into.</param>
			/// <param name="reader">The reader to use to read the document instance.</param>
			/// <param name="schemaResolver">The ISchemaResolver to use when reading the document instance.</param>
			protected virtual void ReadRootElement(SerializationContext serializationContext, ModelElement rootElement, XmlReader reader, ISchemaResolver schemaResolver)
			{
				Debug.Assert(serializationContext != null);
				if (serializationContext == null) throw new ArgumentNullException("serializationContext");
				Debug.Assert(rootElement != null);
				if (rootElement == null) throw new ArgumentNullException("rootElement");
				Debug.Assert(reader != null);
				if (reader == null) throw new ArgumentNullException("reader");

				DomainXmlSerializerDirectory directory = GetDirectory(rootElement.Store);
				DomainClassXmlSerializer serializer = directory.GetSerializer(rootElement.GetDomainClass().Id);
				Debug.Assert(serializer != null, "Cannot find serializer for " + rootElement.GetDomainClass().Name + "!");

				// The version is checked on the root element before any validating reader is
				// created. If it fails, rootElement is left as created and nothing more is read.
				CheckVersion(serializationContext, reader);
				if (!serializationContext.Result.Failed)
				{
					// The using disposes the returned reader. With no schema resolver that is the
					// caller's own reader.
					using (reader = TryCreateValidatingReader(schemaResolver, reader, serializationContext))
					{
						serializer.Read(serializationContext, rootElement, reader);
					}
				}
			}

			/// <summary>
			/// Write out the root element of a new document instance.
			/// </summary>
			/// <param name="serializationContext">Contains the root directory and the current element serializer type</param>
			/// <param name="rootElement">The root element that is being serialized.</param>
			/// <param name="writer">The XmlWriter to write the serialized document to.</param>
			public virtual void WriteRootElement(SerializationContext serializationContext, ModelElement rootElement, XmlWriter writer)
			{
				Debug.Assert(serializationContext != null);
				if (serializationContext == null) throw new ArgumentNullException("serializationContext");
				Debug.Assert(rootElement != null);
				if (rootElement == null) throw new ArgumentNullException("rootElement");
				Debug.Assert(writer != null);
				if (writer == null) throw new ArgumentNullException("writer");

				DomainXmlSerializerDirectory directory = GetDirectory(rootElement.Store);
				DomainClassXmlSerializer serializer = directory.GetSerializer(rootElement.GetDomainClass().Id);
				Debug.Assert(serializer != null, "Cannot find serializer for " + rootElement.GetDomainClass().Name + "!");

				RootElementSettings settings = new RootElementSettings();
				// Only a model root gets the schema target namespace; a diagram root is written
				// without one.
				if (!(rootElement is Diagram))
				{
					settings.SchemaTargetNamespace = @"http://schemas.microsoft.com/dsltools/FeatureModelDSL";
				}

				// This must equal the version CheckVersion expects, or a file saved here reports a
				// version mismatch on its next load.
				settings.Version = new Version("1.0.0.0");
				serializer.Write(serializationContext, rootElement, writer, settings);
			}
			#endregion // ReadRootElement
			#region CheckVersion
			/// <summary>
			/// Make sure that the model and DSL are versioned compatibly.
            /// The FeatureModel dsl is version 1.0.0.0.
			/// </summary>
			/// <param name="serializationContext">Contains the root directory and the current element serializer type</param>
			/// <param name="reader">The reader to read the version information from.</param>
			protected virtual void CheckVersion(SerializationContext serializationContext, XmlReader reader)
			{
				Debug.Assert(serializationContext != null);
				if (serializationContext == null) throw new ArgumentNullException("serializationContext");
				Debug.Assert(reader != null);
				if (reader == null) throw new ArgumentNullException("reader");

				// Kept equal to the version WriteRootElement writes.
				Version serializerVersion = new Version("1.0.0.0");
				string readerVersionString = reader.GetAttribute("dslVersion");
				if (readerVersionString != null) // Tolerate a missing version attribute
				{
					try
					{
						Version readerVersion = new Version(readerVersionString);
						if (readerVersion != serializerVersion)
						{
							// The mismatch is reported, not thrown. ReadRootElement reads on only
							// if the result is still not failed afterwards.
							global::JALMERA.FeatureModelDSL.FeatureModelDSLSerializationBehaviorSerializationMessages.VersionMismatch(serializationContext, reader, serializerVersion, readerVersion);	
						}
					}
					catch (ArgumentException)
					{
						// ArgumentException covers fewer than two parts, such as "1", and negative
						// parts. FormatException covers non-numeric parts, and OverflowException
						// covers parts above Int32.MaxValue. All three produce the same message.
						global::JALMERA.FeatureModelDSL.FeatureModelDSLSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "dslVersion", typeof(System.Version), readerVersionString);
					}
					catch (FormatException)
					{
						global::JALMERA.FeatureModelDSL.FeatureModelDSLSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "dslVersion", typeof(System.Version), readerVersionString);
					}
					catch (OverflowException)
					{
						global::JALMERA.FeatureModelDSL.FeatureModelDSLSerializationBehaviorSerializationMessages.InvalidPropertyValue(serializationContext, reader, "dslVersion", typeof(System.Version), readerVersionString);
					}
				}
			}
			#endregion // CheckVersion
			#region TryCreateValidatingReader

			/// <summary>
			/// Attempt to create a new validating reader. 
			/// </summary>
			/// <param name="schemaResolver">The ISchemaResolver to use when reading the document instance.</param>
			/// <param name="reader">The XmlReader to wrap with a validating reader.</param>
			/// <param name="serializationContext">SerializationContext being used for this reader.</param>
			/// <returns>A validating reader wrapping the original reader</returns>
			protected virtual XmlReader TryCreateValidatingReader(ISchemaResolver schemaResolver, XmlReader reader, SerializationContext serializationContext)
			{
				Debug.Assert(serializationContext != null, "Serialization context should not be null");
				// Without a resolver the original reader is returned and no schema validation
				// happens.
				if (schemaResolver == null)
				{
					return reader;
				}
				else
				{
					// The schema set shares the reader's name table, so names from the schemas and
					// the document compare as the same atoms.
					XmlSchemaSet schemaSet = new XmlSchemaSet(reader.NameTable);

					IEnumerable<string> namespacesToResolve =
						serializationContext.Directory.Namespaces.Select(n => n.TargetNamespace);

					// Namespaces declared on the current node are added to those the directory
					// knows. Distinct below resolves each one only once.
					namespacesToResolve = namespacesToResolve.Concat(SerializationUtilities.GetNamespacesFromCurrentNode(reader));

					bool addValidatingReader = true;
					foreach (string targetNamespace in namespacesToResolve.Distinct())
					{
						// &= keeps looping after a failure, so every missing schema gets its own
						// message. A single unresolved namespace still disables validation
						// altogether.
						addValidatingReader &= ResolveSchema(targetNamespace, schemaSet, schemaResolver, reader, serializationContext);
					}

					if (addValidatingReader && schemaSet.Count > 0)
					{
						XmlReaderSettings readerSettings = reader.Settings.Clone();
						// The reader is already on the root element, not at the start of the
						// document; Auto lets the wrapper begin there.
						readerSettings.ConformanceLevel = ConformanceLevel.Auto;
						readerSettings.ValidationType = ValidationType.Schema;
						readerSettings.Schemas = schemaSet;

						FeatureModelDSLSerializationHelperBase.FeatureModelDSLSerializationBehaviorSchemaValidationCallback schemaCallbackProvider = new FeatureModelDSLSerializationHelperBase.FeatureModelDSLSerializationBehaviorSchemaValidationCallback(serializationContext);
						readerSettings.ValidationEventHandler += schemaCallbackProvider.Handler;

						XmlReader validatingReader = XmlReader.Create(reader, readerSettings);
						// Set after Create, because the callback reports positions from the
						// validating reader and events only come from later reads.
						schemaCallbackProvider.Reader = validatingReader;

						return validatingReader;
					}
					else
					{
						return reader;
					}
				}
			}

			/// <summary>
			/// Resolve a specified domain model schema.
			/// </summary>
			/// <param name="targetNamespace">Target namespace to find.</param>
			/// <param name="schemaSet">The schema set to add the schema to.</param>
			/// <param name="schemaResolver">The schema resolver.</param>
			/// <param name="reader">The reader to use to add error messages.</param>
			/// <param name="serializationContext">Serialization context.</param>
			/// <returns>Success flag.</returns>
			protected static bool ResolveSchema(string targetNamespace, XmlSchemaSet schemaSet, ISchemaResolver schemaResolver, XmlReader reader, SerializationContext serializationContext)
			{
				IList<string> fileNames = schemaResolver.ResolveSchema(targetNamespace);
				if (fileNames != null && fileNames.Count > 0)
				{
					// At this point we don't have multiple schemas for the same namespace.
					// However we might in the future, or we might get a schema per file
					// for a multi-file DSL.
					if (fileNames.Count > 1)
					{
						// With several files a message names the first, and only that file is
						// added to the set.
						global::JALMERA.FeatureModelDSL.FeatureModelDSLSerializationBehaviorSerializationMessages.AmbiguousSchema(serializationContext, reader, targetNamespace, fileNames[0]);
					}
					schemaSet.Add(targetNamespace, fileNames[0]);
					return true;
				}
				else
				{
					global::JALMERA.FeatureModelDSL.FeatureModelDSLSerializationBehaviorSerializationMessages.NoSchema(serializationContext, reader, targetNamespace);
					// False makes TryCreateValidatingReader skip validation for the whole
					// document.
					return false;
				}
			}
			#endregion // TryCreateValidatingReader

			#region Serialized Model and Diagram string methods

			/// <summary>
			/// Serialize the supplied model and diagram into a string
			/// </summary>
			/// <param name="modelRoot">Root of the model element to serialize.</param>
			/// <param name="encoding">The encoding to use</param>
			/// <returns>The model file</returns>
			public virtual string GetSerializedModelString(FeatureModel modelRoot, Encoding encoding)
			{
				// A null model or any failure gives an empty string. Errors go to a local result
				// and are not passed to the caller.
				string result = String.Empty;
				if (modelRoot == null)
				{
					return result;
				}

				SerializationResult serializationResult = new SerializationResult();

				// No file is written; the empty name only fills the context.
				using (MemoryStream memStreamModel = InternalSaveModel(serializationResult, modelRoot, string.Empty, encoding, false))
				{
					if (!serializationResult.Failed && memStreamModel != null)
					{
						// GetBuffer returns the whole internal array, including the unused
						// capacity past Length, which is zero bytes. Those decode to '\0' and are
						// trimmed below. For example, 200 bytes written into a 256-byte buffer
						// leave 56 zero bytes, so with UTF-8, 56 '\0' characters are removed.
						char[] byteChar = encoding.GetChars(memStreamModel.GetBuffer());
						result = new String(byteChar);
                        // Anything before the first '<' is dropped, such as the byte-order mark
                        // that Encoding.UTF8 puts first, decoded as U+FEFF.
                        int signficantDocOffset = result.IndexOf('<');
                        if (signficantDocOffset > 0)
                        {
                            result = result.Substring(signficantDocOffset);
                        }
						result = result.TrimEnd(new char[] { '\0' });
					}
				}
			
				return result;
			}
			#endregion // Serialized Model and Diagram string methods
			#region Diagram validation helpers

			/// <summary>
			/// Iterates over all the shape elements on the diagram and marks
			/// any that are orphaned as such
			/// </summary>
			/// <param name="diagram">The diagram being deserialized.</param>
			/// <param name="serializationResult">A captured of serialization results.</param>
            protected virtual void CheckForOrphanedShapes(DslDiagrams::Diagram diagram, SerializationResult serializationResult)
			{
                List<DslDiagrams::ShapeElement> orphanedShapes = new List<DslDiagrams::ShapeElement>();
				diagram.IterateShapes(new OrphanedShapeIterator(orphanedShapes, diagram));
				foreach (DslDiagrams::ShapeElement orphanedShape in orphanedShapes)
				{
					// Once a failure is recorded, the remaining orphans are not passed to
					// OnOrphaned.
					if (serializationResult.Failed)
					{
						break; // Break out early if something failed
					}

					orphanedShape.OnOrphaned(serializationResult);
				}
			}

			#endregion
		}
}
