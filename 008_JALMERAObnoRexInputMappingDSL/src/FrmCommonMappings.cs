/*
 * Shows a fixed set of preset gamepad-to-keyboard mappings in a read-only grid, previews the
 * picture of the selected preset, and on Apply adds that preset's InputMapping elements to the
 * collection given to the constructor. Load builds the list of CommonMapping entries, each pairing
 * two labels, a MappingAction delegate, the collection and a bitmap, and binds it to the grid.
 * Apply invokes the selected entry's ApplyMapping inside one store transaction. The delegate
 * methods each reach AddMapping, which creates the elements, so they are meant to run only inside
 * that transaction.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.Linq;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling;
using Keys = Microsoft.Xna.Framework.Input.Keys;

namespace JALMERA.ObnoRex.InputMappingDSL
{
	internal partial class FrmCommonMappings : Form
	{
		/// <summary>
		/// Rebuilt on every Load and bound to the grid, so row order matches the order of the Add
		/// calls in LoadCommonMappings.
		/// </summary>
		private List<CommonMapping> commonMappings;
		/// <summary>
		/// Target of every preset: its Store supplies the transaction and its Partition hosts each
		/// new InputMapping.
		/// </summary>
		private InputMappingCollection inputMappingCollection;

		/// <summary>
		/// Chained by the internal constructor so the designer controls exist before the collection
		/// is stored.
		/// </summary>
		private FrmCommonMappings()
		{
			InitializeComponent();
		}

		internal FrmCommonMappings(InputMappingCollection inputMappingCollection)
			: this()
		{
			this.inputMappingCollection = inputMappingCollection;
		}

		private void FrmCommonMappings_Load(object sender, EventArgs e)
		{
			// The list must be complete before it becomes the DataSource, since the grid builds
			// its rows from it at binding time.
			LoadCommonMappings();
			dgvCommonMappings.DataSource = commonMappings;
		}

		/// <summary>
		/// Creates eleven presets; each delegate is handed to CommonMapping rather than run here,
		/// so loading the form changes nothing in the model.
		/// </summary>
		private void LoadCommonMappings()
		{
			commonMappings = new List<CommonMapping>();
			commonMappings.Add(new CommonMapping("Back, Start", "Escape, Enter", 
				new MappingAction(BackStartToEscapeEnter), inputMappingCollection, InputMappingResources.imgBackStartToEscEnter));

			commonMappings.Add(new CommonMapping("Left Analog", "Arrow keys", 
				new MappingAction(LeftAnalogToArrowKeys), inputMappingCollection, InputMappingResources.imgLeftAnalogToArrows));

			commonMappings.Add(new CommonMapping("Right Analog", "Arrow keys", 
				new MappingAction(RightAnalogToArrowKeys), inputMappingCollection, InputMappingResources.imgRightAnalogToArrows));

			commonMappings.Add(new CommonMapping("D-Pad", "Arrow keys", 
				new MappingAction(DPadToArrowKeys), inputMappingCollection, InputMappingResources.imgDPadToArrows));

			commonMappings.Add(new CommonMapping("Left Analog", "W,A,S,D", 
				new MappingAction(LeftAnalogToWasd), inputMappingCollection, InputMappingResources.imgLeftAnalogToWasd));

			commonMappings.Add(new CommonMapping("Right Analog", "W,A,S,D", 
				new MappingAction(RightAnalogToWasd), inputMappingCollection, InputMappingResources.imgRightAnalogToWasd));

			commonMappings.Add(new CommonMapping("D-Pad", "W,A,S,D", 
				new MappingAction(DPadToWasd), inputMappingCollection, InputMappingResources.imgDPadToWasd));

			commonMappings.Add(new CommonMapping("X,Y,A,B", "T,Y,G,H", 
				new MappingAction(XyabToTygh), inputMappingCollection, InputMappingResources.imgXyabToTygh));

			commonMappings.Add(new CommonMapping("Shoulders", "Left/Right Shift", 
				new MappingAction(ShouldersToShift), inputMappingCollection, InputMappingResources.imgShouldersToShift));

			commonMappings.Add(new CommonMapping("Triggers", "Left/Right Shift", 
				new MappingAction(TriggersToShift), inputMappingCollection, InputMappingResources.imgTriggersToShift));

			commonMappings.Add(new CommonMapping("Right Trigger", "Space", 
				new MappingAction(RightTriggerToSpace), inputMappingCollection, InputMappingResources.imgRightTriggerToSpace));
		}

		/// <summary>
		/// Matches the MappingAction shape; the parameter is not read, AddMapping writes to the
		/// field collection instead.
		/// </summary>
		private void BackStartToEscapeEnter(InputMappingCollection inputMappingCollection)
		{
			AddMapping(Xbox360ControllerButton.Back, Keys.Escape);
			AddMapping(Xbox360ControllerButton.Start, Keys.Enter);
		}

		private void LeftAnalogToArrowKeys(InputMappingCollection inputMappingCollection)
		{
			AddMapping(Xbox360ControllerButton.LeftAnalogLeft, Keys.Left);
			AddMapping(Xbox360ControllerButton.LeftAnalogRight, Keys.Right);
			AddMapping(Xbox360ControllerButton.LeftAnalogUp, Keys.Up);
			AddMapping(Xbox360ControllerButton.LeftAnalogDown, Keys.Down);
		}

		private void RightAnalogToArrowKeys(InputMappingCollection inputMappingCollection)
		{
			AddMapping(Xbox360ControllerButton.RightAnalogLeft, Keys.Left);
			AddMapping(Xbox360ControllerButton.RightAnalogRight, Keys.Right);
			AddMapping(Xbox360ControllerButton.RightAnalogUp, Keys.Up);
			AddMapping(Xbox360ControllerButton.RightAnalogDown, Keys.Down);
		}

		private void DPadToArrowKeys(InputMappingCollection inputMappingCollection)
		{
			AddMapping(Xbox360ControllerButton.DPadLeft, Keys.Left);
			AddMapping(Xbox360ControllerButton.DPadRight, Keys.Right);
			AddMapping(Xbox360ControllerButton.DPadUp, Keys.Up);
			AddMapping(Xbox360ControllerButton.DPadDown, Keys.Down);
		}

		private void LeftAnalogToWasd(InputMappingCollection inputMappingCollection)
		{
			AddMapping(Xbox360ControllerButton.LeftAnalogLeft, Keys.A);
			AddMapping(Xbox360ControllerButton.LeftAnalogRight, Keys.D);
			AddMapping(Xbox360ControllerButton.LeftAnalogUp, Keys.W);
			AddMapping(Xbox360ControllerButton.LeftAnalogDown, Keys.S);
		}

		private void RightAnalogToWasd(InputMappingCollection inputMappingCollection)
		{
			AddMapping(Xbox360ControllerButton.RightAnalogLeft, Keys.A);
			AddMapping(Xbox360ControllerButton.RightAnalogRight, Keys.D);
			AddMapping(Xbox360ControllerButton.RightAnalogUp, Keys.W);
			AddMapping(Xbox360ControllerButton.RightAnalogDown, Keys.S);
		}

		private void DPadToWasd(InputMappingCollection inputMappingCollection)
		{
			AddMapping(Xbox360ControllerButton.DPadLeft, Keys.A);
			AddMapping(Xbox360ControllerButton.DPadRight, Keys.D);
			AddMapping(Xbox360ControllerButton.DPadUp, Keys.W);
			AddMapping(Xbox360ControllerButton.DPadDown, Keys.S);
		}

		private void XyabToTygh(InputMappingCollection inputMappingCollection)
		{
			AddMapping(Xbox360ControllerButton.X, Keys.T);
			AddMapping(Xbox360ControllerButton.Y, Keys.Y);
			AddMapping(Xbox360ControllerButton.A, Keys.G);
			AddMapping(Xbox360ControllerButton.B, Keys.H);
		}

		/// <summary>
		/// Shares LeftShift and RightShift with TriggersToShift, so applying both presets gives
		/// each shift key two source buttons.
		/// </summary>
		private void ShouldersToShift(InputMappingCollection inputMappingCollection)
		{
			AddMapping(Xbox360ControllerButton.LeftShoulder, Keys.LeftShift);
			AddMapping(Xbox360ControllerButton.RightShoulder, Keys.RightShift);
		}

		private void TriggersToShift(InputMappingCollection inputMappingCollection)
		{
			AddMapping(Xbox360ControllerButton.LeftTrigger, Keys.LeftShift);
			AddMapping(Xbox360ControllerButton.RightTrigger, Keys.RightShift);
		}

		private void RightTriggerToSpace(InputMappingCollection inputMappingCollection)
		{
			// Also used by TriggersToShift, so applying both maps RightTrigger to RightShift and
			// to Space.
			AddMapping(Xbox360ControllerButton.RightTrigger, Keys.Space);
		}

		private void btnApply_Click(object sender, EventArgs e)
		{
			// MultiSelect is off with full-row selection, so this is zero or one row.
			bool isRowSelected = dgvCommonMappings.SelectedRows.Count > 0;

			if (!isRowSelected)
			{
				MessageBox.Show("Please select a common mapping from the list above",
					"Error", MessageBoxButtons.OK, MessageBoxIcon.Error);
				return;
			}

			try
			{
				// All elements added by the preset share this transaction; if ApplyMapping throws,
				// the using block disposes it without Commit, the additions are rolled back and
				// the catch reports the message.
				using (Transaction transaction = inputMappingCollection.Store.TransactionManager.BeginTransaction("Applying common mapping"))
				{
					(dgvCommonMappings.SelectedRows[0].DataBoundItem as CommonMapping).ApplyMapping();

					transaction.Commit();
				}
				// Reached only after Commit, so the message means the mappings are in the model.
				MessageBox.Show("Common mapping applied",
					"Success", MessageBoxButtons.OK, MessageBoxIcon.Information);
			}
			catch (Exception ex)
			{
				MessageBox.Show(ex.Message, "Error",
					MessageBoxButtons.OK, MessageBoxIcon.Error);
			}
		}

		/// <summary>
		/// Always appends a new element without checking existing mappings, so applying the same
		/// preset twice yields duplicate source-to-key pairs.
		/// </summary>
		private void AddMapping(Xbox360ControllerButton from, Keys to)
		{
			// Creating the element in the collection's own partition keeps it in the same store as
			// the collection it is added to.
			InputMapping inputMapping = new InputMapping(inputMappingCollection.Partition);
			inputMapping.SourceButton = from;
			inputMapping.TargetKey = to;
			inputMappingCollection.InputMappings.Add(inputMapping);
		}

		private void dgvCommonMappings_SelectionChanged(object sender, EventArgs e)
		{
			if (dgvCommonMappings.SelectedRows.Count > 0)
			{
				// Replaced on every selection change; when the selection becomes empty the last
				// picture stays visible.
				pbxMappingPicture.Image = (dgvCommonMappings.SelectedRows[0].DataBoundItem as CommonMapping).GetBitmap();
			}
		}
	}
}
