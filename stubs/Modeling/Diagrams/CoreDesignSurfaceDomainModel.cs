// Stand-in for the Visual Studio DSL SDK's diagram layer (Microsoft.VisualStudio.Modeling.Diagrams): the core
// design surface domain model that owns the presentation classes, its copy/delete closures, its serialization
// behaviour and its moniker resolver. No drawing: shapes are plain model elements holding their data.
using System;
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Diagnostics;

namespace Microsoft.VisualStudio.Modeling.Diagrams
{
	/// <summary>
	/// The domain model of the design surface: presentation elements, shapes, diagrams and the links between
	/// model elements and their shapes (PresentationViewsSubject) and between shapes (ParentShapeContainsNestedChildShapes).
	/// </summary>
	[DomainObjectId("c74d5b22-de05-44e0-91a2-be92ea4db17b")]
	public class CoreDesignSurfaceDomainModel : DomainModel
	{
		public static readonly Guid DomainModelId = new Guid("c74d5b22-de05-44e0-91a2-be92ea4db17b");

		public CoreDesignSurfaceDomainModel(Store store)
			: base(store, DomainModelId)
		{
		}

		protected override Type[] GetGeneratedDomainModelTypes()
		{
			return new Type[]
			{
				typeof(PresentationElement),
				typeof(ShapeElement),
				typeof(NodeShape),
				typeof(ImageShape),
				typeof(Compartment),
				typeof(SwimlaneShape),
				typeof(LinkShape),
				typeof(BinaryLinkShape),
				typeof(Diagram),
				typeof(PresentationViewsSubject),
				typeof(ParentShapeContainsNestedChildShapes),
			};
		}

		protected override DomainRolePlayerInfo[] GetGeneratedDomainRoles()
		{
			return new DomainRolePlayerInfo[]
			{
				new DomainRolePlayerInfo(typeof(PresentationViewsSubject), "Subject", PresentationViewsSubject.SubjectDomainRoleId),
				new DomainRolePlayerInfo(typeof(PresentationViewsSubject), "Presentation", PresentationViewsSubject.PresentationDomainRoleId),
				new DomainRolePlayerInfo(typeof(ParentShapeContainsNestedChildShapes), "ParentShape", ParentShapeContainsNestedChildShapes.ParentShapeDomainRoleId),
				new DomainRolePlayerInfo(typeof(ParentShapeContainsNestedChildShapes), "NestedChildShapes", ParentShapeContainsNestedChildShapes.NestedChildShapesDomainRoleId),
			};
		}

		/// <summary>Creates the two links; the classes of this model are abstract, the designers create the concrete shapes.</summary>
		public override ElementLink CreateElementLink(Partition partition, Type elementLinkType, RoleAssignment[] roleAssignments, PropertyAssignment[] propertyAssignments)
		{
			if (elementLinkType == typeof(PresentationViewsSubject)) return new PresentationViewsSubject(partition, roleAssignments, propertyAssignments);
			if (elementLinkType == typeof(ParentShapeContainsNestedChildShapes)) return new ParentShapeContainsNestedChildShapes(partition, roleAssignments, propertyAssignments);
			return base.CreateElementLink(partition, elementLinkType, roleAssignments, propertyAssignments);
		}
	}

	/// <summary>Copying a model element does not copy its shapes.</summary>
	public sealed class CoreDesignSurfaceCopyClosure : IElementVisitorFilter
	{
		public VisitorFilterResult ShouldVisitRelationship(ElementWalker walker, ModelElement sourceElement, DomainRoleInfo sourceRoleInfo, DomainRelationshipInfo domainRelationshipInfo, ElementLink targetRelationship)
		{
			return VisitorFilterResult.DoNotCare;
		}

		public VisitorFilterResult ShouldVisitRolePlayer(ElementWalker walker, ModelElement sourceElement, ElementLink elementLink, DomainRoleInfo targetDomainRole, ModelElement targetRolePlayer)
		{
			return VisitorFilterResult.DoNotCare;
		}
	}

	/// <summary>Deleting a model element deletes its shapes; deleting a shape deletes its nested shapes.</summary>
	public sealed class CoreDesignSurfaceDeleteClosure : IElementVisitorFilter
	{
		public VisitorFilterResult ShouldVisitRelationship(ElementWalker walker, ModelElement sourceElement, DomainRoleInfo sourceRoleInfo, DomainRelationshipInfo domainRelationshipInfo, ElementLink targetRelationship)
		{
			if (domainRelationshipInfo != null
				&& (domainRelationshipInfo.Id == PresentationViewsSubject.DomainClassId || domainRelationshipInfo.Id == ParentShapeContainsNestedChildShapes.DomainClassId))
			{
				return VisitorFilterResult.Yes;
			}
			return VisitorFilterResult.DoNotCare;
		}

		public VisitorFilterResult ShouldVisitRolePlayer(ElementWalker walker, ModelElement sourceElement, ElementLink elementLink, DomainRoleInfo targetDomainRole, ModelElement targetRolePlayer)
		{
			if (targetDomainRole != null
				&& (targetDomainRole.Id == PresentationViewsSubject.PresentationDomainRoleId || targetDomainRole.Id == ParentShapeContainsNestedChildShapes.NestedChildShapesDomainRoleId))
			{
				return VisitorFilterResult.Yes;
			}
			return VisitorFilterResult.DoNotCare;
		}
	}

	/// <summary>
	/// The serialization behaviour of the design surface. Its own classes are abstract, so it registers no
	/// serializers; the shape serializers of the designers derive from the bases in DiagramSerializers.cs.
	/// </summary>
	public sealed class CoreDesignSurfaceSerializationBehavior : DomainXmlSerializationBehavior
	{
		private static readonly CoreDesignSurfaceSerializationBehavior instance = new CoreDesignSurfaceSerializationBehavior();

		private CoreDesignSurfaceSerializationBehavior()
		{
		}

		public static CoreDesignSurfaceSerializationBehavior Instance
		{
			[DebuggerStepThrough]
			get { return instance; }
		}

		public override ReadOnlyCollection<DomainXmlSerializerDirectoryEntry> AllSerializers
		{
			get { return new List<DomainXmlSerializerDirectoryEntry>().AsReadOnly(); }
		}
	}

	/// <summary>Resolves monikers of design surface elements by the qualified names their serializers give.</summary>
	public class CoreDesignSurfaceSerializationBehaviorMonikerResolver : SimpleMonikerResolver
	{
		private DomainXmlSerializerDirectory directory;

		public CoreDesignSurfaceSerializationBehaviorMonikerResolver(Store store, DomainXmlSerializerDirectory directory)
			: base(store)
		{
			if (directory == null) throw new ArgumentNullException("directory");
			this.directory = directory;
		}

		protected override bool CanBeMonikerized(DomainClassInfo domainClassInfo)
		{
			if (IsDisposed || directory == null || domainClassInfo == null) return false;
			DomainClassXmlSerializer serializer = directory.GetSerializer(domainClassInfo.Id);
			return serializer != null && !string.IsNullOrEmpty(serializer.MonikerTagName);
		}

		protected override string CalculateQualifiedName(ModelElement element)
		{
			if (IsDisposed || directory == null || element == null) return string.Empty;
			DomainClassXmlSerializer serializer = directory.GetSerializer(element.GetDomainClass().Id);
			return serializer == null ? string.Empty : serializer.CalculateQualifiedName(directory, element);
		}
	}
}
