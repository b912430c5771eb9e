using System;
using System.Collections.ObjectModel;
using Microsoft.VisualStudio.Modeling;
using Microsoft.VisualStudio.Modeling.Diagrams;

namespace JALMERA.ObnoRex.GameDefinitionDSL
{
	/// <summary>
	/// AddRule that calls Diagram.FixUpDiagram() when new model elements are added to the model.
	/// This will add shapes to existing diagrams as necessary.
	/// </summary>
	[RuleOn(typeof(Screen), FireTime = TimeToFire.TopLevelCommit, Priority = 300020, InitiallyDisabled = true)]
	[RuleOn(typeof(Transition), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled = true)]
	[RuleOn(typeof(Inheritance), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled = true)]
	internal sealed class FixUpDiagram : AddRule
	{
		public override void ElementAdded(ElementAddedEventArgs e)
		{
			if (e == null)
				throw new ArgumentNullException("e");

			ModelElement newModelElement = e.ModelElement;
			// An element deleted later in the same transaction gets no shape.
			if (newModelElement.IsDeleted)
			{
				return;
			}

			// Screens are drawn on the diagram of their Game, and so are the links between them.
			Screen screen = newModelElement as Screen;
			if (screen == null && newModelElement is ElementLink)
			{
				ReadOnlyCollection<ModelElement> linkedElements = ((ElementLink)newModelElement).LinkedElements;
				screen = linkedElements.Count == 2 ? linkedElements[0] as Screen : null;
			}
			ModelElement parentElement = screen != null ? screen.Game : null;

			if (parentElement != null)
			{
				Diagram.FixUpDiagram(parentElement, newModelElement);
			}
		}
	}

	/// <summary>
	/// Rule which refreshes the decorators that show a changed property.
	/// </summary>
	[RuleOn(typeof(Screen), InitiallyDisabled = true)]
	[RuleOn(typeof(Transition), InitiallyDisabled = true)]
	internal sealed class DecoratorPropertyChanged : ChangeRule
	{
		public override void ElementPropertyChanged(ElementPropertyChangedEventArgs e)
		{
			if (e == null)
				throw new ArgumentNullException("e");

			Decorator decorator = null;
			if (e.DomainProperty.Id == Screen.NameDomainPropertyId)
			{
				decorator = ScreenShape.FindScreenShapeDecorator("ScreenNameDecorator");
				if (decorator != null)
				{
					decorator.UpdateDecoratorHostShapes(e.ModelElement, Screen.DomainClassId);
				}
			}
			else if (e.DomainProperty.Id == Transition.TriggerInfoDomainPropertyId)
			{
				decorator = TransitionConnector.FindTransitionConnectorDecorator("TriggerInfoDecorator");
				if (decorator != null)
				{
					decorator.UpdateDecoratorHostShapes(e.ModelElement, Transition.DomainClassId);
				}
			}
		}
	}

	/// <summary>
	/// Rule to update connector ends after relationship has updated model.
	/// </summary>
	[RuleOn(typeof(Transition), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled = true)]
	[RuleOn(typeof(Inheritance), FireTime = TimeToFire.TopLevelCommit, Priority = 300100, InitiallyDisabled = true)]
	internal sealed class ConnectorRolePlayerChanged : RolePlayerChangeRule
	{
		public override void RolePlayerChanged(RolePlayerChangedEventArgs e)
		{
			if (e == null)
				throw new ArgumentNullException("e");

			// A link may be shown by one connector on each diagram.
			foreach (PresentationViewsSubject link in PresentationViewsSubject.GetLinksToPresentation(e.ElementLink))
			{
				BinaryLinkShape connector = link.Presentation as BinaryLinkShape;
				GameDefinitionDSLDiagram diagram = connector != null ? connector.Diagram as GameDefinitionDSLDiagram : null;
				if (diagram == null)
				{
					continue;
				}

				NodeShape fromShape = null;
				NodeShape toShape = null;
				if (e.NewRolePlayer != null)
				{
					diagram.GetSourceAndTargetForConnector(connector, out fromShape, out toShape);
				}
				if (fromShape != null && toShape != null)
				{
					// Has no effect if the connector already joins these shapes.
					if (!object.Equals(fromShape, connector.FromShape))
					{
						connector.FromShape = fromShape;
					}
					if (!object.Equals(toShape, connector.ToShape))
					{
						connector.ToShape = toShape;
					}
				}
				else
				{
					// The new role player is not on this diagram, or the role player is being
					// deleted: the connector goes.
					connector.Delete();
				}
			}
		}
	}
}
