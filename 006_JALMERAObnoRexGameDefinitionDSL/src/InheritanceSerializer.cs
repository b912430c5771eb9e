namespace JALMERA.ObnoRex.GameDefinitionDSL
{
	/// <summary>
	/// Serializer implementation for relationship Inheritance. A plain Inheritance is written by
	/// ScreenSerializer as a screen moniker inside the "base" element (short form), whose text the
	/// base class's MonikerizeReference and SerializeReference give; this serializer reads and
	/// writes the full form, an "inheritance" element holding the moniker of the base screen.
	/// </summary>
	public class InheritanceSerializer : Microsoft.VisualStudio.Modeling.DomainRelationshipXmlSerializer
	{
		#region Constructor, domain properties
		/// <summary>
		/// InheritanceSerializer Constructor
		/// </summary>
		public InheritanceSerializer()
		{
		}

		/// <summary>
		/// XmlTagName for Inheritance
		/// </summary>
		public override string XmlTagName
		{
			[System.Diagnostics.DebuggerStepThrough]
			get { return @"inheritance"; }
		}
		#endregion // Constructor, domain properties

		#region Deserialization
		/// <summary>
		/// Creates the link with placeholder role players; the actual role players are assigned later.
		/// </summary>
		protected override Microsoft.VisualStudio.Modeling.ModelElement CreateInstance(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, System.Xml.XmlReader reader, Microsoft.VisualStudio.Modeling.Partition partition)
		{
			return new Inheritance(partition, new Microsoft.VisualStudio.Modeling.RoleAssignment[]
				{
					Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(Inheritance.SourceScreenDomainRoleId),
					Microsoft.VisualStudio.Modeling.RoleAssignment.CreatePlaceholderRoleAssignment(Inheritance.TargetScreenDomainRoleId)
				});
		}

		/// <summary>
		/// Reads a child of the full form: a screen moniker names the base screen; any other
		/// child is reported and skipped.
		/// </summary>
		protected override void ReadElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlReader reader)
		{
			Inheritance instance = (Inheritance)element;
			Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializerForScreen = serializationContext.Directory.GetSerializer(Screen.DomainClassId);
			Microsoft.VisualStudio.Modeling.Moniker targetScreenMoniker = serializerForScreen.TryCreateMonikerInstance(serializationContext, reader, instance.SourceScreen, Inheritance.DomainClassId, element.Partition);
			if (targetScreenMoniker != null)
			{
				Microsoft.VisualStudio.Modeling.DomainRoleInfo.SetRolePlayerMoniker(instance, Inheritance.TargetScreenDomainRoleId, targetScreenMoniker);
			}
			else
			{
				GameDefinitionDSLSerializationBehaviorSerializationMessages.UnexpectedXmlElement(serializationContext, reader);
			}
			Microsoft.VisualStudio.Modeling.SerializationUtilities.Skip(reader);
		}
		#endregion // Deserialization

		#region Serialization
		/// <summary>
		/// Writes the moniker of the base screen inside the full form.
		/// </summary>
		protected override void WriteElements(Microsoft.VisualStudio.Modeling.SerializationContext serializationContext, Microsoft.VisualStudio.Modeling.ModelElement element, System.Xml.XmlWriter writer)
		{
			Inheritance instance = (Inheritance)element;
			Microsoft.VisualStudio.Modeling.DomainClassXmlSerializer serializer = serializationContext.Directory.GetSerializer(instance.TargetScreen.GetDomainClass().Id);
			serializer.WriteMoniker(serializationContext, instance.TargetScreen, writer, instance.SourceScreen, this);
		}
		#endregion // Serialization
	}
}
