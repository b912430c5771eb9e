/*
 * Holds one Game shared by all callers through a static property, and shows modal error or
 * information message boxes.
 */
using System.Windows.Forms;
namespace JALMERA.ObnoRex.GameDefinitionDSL
{
	/// <summary>
	/// Functions to display MessageBoxes.
	/// </summary>
	static public class Util
	{
		/// <summary>
		/// Starts null, and the Game getter returns null until some caller assigns it.
		/// </summary>
		static private Game g = null;

		static public Game Game
        {
			get { return g; }
			set { g = value; }
		}

		static internal void ShowError(string messageText)
		{
			// Show blocks until the user closes the box.
			System.Windows.Forms.MessageBox.Show(messageText,"Error",MessageBoxButtons.OK,MessageBoxIcon.Error);
		}

		static internal void ShowInfo(string messageText)
		{
			System.Windows.Forms.MessageBox.Show(messageText,"Success",MessageBoxButtons.OK,MessageBoxIcon.Information);
		}
	}
}
