/*
 * Fills a multi-select list with every name of the XNA Keys enum and exposes the selected names,
 * parsed back into Keys values, through KeyboardKeys; double-clicking acts as OK.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Keys = Microsoft.Xna.Framework.Input.Keys;

namespace JALMERA.ObnoRex.InputMappingDSL
{
	public partial class FrmKeyboardKeys : Form
	{
		public FrmKeyboardKeys()
		{
			InitializeComponent();
		}

		private void FrmKeyboardKeys_Load(object sender, EventArgs e)
		{
			lstKeyboardKeys.Items.Clear();

			foreach (string key in Enum.GetNames(typeof(Keys)))
			{
				lstKeyboardKeys.Items.Add(key);
			}
		}

		public List<Keys> KeyboardKeys
		{
			get 
			{
				List<Keys> keys = new List<Keys>();
				 foreach (string key in lstKeyboardKeys.SelectedItems)
				 {
					 // Items come from Enum.GetNames, so each parses back to a Keys value.
					 keys.Add((Keys) Enum.Parse(typeof(Keys), key));
				 }
				 return keys;
			}
		}

		private void lstKeyboardKeys_DoubleClick(object sender, EventArgs e)
		{
			btnOK.PerformClick();
		}
	}
}
