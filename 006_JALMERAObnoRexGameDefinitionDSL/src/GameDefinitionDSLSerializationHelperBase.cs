using System;
using System.Collections;
using System.Collections.Generic;
using System.Diagnostics;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Text;

using System.Xml;

using System.Windows.Forms;

using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio.Modeling.Shell;
using Microsoft.VisualStudio.Modeling.Validation;

// Disable the 'code never used' warning. Some generated partial methods might
// not have an implementation provided if the end user is not using a certain feature.
#pragma warning disable 169
namespace JALMERA.ObnoRex.GameDefinitionDSL
{
	/// <summary>
	/// GameDefinitionDSLSerializationHelperBase implements a typed helper class for loading and saving models contained
	/// in documents. The class provides APIs that are specific for the domain model. It has
	/// been generated because ExposeSerializationHelperClass is enabled in the DomainModel designer.
	/// </summary>
	public abstract class GameDefinitionDSLSerializationHelperBase
	{
		private DomainXmlSerializerDirectory directory;

		/// <summary>
		/// Loads a Game from a file.
		/// </summary>
		/// <param name="store">
		/// The store containing the Game.
		/// </param>
		/// <param name="fileName">
		/// The file containing the Game.
		/// </param>
		/// <param name="schemaResolver">
		/// A schema resolver to use while deserializing the model.
		/// </param>
		/// <param name="validationController">
		/// A validation controller to use while deserializing the model.
		/// </param>
		/// <returns>
		/// The loaded Game.
		/// </returns>
		/// <exception cref="T:System.ArgumentNullException">If store is null.</exception>
		public virtual Game LoadModel(Store store, string fileName, ISchemaResolver schemaResolver, ValidationController validationController)
		{
			// This overload and the next one load into the store's default partition. This
			// overload creates its own SerializationResult, so the caller never sees load errors.
			if(null == store)
				throw new ArgumentNullException("store");

			return LoadModel(new SerializationResult(), store.DefaultPartition, fileName, schemaResolver, validationController);
		}
		/// <summary>
		/// Loads a Game from a file.
		/// </summary>
		/// <param name="serializationResult">A SerializationResult.</param>
		/// <param name="store">
		/// The store containing the Game.
		/// </param>
		/// <param name="fileName">
		/// The file containing the Game.
		/// </param>
		/// <param name="schemaResolver">
		/// A schema resolver to use while deserializing the model.
		/// </param>
		/// <param name="validationController">
		/// A validation controller to use while deserializing the model.
		/// </param>
		/// <returns>
		/// The loaded Game.
		/// </returns>
		/// <exception cref="T:System.ArgumentNullException">If store is null.</exception>
		public virtual Game LoadModel(SerializationResult serializationResult, Store store, string fileName, ISchemaResolver schemaResolver, ValidationController validationController)
		{
			if(null == store)
				throw new ArgumentNullException("store");

			return LoadModel(serializationResult, store.DefaultPartition, fileName, schemaResolver, validationController);
		}
		/// <summary>
		/// Loads a Game from a file.
		/// </summary>
		/// <param name="serializationResult">
		/// A serialization result to populate with naming, resolver, schema, and validation errors.
		/// </param>
		/// <param name="partition">
		/// The partition in which to load.
		/// </param>
		/// <param name="fileName">
		/// The file containing the Game.
		/// </param>
		/// <param name="schemaResolver">
		/// A schema resolver to use while deserializing the model.
		/// </param>
		/// <param name="validationController">
		/// A validation controller to use while deserializing the model.
		/// If 'serializationResult' is not empty after deserialization of all elements, the
		/// model will not be deserialized and this method will return null.
		/// </param>
		/// <returns>
		/// The loaded Game.
		/// </returns>
		/// <remarks>
		/// This method assumes a transaction is already active.
		/// </remarks>
		public virtual Game LoadModel(SerializationResult serializationResult, Partition partition, string fileName, ISchemaResolver schemaResolver, ValidationController validationController)
		{
			if (serializationResult == null)
				throw new ArgumentNullException("serializationResult");
			if (partition == null)
				throw new ArgumentNullException("partition");
			// An empty file name is rejected the same way as null.
			if (string.IsNullOrEmpty(fileName))
				throw new ArgumentNullException("fileName");
			// The caller must already hold an open transaction on the partition's store. Without
			// one, this throws before the file is opened.
			if (!partition.Store.TransactionActive)
			{
				throw new InvalidOperationException(GameDefinitionDSLDomainModel.SingletonResourceManager.GetString("MissingTransaction"));
			}

		Game result = null;

		DomainClassXmlSerializer modelRootSerializer = Directory.GetSerializer( Game.DomainClassId);
		Debug.Assert(modelRootSerializer != null, "Cannot find serializer for Game!");
		if(modelRootSerializer != null)
		{
			using(FileStream stream = File.OpenRead(fileName))
			{
				// This nested transaction is started in serializing mode, and the model is read
				// inside it. The outer transaction checked above must still be open.
				using (Transaction readModelTransaction = partition.Store.TransactionManager.BeginTransaction("Load Model from " + fileName, true))
				{
					SerializationContext serializationContext = new SerializationContext(Directory, stream.Name, serializationResult);
					// Resolvers must point at this context before any element is read, so that
					// references found while reading resolve against it.
					SetupMonikerResolver(serializationContext, partition.Store);

					// Files of five bytes or fewer are not parsed at all. They fall through to the
					// check below, so a new empty Game is created for them.
					if(stream.Length > 5)
					{
						XmlReaderSettings settings = new XmlReaderSettings();

						try
						{
							// TryCreateInstance creates the root element in the partition. The "as
							// Game" cast leaves result null if no Game was created, and then no
							// content is read.
							using(XmlReader reader = XmlReader.Create(stream, settings))
							{
								reader.MoveToContent(); //Skip any leading whitespace, such as from a StreamWriter.Null

								//The cast below will succeed if the creation of the model inside the Partition succeeds
								result = modelRootSerializer.TryCreateInstance(serializationContext, reader, partition) as Game;

								//If the creation succeeded and we didn't fail somewhere along the way,
								//read the root element, subsequent child elements, and so on.
								if(result != null && !serializationResult.Failed)
								{
									// The created instance may be of a class derived from Game.
									// Its own serializer is looked up so that class-specific
									// content is read.
									DomainClassXmlSerializer readModelRootSerializer = Directory.GetSerializer(result.GetDomainClass().Id);
									Debug.Assert(readModelRootSerializer != null, "Cannot find serializer for " + result.GetDomainClass().Name + "!");
									readModelRootSerializer.ReadRootElement(serializationContext, result, reader, schemaResolver);
								}
							}
						}
						catch (XmlException xmlException)
						{
							// Only XmlException is turned into a serialization error. IO errors
							// and other exceptions propagate to the caller.
							SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Error, xmlException);
						}

						// Rolling back discards every model element read so far.
						if(serializationResult.Failed)
						{
							result = null;
							readModelTransaction.Rollback();
						}
					}

					//Double-check for existence of an Game here before reading from the diagram because
					//the reader of this stream might not have failed, but created a corrupt Game
					//which we don't create a root element.  (E.g., removing the child elements of
					//the modelRoot element from the .discomodel file.)  Also, check to see if a root element
					//existed, but caused the reader to fail.
					if(result == null && !serializationResult.Failed)
					{
						// Reached for a short file, or when no root element was created without an
						// error being recorded. The caller then gets an empty Game rather than
						// null. When a failure was recorded, result stays null.
						result = CreateModelHelper(partition);	
					}

					// A transaction that is no longer active cannot be committed, so the commit is
					// guarded.
					if (readModelTransaction.IsActive)	readModelTransaction.Commit();
				}

				// Validate if we need to
				if (!serializationResult.Failed && validationController != null)
				{
					// Validation runs after the read transaction has committed. The observer
					// copies validation messages into serializationResult only while this using
					// block is open.
					using (SerializationValidationObserver observer = new SerializationValidationObserver(serializationResult, validationController))
					{
						validationController.Validate(partition, ValidationCategories.Load);
					}
				}
			}
		}

