using Microsoft.VisualStudio.Modeling;
using System.Windows.Forms;

namespace JALMERA.ObnoRex.GameDefinitionDSL.Rules
{
	/// <summary>
	/// ChangeRule: typeof(Game), FireTime=LocalCommit;
	/// </summary>
    [RuleOn(typeof(Game), FireTime = TimeToFire.LocalCommit)]
	public class GameNamespaceChangedRule : ChangeRule
	{
		/// <summary>
		/// <para>This method is called when any monitored property is changed.</para>
		/// <para>The monitored properties that are named in the attribute of the
		/// rule class will cause this method to be called when they change.</para>
		/// </summary>
		/// <param name="e">An ElementPropertyChangedEventArgs that 
		/// contains the event data.</param>
		public override void ElementPropertyChanged(ElementPropertyChangedEventArgs e)
		{
			// A missing event argument leaves nothing to inspect, so the rule ends quietly instead
			// of throwing.
			if (e == null)
				return;

			//Return if no Namespace defined yet.
			if (e.OldValue == null || string.IsNullOrEmpty(e.OldValue.ToString()))
			    return;

			// The rule fires for every changed property of a Game, so this check limits handling
			// to changes of the Namespace property.
			if (e.DomainProperty.Id.Equals(Game.NamespaceDomainPropertyId))
			{
			}
		}
    }
}
