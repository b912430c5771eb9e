/*
 * Defines Inheritance, a DSL Tools element link between two Screen elements. The screen in the
 * SourceScreen role sees the other screen as its Base, and the screen in the TargetScreen role
 * sees every source screen as one of its Children. Every accessor and helper reads or writes role
 * players through DomainRoleInfo, keyed by the role Guids declared here. GetBase, SetBase and
 * GetLinkToBase work from the source side, which carries at most one link. GetChildren and
 * GetLinksToChildren work from the target side, which can carry many, and GetLinks and GetLink
 * scan one source's links for a given target.
 */
namespace JALMERA.ObnoRex.GameDefinitionDSL
{

/// <summary>
/// This id string is the same Guid that DomainClassId holds in numeric form, so the attribute and
/// the field name one relationship class.
/// </summary>
[Microsoft.VisualStudio.Modeling.DomainObjectId("7059dcb5-1d44-4d80-a871-dc4e4811343b")]
[Microsoft.VisualStudio.Modeling.DomainRelationship]
[global::System.CLSCompliant(true)]
[Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("JALMERA.ObnoRex.GameDefinitionDSL.Inheritance.Description", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
[Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("JALMERA.ObnoRex.GameDefinitionDSL.Inheritance.DisplayName", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
public class Inheritance : global::Microsoft.VisualStudio.Modeling.ElementLink
{
	#region Constructor, domain-specific

	/// <summary>
	/// Inheritance domain relationship constructor.
	/// </summary>
	/// <param name="source">Screen instance which fulfills the role of SourceScreen in the relationship.</param>
	/// <param name="target">Screen instance which fulfills the role of TargetScreen in the relationship.</param>
	public Inheritance(global::JALMERA.ObnoRex.GameDefinitionDSL.Screen source, global::JALMERA.ObnoRex.GameDefinitionDSL.Screen target)
		:
			base(
				(source != null) ? source.Partition : null,
				new global::Microsoft.VisualStudio.Modeling.RoleAssignment[]{ new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::JALMERA.ObnoRex.GameDefinitionDSL.Inheritance.SourceScreenDomainRoleId, source),
				new global::Microsoft.VisualStudio.Modeling.RoleAssignment(global::JALMERA.ObnoRex.GameDefinitionDSL.Inheritance.TargetScreenDomainRoleId, target)}, null)
	{
	}

	#endregion
	#region Constructor, general

	/// <summary>
	/// Relationship DomainClass id.
	/// </summary>
	public static readonly global::System.Guid DomainClassId = new global::System.Guid(0x7059DCB5, 0x1D44, 0x4D80, 0xA8, 0x71, 0xDC, 0x4E, 0x48, 0x11, 0x34, 0x3B);

	/// <summary>
	/// Constructor.
	/// </summary>
	/// <param name="store">Store where the element is to be created.</param>
	/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
	public Inheritance(global::Microsoft.VisualStudio.Modeling.Store store, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
		: this((store != null) ? store.DefaultPartition : null, roleAssignments, null)
	{
	}

	/// <summary>
	/// Constructor.
	/// </summary>
	/// <param name="store">Store where the element is to be created.</param>
	/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
	/// <param name="propertyAssignments">List of domain property id/value pairs to set once the link is created.</param>
	public Inheritance(global::Microsoft.VisualStudio.Modeling.Store store, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
		: this((store != null) ? store.DefaultPartition : null, roleAssignments, propertyAssignments)
	{
	}

	/// <summary>
	/// Constructor.
	/// </summary>
	/// <param name="partition">Partition where the element is to be created.</param>
	/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
	public Inheritance(global::Microsoft.VisualStudio.Modeling.Partition partition, params global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments)
		: this(partition, roleAssignments, null)
	{
	}

	/// <summary>
	/// Constructor.
	/// </summary>
	/// <param name="partition">Partition where the element is to be created.</param>
	/// <param name="roleAssignments">List of relationship role assignments for the new link.</param>
	/// <param name="propertyAssignments">List of domain property id/value pairs to set once the link is created.</param>
	public Inheritance(global::Microsoft.VisualStudio.Modeling.Partition partition, global::Microsoft.VisualStudio.Modeling.RoleAssignment[] roleAssignments, global::Microsoft.VisualStudio.Modeling.PropertyAssignment[] propertyAssignments)
		: base(partition, roleAssignments, propertyAssignments)
	{
	}

	#endregion
	#region Role SourceScreen, Screen


	/// <summary>
	/// SourceScreen domain role id.
	/// </summary>
    public static readonly global::System.Guid SourceScreenDomainRoleId = new global::System.Guid(0x9AD6DEC7, 0xAC56, 0x4AD1, 0xA8, 0xD6, 0x32, 0xEA, 0xB8, 0x06, 0x67, 0x01);

	/// <summary>
	/// Matches SourceScreenDomainRoleId. The ZeroOne multiplicity is the limit that GetLinkToBase
	/// asserts: a screen plays SourceScreen in no more than one Inheritance link.
	/// </summary>
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("9ad6dec7-ac56-4ad1-a8d6-32eab8066701")]
	[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Source, PropertyName = "Base", PropertyDisplayNameKey = "JALMERA.ObnoRex.GameDefinitionDSL.Inheritance/SourceScreen.PropertyDisplayName", Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroOne)]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("JALMERA.ObnoRex.GameDefinitionDSL.Inheritance/SourceScreen.Description", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("JALMERA.ObnoRex.GameDefinitionDSL.Inheritance/SourceScreen.DisplayName", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
	[global::System.ComponentModel.Browsable(false)]
	public virtual Screen SourceScreen
	{
		// The debugger steps over this accessor instead of into it, which also holds for the other
		// accessors and helpers marked this way.
		[global::System.Diagnostics.DebuggerStepThrough]
		get
		{
			// The explicit cast throws if the role player is not a Screen, unlike the static
			// helpers, which use "as" and yield null instead.
			return (Screen)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::JALMERA.ObnoRex.GameDefinitionDSL.Inheritance.SourceScreenDomainRoleId);
		}
		// The setter goes through the store rather than a field, so reading SourceScreen
		// afterwards reflects the new role player.
		[global::System.Diagnostics.DebuggerStepThrough]
		set
		{
			// Reassigns this existing link's source end by role id.
			global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::JALMERA.ObnoRex.GameDefinitionDSL.Inheritance.SourceScreenDomainRoleId, value);
		}
	}
	#endregion


	#region Role TargetScreen, Screen

	/// <summary>
	/// TargetScreen domain role id.
	/// </summary>
	public static readonly global::System.Guid TargetScreenDomainRoleId = new global::System.Guid(0xC4BBD62D, 0x149A, 0x492A, 0x8C, 0x96, 0x1F, 0x63, 0xB0, 0x76, 0xD1, 0x22);

	/// <summary>
	/// Matches TargetScreenDomainRoleId. ZeroMany on this side lets one screen be the target, that
	/// is the base, of any number of links.
	/// </summary>
	[global::Microsoft.VisualStudio.Modeling.DomainObjectId("c4bbd62d-149a-492a-8c96-1f63b076d122")]
	[global::Microsoft.VisualStudio.Modeling.DomainRole(global::Microsoft.VisualStudio.Modeling.DomainRoleOrder.Target, PropertyName = "Children", PropertyDisplayNameKey = "JALMERA.ObnoRex.GameDefinitionDSL.Inheritance/TargetScreen.PropertyDisplayName", Multiplicity = global::Microsoft.VisualStudio.Modeling.Multiplicity.ZeroMany)]
	[global::Microsoft.VisualStudio.Modeling.Design.DescriptionResourceAttribute("JALMERA.ObnoRex.GameDefinitionDSL.Inheritance/TargetScreen.Description", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
	[global::Microsoft.VisualStudio.Modeling.Design.DisplayNameResourceAttribute("JALMERA.ObnoRex.GameDefinitionDSL.Inheritance/TargetScreen.DisplayName", typeof(global::JALMERA.ObnoRex.GameDefinitionDSL.GameDefinitionDSLDomainModel), "JALMERA.ObnoRex.GameDefinitionDSL.GeneratedCode.DomainModelResx")]
	[global::System.ComponentModel.Browsable(false)]
	public virtual Screen TargetScreen
	{
		// Stepped over by the debugger, like the SourceScreen accessors.
		[global::System.Diagnostics.DebuggerStepThrough]
		get
		{
			// Casts the same way as SourceScreen, so a non-Screen role player raises an exception
			// here.
			return (Screen)global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetRolePlayer(this, global::JALMERA.ObnoRex.GameDefinitionDSL.Inheritance.TargetScreenDomainRoleId);
		}
		// Writes through DomainRoleInfo, mirroring the SourceScreen setter.
		[global::System.Diagnostics.DebuggerStepThrough]
		set
		{
			// Changes which screen this link points to as the base, leaving the source end
			// untouched.
			global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayer(this, global::JALMERA.ObnoRex.GameDefinitionDSL.Inheritance.TargetScreenDomainRoleId, value);
		}
	}
	#endregion

	#region DomainRole navigation methods
	/// <summary>
	/// GetBase
	/// </summary>
	[global::System.Diagnostics.DebuggerStepThrough]
	public static global::JALMERA.ObnoRex.GameDefinitionDSL.Screen GetBase(global::JALMERA.ObnoRex.GameDefinitionDSL.Screen element)
	{
		// The element is passed as the SourceScreen, and the screen returned is the one at the
		// opposite end, the TargetScreen. So a screen's base is the target of its own link, and
		// the result is null when no link exists.
		return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetLinkedElement(element, global::JALMERA.ObnoRex.GameDefinitionDSL.Inheritance.SourceScreenDomainRoleId) as global::JALMERA.ObnoRex.GameDefinitionDSL.Screen;
	}

	/// <summary>
	/// SetBase
	/// </summary>
	[global::System.Diagnostics.DebuggerStepThrough]
	public static void SetBase(global::JALMERA.ObnoRex.GameDefinitionDSL.Screen element, global::JALMERA.ObnoRex.GameDefinitionDSL.Screen newTargetScreen)
	{
		// Uses the SourceScreen role id with the element as source, so newTargetScreen becomes the
		// element's base by way of the TargetScreen end.
		global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetLinkedElement(element, global::JALMERA.ObnoRex.GameDefinitionDSL.Inheritance.SourceScreenDomainRoleId, newTargetScreen);
	}

	/// <summary>
	/// GetLinkToBase
	/// Returns the single Inheritance link in which the element plays the SourceScreen role, or null.
	/// </summary>
	[global::System.Diagnostics.DebuggerStepThrough]
	public static global::JALMERA.ObnoRex.GameDefinitionDSL.Inheritance GetLinkToBase(global::JALMERA.ObnoRex.GameDefinitionDSL.Screen sourceScreenInstance)
	{		System.Collections.Generic.IList<global::JALMERA.ObnoRex.GameDefinitionDSL.Inheritance> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::JALMERA.ObnoRex.GameDefinitionDSL.Inheritance>(sourceScreenInstance, global::JALMERA.ObnoRex.GameDefinitionDSL.Inheritance.SourceScreenDomainRoleId);
		// Debug.Assert only runs in builds that define DEBUG. Other builds skip this check and
		// return the first link even if more than one exists.
		System.Diagnostics.Debug.Assert(links.Count <= 1, "Multiplicity of SourceScreen not obeyed.");
		// An empty list means the screen has no base, so no link is returned.
		if (links.Count == 0)
			return null;
		// With the ZeroOne multiplicity kept, this is the only link. For example, a screen with
		// one base link gets that link back here.
		return links[0];
	}

	/// <summary>
	/// GetChildren
	/// Returns the collection of screens linked through the TargetScreen role.
	/// </summary>
	[global::System.Diagnostics.DebuggerStepThrough]
	public static global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::JALMERA.ObnoRex.GameDefinitionDSL.Screen> GetChildren(global::JALMERA.ObnoRex.GameDefinitionDSL.Screen element)
	{
		// Builds a live collection keyed on the TargetScreen role: given a base screen, it lists
		// every screen that names it as base.
		return new global::Microsoft.VisualStudio.Modeling.LinkedElementCollection<global::JALMERA.ObnoRex.GameDefinitionDSL.Screen>(element, global::JALMERA.ObnoRex.GameDefinitionDSL.Inheritance.TargetScreenDomainRoleId);
	}

	/// <summary>
	/// GetLinksToChildren
	/// Returns a ReadOnlyCollection list of Inheritance
	/// for the domain role [TargetScreen]Inheritance.TargetScreen
	/// </summary>
	[global::System.Diagnostics.DebuggerStepThrough]
	public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::JALMERA.ObnoRex.GameDefinitionDSL.Inheritance> GetLinksToChildren(global::JALMERA.ObnoRex.GameDefinitionDSL.Screen targetScreenInstance)
	{
		// Returns the link objects rather than the screens, for code that needs the links
		// themselves. An empty collection means no screen uses this one as its base.
		return global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::JALMERA.ObnoRex.GameDefinitionDSL.Inheritance>(targetScreenInstance, global::JALMERA.ObnoRex.GameDefinitionDSL.Inheritance.TargetScreenDomainRoleId);
	}
	#endregion

	#region Relationship creation static methods
	/// <summary>
	/// GetLinks
	/// </summary>
	[global::System.Diagnostics.DebuggerStepThrough]
	public static global::System.Collections.ObjectModel.ReadOnlyCollection<global::JALMERA.ObnoRex.GameDefinitionDSL.Inheritance> GetLinks(global::JALMERA.ObnoRex.GameDefinitionDSL.Screen source, global::JALMERA.ObnoRex.GameDefinitionDSL.Screen target)
	{
		// Collects the matches into a list and hands back only a read-only view of it.
		System.Collections.Generic.List<global::JALMERA.ObnoRex.GameDefinitionDSL.Inheritance> elements = new System.Collections.Generic.List<global::JALMERA.ObnoRex.GameDefinitionDSL.Inheritance>();
		// Starts from the source's links, so only links where source plays SourceScreen are
		// examined.
		System.Collections.Generic.IList<global::JALMERA.ObnoRex.GameDefinitionDSL.Inheritance> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::JALMERA.ObnoRex.GameDefinitionDSL.Inheritance>(source, global::JALMERA.ObnoRex.GameDefinitionDSL.Inheritance.SourceScreenDomainRoleId);
		// Normally at most one link is seen here, given the ZeroOne multiplicity on the source
		// role.
		foreach (global::JALMERA.ObnoRex.GameDefinitionDSL.Inheritance link in links)
		{
			// Calls Equals on target, so target must not be null or this throws. A link whose
			// TargetScreen is null simply does not match.
			if (target.Equals(link.TargetScreen))
				elements.Add(link);
		}
		// Empty when source has no link to target.
		return elements.AsReadOnly();
	}


	/// <summary>
	/// GetLink
	/// </summary>
	[global::System.Diagnostics.DebuggerStepThrough]
	public static global::JALMERA.ObnoRex.GameDefinitionDSL.Inheritance GetLink(global::JALMERA.ObnoRex.GameDefinitionDSL.Screen source, global::JALMERA.ObnoRex.GameDefinitionDSL.Screen target)
	{
		// Same lookup as GetLinks, but it stops at the first match instead of collecting.
		System.Collections.Generic.IList<global::JALMERA.ObnoRex.GameDefinitionDSL.Inheritance> links = global::Microsoft.VisualStudio.Modeling.DomainRoleInfo.GetElementLinks<global::JALMERA.ObnoRex.GameDefinitionDSL.Inheritance>(source, global::JALMERA.ObnoRex.GameDefinitionDSL.Inheritance.SourceScreenDomainRoleId);
		// The first link whose target matches wins. Any later duplicates are not reached.
		foreach (global::JALMERA.ObnoRex.GameDefinitionDSL.Inheritance link in links)
		{
			// As in GetLinks, a null target throws NullReferenceException here.
			if (target.Equals(link.TargetScreen))
				return link;
		}
		// Null means the source has no Inheritance link pointing at this target.
		return null;
	}
	#endregion
}
}