		return result;
		}

		/// <summary>
		/// Saves a Game to the specified file.
		/// </summary>
		/// <param name="modelRoot">The Game to save.</param>
		/// <param name="fileName">The file to save to.</param>
		/// <param name="serializationResult">A SerializationResult.</param>
		public virtual void SaveModel(SerializationResult serializationResult, Game modelRoot, string fileName)
		{
			SaveModel(serializationResult, modelRoot, fileName, Encoding.UTF8, false);
		}

		/// <summary>
		/// Saves a Game to the specified file.
		/// </summary>
		/// <param name="modelRoot">The Game to save.</param>
		/// <param name="fileName">The file to save to.</param>
		/// <param name="serializationResult">A SerializationResult.</param>
		/// <param name="writeOptionalPropertiesWithDefaultValue">
		/// Indicates if optional properties should be emited, even if the current value of the
		/// property is equal to its default value.
		/// </param>
		/// <remarks>
		/// A difference between saving with this overload and the one that takes no
		/// encoding is that a UTF-8 byte-order mark will be written here, in accordance
		/// with the windows convetion.  The overload with no encoding will write the xml attributes
		/// 'encoding="utf-8"' on the Save string.
		/// </remarks>
		public virtual void SaveModel(SerializationResult serializationResult, Game modelRoot, string fileName, bool writeOptionalPropertiesWithDefaultValue)
		{
			SaveModel(serializationResult, modelRoot, fileName, Encoding.UTF8, writeOptionalPropertiesWithDefaultValue);
		}

