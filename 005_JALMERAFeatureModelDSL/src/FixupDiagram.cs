using System;
using System.Collections.ObjectModel;
using System.Diagnostics;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace JALMERA.FeatureModelDSL
{
	internal class FixUpDiagramBase : AddRule
	{
		protected virtual bool SkipFixup(ModelElement childElement)
		{
			return childElement.IsDeleted;
		}
	}

	/// <summary>
	/// AddRule that calls Diagram.FixUpDiagram() when new model elements are added to the model.
	/// This will add shapes to existing diagrams as necessary.
	/// </summary>
	[RuleOn(typeof(FeatureModelElementReferencesSubFeatureModelElements), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled = true)]
	[RuleOn(typeof(Alternative), FireTime = TimeToFire.TopLevelCommit, Priority = 300020, InitiallyDisabled = true)]
	[RuleOn(typeof(Feature), FireTime = TimeToFire.TopLevelCommit, Priority = 300020, InitiallyDisabled = true)]
	[RuleOn(typeof(Constrains), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled = true)]
	internal sealed class FixUpDiagram : FixUpDiagramBase
	{
		public override void ElementAdded(ElementAddedEventArgs e)
		{
			if (e == null)
				throw new ArgumentNullException("e");

			ModelElement newModelElement = e.ModelElement;
			// An element deleted later in the same transaction is still reported as added at
			// top-level commit; it must get no shape.
			if (SkipFixup(newModelElement))
			{
				return;
			}

			// ElementLink is tested first so relationships take the shape-based lookup rather than
			// the domain-class lookups below.
			ModelElement parentElement;
			if (newModelElement is ElementLink)
			{
				parentElement = GetParentForRelationship((ElementLink)newModelElement);
			}
			else if (newModelElement is Alternative)
			{
				parentElement = GetParentForAlternative((Alternative)newModelElement);
			}
			else if (newModelElement is Feature)
			{
				parentElement = GetParentForFeature((Feature)newModelElement);
			}
			else
			{
				// Element types with no parent lookup get no shape.
				parentElement = null;
			}

			// A null parent, such as a Feature not yet owned by a FeatureModel, leaves the diagram
			// unchanged.
			if (parentElement != null)
			{
				Diagram.FixUpDiagram(parentElement, newModelElement);
			}
		}

        //Methods to get parent
        public static FeatureModel GetParentForFeature(FeatureModelElement element)
        {
            // Returns null while the element is not embedded in a FeatureModel.
            FeatureModel featureModel = element.FeatureModel;
            if (featureModel == null)
                return null;
            return featureModel;
        }

        public static FeatureModel GetParentForAlternative(FeatureModelElement element)
        {
            FeatureModel featureModel = element.FeatureModel;
            if (featureModel == null)
                return null;
            return featureModel;
        }

		/// <summary>
		/// Helper function to find the parent element for the diagram of a model element being added to the model.
		/// </summary>
		/// <param name="elementLink">Relationship being changed.</param>
		/// <returns>Parent element or null.</returns>
		private static ModelElement GetParentForRelationship(ElementLink elementLink)
		{
			ReadOnlyCollection<ModelElement> linkedElements = elementLink.LinkedElements;
			// Only binary relationships are placed; any other arity yields no parent and the link
			// gets no shape.
			if (linkedElements.Count != 2)
				return null;

			// The diagram of the node should contain the diagram of the link, so try finding the source and target elements
			ShapeElement sourceShape = linkedElements[0] as ShapeElement;
			ShapeElement targetShape = linkedElements[1] as ShapeElement;

			// A linked element that is not itself a shape is resolved to its first ShapeElement
			// presentation; connectors or other non-shape presentations are skipped.
			if (sourceShape == null)
			{
				// Try to find a presentation for the element
				LinkedElementCollection<PresentationElement> presentations = PresentationViewsSubject.GetPresentation(linkedElements[0]);
				foreach (PresentationElement presentation in presentations)
				{
					ShapeElement shape = presentation as ShapeElement;
					if (shape != null)
					{
						sourceShape = shape;
						break;
					}
				}
			}

			if (targetShape == null)
			{
				// Try to find a presentation for the element
				LinkedElementCollection<PresentationElement> presentations = PresentationViewsSubject.GetPresentation(linkedElements[1]);
				foreach (PresentationElement presentation in presentations)
				{
					ShapeElement shape = presentation as ShapeElement;
					if (shape != null)
					{
						targetShape = shape;
						break;
					}
				}
			}

			// Without both end shapes there is no diagram to place the link on, so no fixup is
			// done.
			if (sourceShape == null || targetShape == null)
			{
				Debug.Fail("Unable to find source and/or target shape for view fixup.");
				return null;
			}

			// Explicitly place the new element within the container or diagram
			ShapeElement parentShape = sourceShape.ParentShape;
			ShapeElement otherShape = targetShape.ParentShape;

			// Walk up from the source's parent; for each ancestor, scan the target's ancestor
			// chain for the same shape. The first match is the nearest shape containing both ends,
			// so the link lands in the smallest shared container.
			for (; parentShape != otherShape && parentShape != null; parentShape = parentShape.ParentShape)
			{
                ShapeElement testShape = otherShape;
                for (; parentShape != testShape && testShape != null; testShape = testShape.ParentShape)
                {
                }

                if (parentShape == testShape)
                    break;
            }

            // A shared container may be an ordinary nested shape; keep climbing until a Diagram or
            // SwimlaneShape, since only those are used as the parent for fixup.
            for (; parentShape != null; parentShape = parentShape.ParentShape)
				if (parentShape is Diagram || parentShape is SwimlaneShape) break;

			// If the ends share no ancestor, or none is a diagram or swimlane, parentShape is null
			// here and the next line throws in a release build.
			Debug.Assert(parentShape != null && parentShape.ModelElement != null, "Unable to find common parent for view fixup.");
			return parentShape.ModelElement;
		}
	}

	/// <summary>
	/// Rule which invalidates requisite parts of the diagram when decorator properties change.
	/// </summary>
	[RuleOn(typeof(Constrains), InitiallyDisabled = true)]
	[RuleOn(typeof(Alternative), InitiallyDisabled = true)]
	internal sealed class DecoratorPropertyChanged : ChangeRule
	{
		/// <summary>
		/// Only the min/max interval text and the constraint text feed decorators; other property
		/// changes do nothing here.
		/// </summary>
		public override void ElementPropertyChanged(ElementPropertyChangedEventArgs e)
		{
			if (e == null)
				throw new ArgumentNullException("e");

			Decorator decorator = null;
			if (e.DomainProperty.Id == Alternative.MinMaxIntervalTextDomainPropertyId)
			{
				// The decorator is looked up by name, so a renamed decorator silently stops being
				// refreshed.
				decorator = AlternativeShape.FindAlternativeShapeDecorator("MinMaxDecorator");
				if (decorator != null)
				{
					decorator.UpdateDecoratorHostShapes(e.ModelElement, Alternative.DomainClassId);
				}
			}
			else if (e.DomainProperty.Id == Constrains.ConstraintDomainPropertyId)
			{
				decorator = ConstraintConnector.FindConstraintConnectorDecorator("ConstraintDecorator");
				if (decorator != null)
				{
					decorator.UpdateDecoratorHostShapes(e.ModelElement, Constrains.DomainClassId);
				}
			}
		}
	}

	/// <summary>
	/// Rule to update connector ends after relationship has updated model.
	/// </summary>
	[RuleOn(typeof(FeatureModelElementReferencesSubFeatureModelElements), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled = true)]
	[RuleOn(typeof(Constrains), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled = true)]
	internal sealed class ConnectorRolePlayerChanged : RolePlayerChangeRule
	{
		public override void RolePlayerChanged(RolePlayerChangedEventArgs e)
		{
			if (e == null)
				throw new ArgumentNullException("e");

			// Loop over all instances of this relationship.
			ReadOnlyCollection<PresentationViewsSubject> links = PresentationViewsSubject.GetLinksToPresentation(e.ElementLink);
			// One relationship may be shown by several connectors, one per diagram presenting it;
			// each is re-attached or deleted on its own.
			foreach (PresentationViewsSubject link in links)
			{
				BinaryLinkShape connector = link.Presentation as BinaryLinkShape;

				if (connector != null)
				{
					// Find the diagram that contains the element.
					FeatureModelDSLDiagram diagram = connector.Diagram as FeatureModelDSLDiagram;
					if (diagram != null)
					{
						// A null new role player means the end is being removed, so the connector
						// cannot stay.
						if (e.NewRolePlayer != null)
						{
							NodeShape fromShape;
							NodeShape toShape;

							// Find the shapes to connect to.
							diagram.GetSourceAndTargetForConnector(connector, out fromShape, out toShape);
							if (fromShape != null && toShape != null)
							{
								// Set the connection - will have no effect if it is already set to the desired shapes.
								if (!object.Equals(fromShape, connector.FromShape))
								{
									connector.FromShape = fromShape;
								}
								if (!object.Equals(connector.ToShape, toShape))
								{
									connector.ToShape = toShape;
								}
							}
							else
							{
								// Element being referenced is not visible on this diagram.  Delete this connector.
								connector.Delete();
							}
						}
						else
						{
							// The element being reference is being deleted - delete this connector.
							connector.Delete();
						}
					}
				}
			}
		}
	}
}
