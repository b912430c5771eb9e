/*
 * A dialog for editing the keys that one controller button maps to. The public constructor fills
 * it with the button's name, its image and its current keys. Add appends the keys chosen in a
 * FrmKeyboardKeys dialog, Remove drops the selected ones, and TargetKeys reads the list back. Keys
 * here means the XNA keyboard enum, through the alias.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Keys = Microsoft.Xna.Framework.Input.Keys;

namespace JALMERA.ObnoRex.InputMappingDSL
{
	internal partial class FrmManageInputMappings : Form
	{
		private FrmManageInputMappings()
		{
			InitializeComponent();
		}

		internal FrmManageInputMappings(Xbox360ControllerButtonInfo buttonInfo, List<Keys> currentKeys)
			: this()
		{
			this.Text = "Keyboard mappings for " + buttonInfo.Name;
			lblButtonName.Text = buttonInfo.Name;
			pbxButtonImage.Image = buttonInfo.ButtonImage;

			foreach (Keys key in currentKeys)
			{
				lstTargetKeys.Items.Add(key);
			}
		}

		/// <summary>
		/// The full new list of keys for the button, in list order.
		/// </summary>
		internal List<Keys> TargetKeys
		{
			// The list is built afresh from the list box on each read, so it reflects every edit
			// up to that moment, whichever button closed the dialog.
			get
			{
				List<Keys> keys = new List<Keys>();
				foreach (Keys key in lstTargetKeys.Items)
				{
					keys.Add(key);
				}
				return keys;
			}
		}

		private void btnAdd_Click(object sender, EventArgs e)
		{
			FrmKeyboardKeys frmKeyboardKeys = new FrmKeyboardKeys();

			// Chosen keys are appended without a check, so a key already in the list is added
			// again and then appears twice in TargetKeys.
			if (frmKeyboardKeys.ShowDialog() == DialogResult.OK)
			{
				foreach (Keys key in frmKeyboardKeys.KeyboardKeys)
				{
					lstTargetKeys.Items.Add(key);
				}
			}
		}

		private void btnRemove_Click(object sender, EventArgs e)
		{
			// Copied first, because removing items changes SelectedItems.
			List<object> selectedKeys = new List<object>();
			foreach (object key in lstTargetKeys.SelectedItems)
			{
				selectedKeys.Add(key);
			}

			foreach (object key in selectedKeys)
			{
				lstTargetKeys.Items.Remove(key);
			}
		}
	}
}