		/// <summary>
		/// Saves a Game to the specified file.
		/// </summary>
		/// <param name="serializationResult">
		/// A result to populate with errors
		/// </param>
		/// <param name="modelRoot">The Game to save.</param>
		/// <param name="fileName">The file to save to.</param>
		/// <param name="encoding">
		/// The encoding to use for the string.
		/// </param>
		/// <param name="writeOptionalPropertiesWithDefaultValue">
		/// Indicates if optional properties should be emited, even if the current value of the
		/// property is equal to its default value.
		/// </param>
		/// <remarks>
		/// Any diagrams for the given model will be saved using:
		/// Path.ChangeExtension(fileName, YourModelNameHere#DiagramFileExtension).
		/// </remarks>
		public virtual void SaveModel(SerializationResult serializationResult, Game modelRoot, string fileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
		{
			if(serializationResult == null)
				throw new ArgumentNullException("serializationResult");
			if(modelRoot == null)
				throw new ArgumentNullException("modelRoot");
			if(string.IsNullOrEmpty(fileName))
				throw new ArgumentNullException("fileName");
			
			if(serializationResult.Failed)
				return;

			// The whole model is serialized into memory first. The target file is opened with
			// FileMode.Create, which truncates it, only when serialization did not fail. A failed
			// save therefore leaves an existing file untouched.
			using (MemoryStream modelStream = InternalSaveModel(serializationResult, modelRoot, fileName, encoding, writeOptionalPropertiesWithDefaultValue))
			{
				if (!serializationResult.Failed && modelStream != null)
				{
					using (FileStream fileStream = new FileStream(fileName, FileMode.Create, FileAccess.Write, FileShare.None))
					{
						using (BinaryWriter writer = new BinaryWriter(fileStream, encoding))
						{
							// BinaryWriter.Write(byte[]) copies the bytes as they are. The
							// encoding given to the writer does not re-encode them; the encoding
							// was already applied when the stream was written.
							writer.Write(modelStream.ToArray());	
						}
					}
				}
			}
		}

		private MemoryStream InternalSaveModel(SerializationResult serializationResult, Game modelRoot, string fileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
		{
			Debug.Assert(serializationResult != null);
			Debug.Assert(modelRoot != null);
			Debug.Assert(!serializationResult.Failed);

			MemoryStream modelStream = new MemoryStream();

			DomainClassXmlSerializer modelRootSerializer = Directory.GetSerializer(modelRoot.GetDomainClass().Id);
			Debug.Assert(modelRootSerializer != null, "Cannot find serializer for " + modelRoot.GetDomainClass().Name + "!");
			if(modelRootSerializer != null)
			{
				SerializationContext modelSerializationContext = new SerializationContext(Directory, fileName, serializationResult);
				modelSerializationContext.WriteOptionalPropertiesWithDefaultValue = writeOptionalPropertiesWithDefaultValue;

				XmlWriterSettings writerSettings = new XmlWriterSettings();
				writerSettings.Indent = true;
				// When writing through a TextWriter, the XmlWriter takes its declared encoding
				// from the StreamWriter. That StreamWriter is created with the same encoding.
				writerSettings.Encoding = encoding;

				using(StreamWriter sw = new StreamWriter(modelStream, encoding))
				{
					using(XmlWriter writer = XmlWriter.Create(sw, writerSettings))
					{
						modelRootSerializer.WriteRootElement(modelSerializationContext, modelRoot, writer);
					}
				}
			}
			// The StreamWriter's using block has already closed this MemoryStream. ToArray and
			// GetBuffer still work on a closed MemoryStream, which is what the callers rely on.
			// Callers own and dispose the returned stream.
			return modelStream;
		}

		private MemoryStream InternalSaveDiagram(SerializationResult serializationResult, GameDefinitionDSLDiagram diagram, string diagramFileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
		{
			Debug.Assert(serializationResult != null);
			Debug.Assert(diagram != null);
			Debug.Assert(!serializationResult.Failed);

			MemoryStream diagramStream = new MemoryStream();
			DomainClassXmlSerializer modelRootSerializer = Directory.GetSerializer(((ModelElement)diagram).GetDomainClass().Id);
			Debug.Assert(modelRootSerializer != null, "Cannot find serializer for " + ((ModelElement)diagram).GetDomainClass().Name + "!");
			if(modelRootSerializer != null)
			{
				SerializationContext diagramSerializationContext = new SerializationContext(Directory, diagramFileName, serializationResult);
				diagramSerializationContext.WriteOptionalPropertiesWithDefaultValue = writeOptionalPropertiesWithDefaultValue;

				XmlWriterSettings writerSettings = new XmlWriterSettings();
				writerSettings.Indent = true;
				writerSettings.Encoding = encoding;

				using(StreamWriter sw = new StreamWriter(diagramStream, encoding))
				{
					using(XmlWriter writer = XmlWriter.Create(sw, writerSettings))
					{
						modelRootSerializer.WriteRootElement(diagramSerializationContext, diagram, writer);
					}
				}
			}
			return diagramStream;
		}

		/// <summary>
		/// Do-nothing method, the type of our ModelRoot, Game, might not contain a ModelRootHelper.  If it does, the
		/// generated classes will call its CreateModelHelper() method here.
		/// </summary>
		/// <param name="modelPartition">The Partition to create the Game in.</param>
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Only a ModelRootHelper might implement new functionality in its overload of this method.")]
		protected internal virtual Game CreateModelHelper(Partition modelPartition)
		{
			// Override point: a ModelRootHelper can supply its own construction of the Game.
			Game newModelRoot = new Game(modelPartition);		
			return newModelRoot;			
		}

		/// <summary>
		/// Loads a Game and an associated diagram from files.
		/// </summary>
		/// <param name="store">
		/// The store containing the Game.
		/// </param>
		/// <param name="modelFileName">
		/// The file name of the text file to load.</param>
		/// <param name="diagramFileName">
		/// The file name of the text file from which to load the diagram.
		/// </param>
		/// <param name="schemaResolver">
		/// A schema resolver to use while deserializing the model.
		/// </param>
		/// <param name="validationController">
		/// A validation controller to use while deserializing the model.
		/// If 'serializationResult' is not empty after deserialization of all elements, the
		/// model will not be deserialized and this method will return null.
		/// </param>
		/// <returns>
		/// The Game load from the specified files.
		/// </returns>
		/// <exception cref="T:System.ArgumentNullException">If store is null.</exception>
		public virtual Game LoadModelAndDiagram(Store store, string modelFileName, string diagramFileName, ISchemaResolver schemaResolver, ValidationController validationController)
		{
			return LoadModelAndDiagram(new SerializationResult(), store, modelFileName, diagramFileName, schemaResolver, validationController);			
		}

		/// <summary>
		/// Loads a Game and an associated diagram from files.
		/// </summary>
		/// <param name="serializationResult">
		/// A SerializationResult to populate with naming, resolver, schema, and validation errors.
		/// </param>
		/// <param name="store">
		/// The store containing the Game.
		/// </param>
		/// <param name="modelFileName">
		/// The file name of the text file to load.
		/// </param>
		/// <param name="diagramFileName">
		/// The file name of the text file from which to load the diagram.
		/// </param>
		/// <param name="schemaResolver">
		/// A schema resolver to use while deserializing the model.
		/// </param>
		/// <param name="validationController">
		/// A validation controller to use while deserializing the model.
		/// If 'serializationResult' is not empty after deserialization of all elements, the
		/// model will not be deserialized and this method will return null.
		/// </param>
		/// <returns>
		/// The Game load from the specified file.
		/// </returns>
		/// <exception cref="T:System.ArgumentNullException">If store is null.</exception>
		public virtual Game LoadModelAndDiagram(SerializationResult serializationResult, Store store, string modelFileName, string diagramFileName, ISchemaResolver schemaResolver, ValidationController validationController)
		{
			if(null == store)
				throw new ArgumentNullException("store");

			// The model and the diagram both go into the store's default partition.
			return LoadModelAndDiagram(serializationResult, store.DefaultPartition, modelFileName, store.DefaultPartition, diagramFileName, schemaResolver, validationController);
		}

		/// <summary>
		/// Loads a Game and an associated diagram from the files.
		/// </summary>
		/// <param name="serializationResult">
		/// A serialization result to populate with naming, resolver, schema, and validation errors.
		/// </param>
		/// <param name="modelPartition">
		/// The partition in which to load the model.
		/// </param>
		/// <param name="modelFileName">
		/// The file containing the model.
		/// </param>
		/// <param name="diagramPartition">
		/// The Partition which will contain the diagram.
		/// </param>
		/// <param name="diagramFileName">
		/// The file name of the text file from which to load the diagram.
		/// </param>
		/// <param name="schemaResolver">
		/// A schema resolver to use while deserializing the model.
		/// </param>
		/// <param name="validationController">
		/// A validation controller to use while deserializing the model.
		/// If 'serializationResult' is not empty after deserialization of all elements, the
		/// model will not be deserialized and this method will return null.
		/// </param>
		/// <returns>
		/// The Game load from the specified files.
		/// </returns>
		/// <remarks>
		/// This method assumes a transaction is already active.
		/// </remarks>
		public virtual Game LoadModelAndDiagram(SerializationResult serializationResult, Partition modelPartition, string modelFileName, 
			Partition diagramPartition, string diagramFileName, ISchemaResolver schemaResolver, ValidationController validationController)
		{
			if(serializationResult == null)
				throw new ArgumentNullException("serializationResult");
			if(modelPartition == null)
				throw new ArgumentNullException("modelPartition");
			if(diagramPartition == null)
				throw new ArgumentNullException("diagramPartition");
			if(String.IsNullOrEmpty(diagramFileName))
				throw new ArgumentNullException("diagramFileName");
			if (!diagramPartition.Store.TransactionActive)
			{
				throw new InvalidOperationException(GameDefinitionDSLDomainModel.SingletonResourceManager.GetString("MissingTransaction"));
			}

			// The model is always loaded before the diagram. The diagram is attached to the loaded
			// Game further below.
			Game game = LoadModel(serializationResult, modelPartition, modelFileName, schemaResolver, validationController);

			// GameDefinitionDSLSerializationHelper.LoadModelAndDiagram() should only try to find and load a diagram if there is a model and that model loaded successfully.
			if(serializationResult.Failed)
			{
				// Returns the Game as LoadModel left it, possibly null, and never touches the
				// diagram file in that case.
				return game;
			}

		GameDefinitionDSLDiagram result = null;

		DomainClassXmlSerializer diagramSerializer = Directory.GetSerializer(GameDefinitionDSLDiagram.DomainClassId);
		Debug.Assert(diagramSerializer != null, "Cannot find serializer for GameDefinitionDSLDiagram");
		if(diagramSerializer != null)
		{
			// We warned the end user in GameDefinitionDSLDocData.DiagramFileNamesChanging() if the diagram didn't exist, and
			// content may not exist yet either, if they're developing this tool for the first time
			// So, check if the file exists.
			if(!File.Exists(diagramFileName))
			{
				// A missing diagram file is not an error. A new empty diagram is created instead,
				// and no diagram validation runs for it.
				result =  CreateDiagramHelper(diagramPartition, game);	
			}
			else
			{
				using(FileStream stream = File.OpenRead(diagramFileName))			
				{
					SerializationContext serializationContext = new SerializationContext(Directory, stream.Name, serializationResult);
					SetupMonikerResolver(serializationContext, diagramPartition.Store);

					using (Transaction readDiagramTransaction = diagramPartition.Store.TransactionManager.BeginTransaction("LoadDiagram", true))
					{
						// As with the model file, five bytes or fewer are not parsed, and an empty
						// diagram is created below.
						if(stream.Length > 5)
						{
							XmlReaderSettings settings = new XmlReaderSettings();

							try
							{
								using(XmlReader reader = XmlReader.Create(stream, settings))
								{
									reader.MoveToContent(); //Skip any leading whitespace, such as from a StreamWriter.Null

									result = diagramSerializer.TryCreateInstance(serializationContext, reader, diagramPartition) as GameDefinitionDSLDiagram;

									//If the creation succeeded and we didn't fail somewhere along the way, read the root element, subsequent child elements, and so on.
									if(result != null)
									{
										DomainClassXmlSerializer rootSerializer = Directory.GetSerializer(((ModelElement)result).GetDomainClass().Id);
										Debug.Assert(rootSerializer != null, "Cannot find serializer for " + ((ModelElement)result).GetDomainClass().Name + "!");
										rootSerializer.ReadRootElement(serializationContext, result, reader, schemaResolver);
									}
								}
							}
							catch(XmlException xmlException)
							{
								SerializationUtilities.AddMessage(serializationContext, SerializationMessageKind.Error, xmlException);
							}

							// Rolling back discards every diagram element read so far. Clearing
							// result also skips the fallback and the post-deserialization calls
							// further down.
							if(serializationResult.Failed)
							{
								result = null;
								readDiagramTransaction.Rollback();
							}
						}
					
						// This condition should never be true since we know "the Game exists" because we check for it at the beginning of the method.
						if(result == null && !serializationResult.Failed)
						{
							result =  CreateDiagramHelper(diagramPartition, game);	
						}

						// After a rollback the transaction is inactive, so nothing is committed.
						if (readDiagramTransaction.IsActive)	readDiagramTransaction.Commit();
					}
					// Validate if we need to
					if (!serializationResult.Failed && validationController != null)
					{
						using (SerializationValidationObserver observer = new SerializationValidationObserver(serializationResult, validationController))
						{
							// Diagram validation runs before the diagram is linked to its Game
							// below.
							validationController.Validate(diagramPartition, ValidationCategories.Load);
						}
					}
				}
			}
			if(result != null)
			{
				if(!serializationResult.Failed)
				{
					// We need to do this setup because we can't dictate the order that
					// the diagram and its parent model get loaded.
					result.ModelElement = game; // Will throw exception on failure...
					result.PostDeserialization(true);
					// Orphan checks need the ModelElement link set above. They run only when
					// nothing has failed yet.
					CheckForOrphanedShapes(result, serializationResult);
				}
				else
				{
					// This branch is reached when validation or the model link step recorded a
					// failure. The diagram is still told that deserialization did not succeed.
					result.PostDeserialization(false);
				}
			}
		}	

		return game;		
	
	}

		/// <summary>
		/// Do-nothing method, the type of our ModelRoot, Game, might not contain a DiagramHelper.  If it does, the
		/// generated classes will call its CreateDiagramHelper() method here.
		/// </summary>
		/// <param name="diagramPartition">The Partition that will contain the diagram.</param>
		/// <param name="modelRoot">The ModelRoot that the diagram models.</param>
		[SuppressMessage("Microsoft.Performance", "CA1822:MarkMembersAsStatic", Justification = "Only a DiagramHelper might implement new functionality in its overload of this method.")]
		protected internal virtual GameDefinitionDSLDiagram CreateDiagramHelper(Partition diagramPartition, ModelElement modelRoot)
		{
			// The modelRoot argument is not used here. The diagram is attached to the model only
			// after loading.
			GameDefinitionDSLDiagram diagram = new GameDefinitionDSLDiagram(diagramPartition);			
			return diagram;
		}

		/// <summary>
		/// Saves an Game and an associated diagram to the specified files.
		/// </summary>
		/// <param name="serializationResult">
		/// An empty SerializationResult for the operation.
		/// </param>
		/// <param name="modelRoot">
		/// The Game to save.
		/// </param>
		/// <param name="modelFileName">
		/// The file to save to.
		/// </param>
		/// <param name="diagram">
		/// The Diagram to save.
		/// </param>
		/// <param name="diagramFileName">
		/// The file to save to.
		/// </param>
		public virtual void SaveModelAndDiagram(SerializationResult serializationResult, Game modelRoot, string modelFileName, GameDefinitionDSLDiagram diagram, string diagramFileName)
		{
			SaveModelAndDiagram(serializationResult, modelRoot, modelFileName, diagram, diagramFileName, Encoding.UTF8, false);
		}

		/// <summary>
		/// Saves an Game and an associated diagram to the specified files.
		/// </summary>
		/// <param name="serializationResult">
		/// An empty SerializationResult for the operation.
		/// </param>
		/// <param name="modelRoot">The Game to save.</param>
		/// <param name="modelFileName">The file to save to.</param>
		/// <param name="diagram">The Diagram to save.</param>
		/// <param name="diagramFileName">The file to save to.</param>
		/// <param name="writeOptionalPropertiesWithDefaultValue">
		/// Indicates if optional properties should be emited, even if the current value of the
		/// property is equal to its default value.
		/// </param>
		public virtual void SaveModelAndDiagram(SerializationResult serializationResult, Game modelRoot, string modelFileName, GameDefinitionDSLDiagram diagram, string diagramFileName, bool writeOptionalPropertiesWithDefaultValue)
		{
			SaveModelAndDiagram(serializationResult, modelRoot, modelFileName, diagram, diagramFileName, Encoding.UTF8, writeOptionalPropertiesWithDefaultValue);
		}

		/// <summary>
		/// Saves an Game and an associated diagram to the specified files.
		/// </summary>
		/// <param name="serializationResult">
		/// An empty SerializationResult for the operation.
		/// </param>
		/// <param name="modelRoot">The Game to save.</param>
		/// <param name="modelFileName">The file to save to.</param>
		/// <param name="diagram">The Diagram to save.</param>
		/// <param name="diagramFileName">The file to save to.</param>
		/// <param name="encoding">
		/// The encoding to use for the string.
		/// </param>
		/// <param name="writeOptionalPropertiesWithDefaultValue">
		/// Indicates if optional properties should be emited, even if the current value of the
		/// property is equal to its default value.
		/// </param>
		/// <remarks>
		/// A difference between saving with this overload and the one that takes no
		/// encoding is that a UTF-8 byte-order mark will be written here, in accordance
		/// with the windows convetion.  The overload with no encoding will write the xml attributes
		/// 'encoding="utf-8"' on the Save string.
		/// </remarks>
		public virtual void SaveModelAndDiagram(SerializationResult serializationResult, Game modelRoot, string modelFileName, GameDefinitionDSLDiagram diagram, string diagramFileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
		{
			if(serializationResult == null)
				throw new ArgumentNullException("serializationResult");
			if(string.IsNullOrEmpty(modelFileName))
				throw new ArgumentNullException("modelFileName");
			if(diagram == null)
				throw new ArgumentNullException("diagram");
			if(string.IsNullOrEmpty(diagramFileName))
				throw new ArgumentNullException("diagramFileName");
	
			if(serializationResult.Failed)
				return;

			// Both the model and the diagram are serialized into memory before either file is
			// opened. A failure in either one leaves both files on disk unchanged.
			using (MemoryStream modelStream = InternalSaveModel(serializationResult, modelRoot, modelFileName, encoding, writeOptionalPropertiesWithDefaultValue))
			{
				if(serializationResult.Failed)
					return;
				using(MemoryStream diagramStream = InternalSaveDiagram(serializationResult, diagram, diagramFileName, encoding, writeOptionalPropertiesWithDefaultValue))
				{
					if (!serializationResult.Failed)
					{
						if(modelStream != null)
						{
							using (FileStream fileStream = new FileStream(modelFileName, FileMode.Create, FileAccess.Write, FileShare.None))
							{
								using (BinaryWriter writer = new BinaryWriter(fileStream, encoding))
								{
									writer.Write(modelStream.ToArray());	
								}
							}
						}
						if(diagramStream != null)
						{
							using (FileStream fileStream = new FileStream(diagramFileName, FileMode.Create, FileAccess.Write, FileShare.None))
							{
								using (BinaryWriter writer = new BinaryWriter(fileStream, encoding))
								{
									writer.Write(diagramStream.ToArray());	
								}
							}						
						}
					}
				}
			}
	
		}

		/// <summary>
		/// Saves a Diagram to the specified file.
		/// </summary>
		/// <param name="serializationResult">
		/// An empty SerializationResult for the operation.
		/// </param>
		/// <param name="diagram">The Diagram to save.</param>
		/// <param name="diagramFileName">
		/// The file to save to.
		/// </param>
		public virtual void SaveDiagram(SerializationResult serializationResult, GameDefinitionDSLDiagram diagram, string diagramFileName)
		{
			SaveDiagram(serializationResult, diagram, diagramFileName, Encoding.UTF8, false);
		}

		/// <summary>
		/// Saves a Diagram to the specified file.
		/// </summary>
		/// <param name="serializationResult">
		/// An empty SerializationResult for the operation.
		/// </param>
		/// <param name="diagram">The Diagram to save.</param>
		/// <param name="diagramFileName">The file to save to.</param>
		/// <param name="writeOptionalPropertiesWithDefaultValue">
		/// Indicates if optional properties should be emited, even if the current value of the
		/// property is equal to its default value.
		/// </param>
		public virtual void SaveDiagram(SerializationResult serializationResult, GameDefinitionDSLDiagram diagram, string diagramFileName, bool writeOptionalPropertiesWithDefaultValue)
		{
			SaveDiagram(serializationResult, diagram, diagramFileName, Encoding.UTF8, writeOptionalPropertiesWithDefaultValue);
		}

		/// <summary>
		/// Saves a Diagram to the specified file.
		/// </summary>
		/// <param name="serializationResult">
		/// An empty SerializationResult for the operation.
		/// </param>
		/// <param name="diagram">The Diagram to save.</param>
		/// <param name="diagramFileName">The file to save to.</param>
		/// <param name="encoding">
		/// The encoding to use for the string.
		/// </param>
		/// <param name="writeOptionalPropertiesWithDefaultValue">
		/// Indicates if optional properties should be emited, even if the current value of the
		/// property is equal to its default value.
		/// </param>
		/// <remarks>
		/// A difference between saving with this overload and the one that takes no
		/// encoding is that a UTF-8 byte-order mark will be written here, in accordance
		/// with the windows convetion.  The overload with no encoding will write the xml attributes
		/// 'encoding="utf-8"' on the Save string.
		/// </remarks>
		public virtual void SaveDiagram(SerializationResult serializationResult, GameDefinitionDSLDiagram diagram, string diagramFileName, Encoding encoding, bool writeOptionalPropertiesWithDefaultValue)
		{
			if(serializationResult == null)
				throw new ArgumentNullException("serializationResult");
			if(diagram == null)
				throw new ArgumentNullException("diagram");
			if(string.IsNullOrEmpty(diagramFileName))
				throw new ArgumentNullException("diagramFileName");
	
			if(serializationResult.Failed)
				return;
		
			using(MemoryStream diagramStream = InternalSaveDiagram(serializationResult, diagram, diagramFileName, encoding, writeOptionalPropertiesWithDefaultValue))
			{
				if (!serializationResult.Failed)
				{
					if(diagramStream != null)
					{
						using (FileStream fileStream = new FileStream(diagramFileName, FileMode.Create, FileAccess.Write, FileShare.None))
						{
							using (BinaryWriter writer = new BinaryWriter(fileStream, encoding))
							{
								writer.Write(diagramStream.ToArray());	
							}
						}						
					}
				}
			}
		}


		/// <summary>
		/// Saves an Game to a string.
		/// </summary>
		/// <param name="modelRoot">The Game to save.</param>
		/// <param name="encoding">
		/// The encoding to use for the string
		/// </param>
		/// <remarks>
		/// A difference between saving with this overload and the one that takes an
		/// encoding is that the xml attributes 'encoding="???"' will be wriiten here,
		/// in accordance with the xml convention.  The overload that takes the encoding
		/// will instead usually write a UTF-8 byte-order mark.
		/// </remarks>
		public virtual string GetSerializedModelString(Game modelRoot, Encoding encoding)
		{
			String result = String.Empty;
			// A null model yields an empty string rather than an exception.
			if (modelRoot == null)
			{
				return result;
			}

			// We're not actually serializing to a file, so just pass the empty string for fileName, and pass 
			// [] for serializationResult - there's not much we can do in this method if there's a problem 
			// during serialization
			SerializationResult serializationResult = new SerializationResult();
			// No file is involved, so an empty name is passed. Errors are kept in a local result,
			// and on failure the method returns an empty string.
			using (MemoryStream modelStream = InternalSaveModel(serializationResult, modelRoot, String.Empty, encoding, false))
			{
				// GetBuffer returns the whole internal buffer, including unused capacity past the
				// written length. Those zero bytes decode to '\0' characters and are trimmed
				// below. For example, 3000 bytes of XML in a 4096-byte buffer leaves 1096 trailing
				// '\0'.
				if (!serializationResult.Failed && modelStream != null)
				{
					// convert MemoryStream to string
					char[] chars = encoding.GetChars(modelStream.GetBuffer());
					result = new string(chars);

					// The string might have a bunch of null characters at the beginning of it. Remove them.
					int i = result.IndexOf('<');
					// Anything before the first '<' is dropped, such as the decoded UTF-8
					// byte-order mark that StreamWriter writes for Encoding.UTF8. If there is no
					// '<' at all, IndexOf gives -1 and nothing is cut.
					if (i > 0)
					{
						result = result.Substring(i);
					}

					// Remove any trailing nulls
					result = result.TrimEnd('\0');
				}
			}

			return result;
		}

		/// <summary>
		/// Returns the XML serializer for this extension.
		/// </summary>
		[DebuggerBrowsable(DebuggerBrowsableState.Never)]
		protected virtual DomainXmlSerializerDirectory Directory
		{
			[DebuggerStepThrough]
			get
			{
				// The directory is built once per helper instance and then reused for every load
				// and save.
				if(directory == null)
				{
					directory = new DomainXmlSerializerDirectory();
					// Behaviors are added with the core design-surface behavior first and this
					// DSL's behavior second.
					directory.AddBehavior(CoreDesignSurfaceSerializationBehavior.Instance);
					directory.AddBehavior(GameDefinitionDSLSerializationBehavior.Instance);
				}
		
				return directory;
			}
		}

		/// <summary>
		/// Get the monikr resolvers for all the DomainModels that are applicable to this DSL.
		/// </summary>
		/// <param name="store">The current store.</param>
		/// <returns>The dictionary of moniker resolvers.</returns>
		protected internal virtual IDictionary<Guid, IMonikerResolver> GetMonikerResolvers(Store store)
		{
			Debug.Assert(null != store);
			if (null == store) throw new ArgumentNullException("store");

			// A new dictionary and new resolvers are built on each call. They only take effect
			// where the store has no resolver registered for that domain model.
			Dictionary<Guid, IMonikerResolver> resolvers = new Dictionary<Guid, IMonikerResolver>();
			resolvers.Add(CoreDesignSurfaceDomainModel.DomainModelId, new CoreDesignSurfaceSerializationBehaviorMonikerResolver(store, Directory));
			resolvers.Add(GameDefinitionDSLDomainModel.DomainModelId, new GameDefinitionDSLSerializationBehaviorMonikerResolver(store, Directory));
			return resolvers;
		}

		/// <summary>
		/// Setup the moniker resolver with the serialization context.
		/// The simple moniker resolver needs to know about the serialization
		/// context to find the model partition.
		/// </summary>
		/// <param name="serializationContext"></param>
		/// <param name="store"></param>
		protected virtual void SetupMonikerResolver(SerializationContext serializationContext, Store store)
		{
			Debug.Assert(null != serializationContext);
			if (null == serializationContext) throw new ArgumentNullException("serializationContext");
			Debug.Assert(null != store);
			if (null == store) throw new ArgumentNullException("store");

			IDictionary<Guid, IMonikerResolver> monikerResolvers = GetMonikerResolvers(store);
			foreach (KeyValuePair<Guid, IMonikerResolver> kvp in monikerResolvers)
			{
				// A resolver already registered on the store is kept. The new one is added only
				// when none exists for that domain model id.
				IMonikerResolver monikerResolver = store.FindMonikerResolver(kvp.Key);
				if (monikerResolver == null)
				{
					monikerResolver = kvp.Value;
					store.AddMonikerResolver(kvp.Key, monikerResolver);
				}
				// A SimpleMonikerResolver is retargeted to the current context on every call, so
				// it always refers to the latest load.
				SimpleMonikerResolver simpleMonikerResolver = monikerResolver as SimpleMonikerResolver;
				if (simpleMonikerResolver != null)
					simpleMonikerResolver.SerializationContext = serializationContext;
			}
		}

		/// <summary>
		/// Iterate over shapes to see if any are orphaned and call the orphaned method for them.
		/// </summary>
		/// <param name="diagram">The diagram to check.</param>
		protected virtual void CheckForOrphanedShapes(Diagram diagram, SerializationResult serializationResult)
		{
			// Orphans are first collected into a list, and only then is OnOrphaned called. This
			// keeps the walk over the shapes separate from whatever OnOrphaned does to the
			// diagram.
			List<ShapeElement> orphanedShapes = new List<ShapeElement>();
			diagram.IterateShapes(new OrphanedShapeIterator(orphanedShapes, diagram));
			foreach (ShapeElement shape in orphanedShapes)
			{
				// Processing stops at the first failure recorded by an earlier OnOrphaned call.
				// The remaining orphans are left unhandled.
				if (serializationResult.Failed) break;
				shape.OnOrphaned(serializationResult);
			}
		}

		/// <summary>
		/// Iterator class to collect all orphaned shapes.
		/// </summary>
		private class OrphanedShapeIterator : IShapeIterator
		{
			private List<ShapeElement> orphanedShapes;
			private Diagram diagram;

			/// <summary>
			/// Contstructs the iterator.
			/// </summary>
			/// <param name="orphanedShapes">A collection of shapes that will hold the orphaned shapes.</param>
			/// <param name="diagram">The diagram to check.</param>
			internal OrphanedShapeIterator(List<ShapeElement> orphanedShapes, Diagram diagram)
			{
				Debug.Assert(null != orphanedShapes);
				Debug.Assert(null != diagram);

				this.orphanedShapes = orphanedShapes;
				this.diagram = diagram;
			}

			/// <summary>
			/// Searches for orphaned shapes.
			/// </summary>
			/// <param name="shape"></param>
			public void OnShape(ShapeElement shape)
			{
				if (diagram.IsOrphaned(shape)) orphanedShapes.Add(shape);
			}
		}

		/// <summary>
		///Helper class to consolidate validation errors into serialization result
		/// </summary>
		private sealed class SerializationValidationObserver : ValidationMessageObserver, IDisposable
		{
			SerializationResult serializationResult;
			ValidationController validationController;

			/// <summary>
			/// Attaches our observer, and keeps a reference around for cleanup later.
			/// </summary>
			/// <param name="serializationResult"></param>
			/// <param name="validationController"></param>
			internal SerializationValidationObserver(SerializationResult serializationResult, ValidationController validationController)
			{
				Debug.Assert(null != serializationResult);
				Debug.Assert(null != validationController);

				this.serializationResult = serializationResult;
				this.validationController = validationController;
				// The observer attaches itself on construction, and Dispose detaches it. Without
				// Dispose it would keep receiving messages from the controller.
				this.validationController.AddObserver(this);
			}

			/// <summary>
			/// Destructor - cleanup native resources.
			/// </summary>
			~SerializationValidationObserver()
			{
				this.Dispose(false);
			}

			/// <summary>
			/// Called when a validation message is added to the validation controller.
			/// </summary>
			/// <param name="addedMessage"></param>
			protected override void OnValidationMessageAdded(ValidationMessage addedMessage)
			{
				Debug.Assert(null != addedMessage);

				// Update the serialization result based on the message added
				if (null != addedMessage && null != serializationResult)
				{
					SerializationUtilities.AddValidationMessage(serializationResult, addedMessage);
				}

				base.OnValidationMessageAdded(addedMessage);
			}

			#region IDisposable methods

			/// <summary>
			/// IDisposable implementation
			/// </summary>
			public void Dispose()
			{
				this.Dispose(true);
				GC.SuppressFinalize(this);
			}

			/// <summary>
			/// Cleanup the event handler and validation controller reference.
			/// </summary>
			/// <param name="disposing"></param>
			private void Dispose(bool disposing)
			{
				// Reaching here from the finalizer asserts in debug builds. The finalizer path
				// does not touch the validation controller.
				Debug.Assert(disposing, "SerializationValidationObserver finalized without being disposed!");

				if (disposing && null != this.validationController)
				{
					// Detach the observer
					this.validationController.RemoveObserver(this);
					this.validationController = null;
				}

				// Lose the serialization result
				this.serializationResult = null;
			}

			#endregion
		}
	}
}
#pragma warning restore 169
