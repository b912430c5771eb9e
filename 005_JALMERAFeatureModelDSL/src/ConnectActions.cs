using Microsoft.VisualStudio.Modeling.Diagrams;

namespace JALMERA.FeatureModelDSL
{
	/// <summary>
	/// The Connect tool: links a parent feature or alternative to a sub-element
	/// (FeatureModelElementReferencesSubFeatureModelElements, drawn by ConnectConnector).
	/// </summary>
	internal class ConnectConnectAction : OneConnectionTypeAction
	{
		public ConnectConnectAction(Diagram diagram) : base(diagram, new SubFeatureModelElementConnectionType()) { }

		private sealed class SubFeatureModelElementConnectionType : ConnectionType
		{
			/// <summary>
			/// Any feature or alternative may be a parent; the child must be another one that has no
			/// parent yet (the child role is ZeroOne).
			/// </summary>
			public override bool CanCreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, ref string connectionWarning)
			{
				FeatureModelElement source = sourceShapeElement.ModelElement as FeatureModelElement;
				FeatureModelElement target = (targetShapeElement == null) ? null : targetShapeElement.ModelElement as FeatureModelElement;
				return source != null && (targetShapeElement == null || (target != null && target != source
					&& FeatureModelElementReferencesSubFeatureModelElements.GetParentFeatureModelElement(target) == null));
			}

			public override void CreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, PaintFeedbackArgs paintFeedbackArgs)
			{
				new FeatureModelElementReferencesSubFeatureModelElements((FeatureModelElement)sourceShapeElement.ModelElement, (FeatureModelElement)targetShapeElement.ModelElement);
			}
		}
	}

	/// <summary>
	/// The Constraint tool: a Constrains link from one feature to another (it starts as "Requires").
	/// </summary>
	internal class ConstraintConnectAction : OneConnectionTypeAction
	{
		public ConstraintConnectAction(Diagram diagram) : base(diagram, new ConstrainsConnectionType()) { }

		private sealed class ConstrainsConnectionType : ConnectionType
		{
			/// <summary>
			/// Only a feature constrains, and only another feature.
			/// </summary>
			public override bool CanCreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, ref string connectionWarning)
			{
				Feature source = sourceShapeElement.ModelElement as Feature;
				Feature target = (targetShapeElement == null) ? null : targetShapeElement.ModelElement as Feature;
				return source != null && (targetShapeElement == null || (target != null && target != source));
			}

			public override void CreateConnection(ShapeElement sourceShapeElement, ShapeElement targetShapeElement, PaintFeedbackArgs paintFeedbackArgs)
			{
				new Constrains((Feature)sourceShapeElement.ModelElement, (Feature)targetShapeElement.ModelElement);
			}
		}
	}

	/// <summary>
	/// A connect action whose gesture makes one kind of connection.
	/// </summary>
	internal abstract class OneConnectionTypeAction : ConnectAction
	{
		private readonly ConnectionType[] connectionTypes;

		protected OneConnectionTypeAction(Diagram diagram, ConnectionType connectionType)
			: base(diagram, true)
		{
			this.connectionTypes = new ConnectionType[] { connectionType };
		}

		protected override ConnectionType[] GetConnectionTypes(ShapeElement sourceShapeElement, ShapeElement targetShapeElement)
		{
			return this.connectionTypes;
		}
	}
}
