/*
 * Nested helper types that let the serialization helper report XML and validation problems and
 * find orphaned diagram shapes. The schema callback turns each schema validation event raised
 * while reading into a serialization message on the shared context. The observer subscribes to a
 * validation controller for as long as it lives and copies every added validation message into a
 * serialization result. The iterator gathers the shapes a diagram reports as orphaned into a list
 * that the caller owns.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.Design;
using System.Diagnostics;
using System.Xml;
using System.Xml.Schema;
using Microsoft.VisualStudio.Modeling.Diagrams;
using Microsoft.VisualStudio;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Validation;
using DslModeling = global::Microsoft.VisualStudio.Modeling;
using DslDiagrams = global::Microsoft.VisualStudio.Modeling.Diagrams;
namespace JALMERA.FeatureModelDSL
{
	public abstract partial class FeatureModelDSLSerializationHelperBase
	{		
		#region DomainModel initialization

        #region FeatureModelDSLSerializationBehaviorSchemaValidationCallback class
        /// <summary>
        /// Maps schema validation events raised while reading into serialization messages.
        /// </summary>
        private sealed class FeatureModelDSLSerializationBehaviorSchemaValidationCallback
        {
			private SerializationContext serializationContext;
			/// <summary>
			/// Stays null until the Reader setter runs, because TryCreateValidatingReader wires the
			/// handler before it creates the validating reader it then assigns here.
			/// </summary>
			private XmlReader reader;

			internal FeatureModelDSLSerializationBehaviorSchemaValidationCallback(SerializationContext serializationContext)
			{
				Debug.Assert(serializationContext != null);
				this.serializationContext = serializationContext;
			}

			internal XmlReader Reader
			{
				[DebuggerStepThrough]
				set
				{
					reader = value;
				}
			}

			internal void Handler(object sender, ValidationEventArgs e)
			{
				Debug.Assert(serializationContext != null);
				if (serializationContext != null)
				{
					// Every event, whatever its severity, is reported as a schema validation error
					// that carries the event's text.
					global::JALMERA.FeatureModelDSL.FeatureModelDSLSerializationBehaviorSerializationMessages.SchemaValidationError(serializationContext, reader, e.Message);
				}
			}
        }
		#endregion //FeatureModelDSLSerializationBehaviorSchemaValidationCallback class
        #region SerializationValidationObserver class
        /// <summary>
        /// A ValidationMessageObserver used to recieve validation errors during deserialization,
        /// and map them into serialization messages.
        /// </summary>
        protected sealed class SerializationValidationObserver : ValidationMessageObserver, IDisposable
        {
			private SerializationResult serializationResult;
			private ValidationController validationController;

			internal SerializationValidationObserver(SerializationResult serializationResult, ValidationController validationController)
			{
				Debug.Assert(serializationResult != null);
				Debug.Assert(validationController != null);
				this.serializationResult = serializationResult;
				this.validationController = validationController;
				// Registering here means messages are captured as soon as the observer exists, so
				// callers wrap Validate in a using block.
				this.validationController.AddObserver(this);
			}

			~SerializationValidationObserver()
			{
				Dispose(false);
			}

			protected override void OnValidationMessageAdded(ValidationMessage addedMessage)
			{
				Debug.Assert(addedMessage != null);
				// After Dispose the result is null, so later messages are not recorded.
				if (addedMessage != null && serializationResult != null)
				{
					SerializationUtilities.AddValidationMessage(serializationResult, addedMessage);
				}
				base.OnValidationMessageAdded(addedMessage);
			}

			public void Dispose()
			{
				Dispose(true);
				// Explicit disposal has already unregistered the observer, so the finalizer is
				// skipped.
				GC.SuppressFinalize(this);
			}

			private void Dispose(bool disposing)
			{
				// In debug builds this flags an observer that reached its finalizer without
				// Dispose being called.
				Debug.Assert(disposing, "SerializationValidationObserver finalized without being disposed!");
				// On the finalizer path the controller is left untouched and only the result
				// reference is dropped.
				if (disposing && validationController != null)
				{
					validationController.RemoveObserver(this);
					// Clearing the controller turns a second Dispose call into a no-op for
					// unregistering.
					validationController = null;
				}
				serializationResult = null;
			}
        }
		#endregion //SerializationValidationObserver
		#endregion //DomainModel initialization
		#region Inner types: OrphanedShapeIterator
		/// <summary>
		/// A nested class to encapsulate a shape iterator used to seek orphaned shapes.
		/// </summary>
		private class OrphanedShapeIterator : DslDiagrams.IShapeIterator
		{
			/// <summary>
			/// Owned by the caller; this iterator only appends to it, and CheckForOrphanedShapes
			/// reads it afterwards.
			/// </summary>
			private List<DslDiagrams::ShapeElement> orphanedShapes;
			private DslDiagrams::Diagram diagram;

			internal OrphanedShapeIterator(List<DslDiagrams::ShapeElement> orphanedShapes, DslDiagrams::Diagram diagram)
			{
				Debug.Assert(orphanedShapes != null);
				Debug.Assert(diagram != null);
				this.orphanedShapes = orphanedShapes;
				this.diagram = diagram;
			}

			/// <summary>
			/// Diagram.IterateShapes calls this once for each shape visited.
			/// </summary>
			public void OnShape(DslDiagrams::ShapeElement shape)
			{
				if (diagram.IsOrphaned(shape))
				{
					orphanedShapes.Add(shape);
				}
			}
		}
		#endregion //Inner types: OrphanedShapeIterator
    }
}
