/*
 * Hosts the editor surface for an input-mapping document: a controller picture whose button
 * regions react to the mouse, plus boxes for the mapping's name, code-generation namespace, target
 * players and when to apply. Hovering over a button region finds it in a hit-test list and shows
 * the keys it is mapped to in the model. Double-clicking opens a dialog and rewrites that button's
 * mappings. Every edit goes through the InputMappingCollection property, which reads the root
 * element of the document view's data, and each model change runs inside its own store
 * transaction. The form fields are filled only after the document raises DocumentLoaded, which the
 * Load handler subscribes to.
 */
using System;
using System.Collections.Generic;
using System.Windows.Forms;
using Microsoft.VisualStudio.Modeling;
using Microsoft.Xna.Framework.Input;
using Keys = Microsoft.Xna.Framework.Input.Keys;
using Microsoft.VisualStudio.Modeling.Shell;
using System.IO;
using EnvDTE;
using System.Drawing;

namespace JALMERA.ObnoRex.InputMappingDSL
{
    internal partial class CtrlInputMapper : UserControl
    {
        /// <summary>
        /// Source of the model and store. It is set only by the internal constructor, and every
        /// model access here goes through it.
        /// </summary>
        private InputMappingDSLDocView docView;

        /// <summary>
        /// Only builds the designer controls. The internal constructor chains to it so the controls
        /// exist before the button list and view are set.
        /// </summary>
        private CtrlInputMapper()
        {
            InitializeComponent();
        }

        internal CtrlInputMapper(InputMappingDSLDocView docView)
            : this()
        {
            InitializeControllerButtonInfos();
            this.docView = docView;
        }

        #region Properties

        /// <summary>
        /// Throws ApplicationException when the view or its data is missing. Because of the
        /// as-cast, it returns null rather than throwing when the root element is of another type.
        /// </summary>
        internal InputMappingCollection InputMappingCollection
        {
            get
            {
                if (docView != null && docView.DocData != null)
                {
                    return docView.DocData.RootElement as InputMappingCollection;
                }
                else
                {
                    throw new ApplicationException("Cannot retrieve InputMappingCollection from DocView.");
                }
            }
        }
        #endregion

        #region Load and Init

        /// <summary>
        /// Builds the hit-test list in picture-box pixel coordinates, each entry with a highlighted
        /// controller image and a single-button image. Each name must equal a member name of
        /// Xbox360ControllerButton, since mappings are matched by SourceButton.ToString() and
        /// created with Enum.Parse. List order matters because the mouse handler takes the first
        /// rectangle that contains the point. For example, RightAnalogDown (324,266,18,31) and
        /// RightStick (325,253,18,17) share rows 266 to 269, and there RightAnalogDown wins.
        /// </summary>
        private void InitializeControllerButtonInfos()
        {
            buttonInfos = new List<Xbox360ControllerButtonInfo>();
            buttonInfos.Add(new Xbox360ControllerButtonInfo("A", new Rectangle(397, 173, 43, 40), InputMappingResources.ImgXboxControllerA, InputMappingResources.ImgButtonA));
            buttonInfos.Add(new Xbox360ControllerButtonInfo("B", new Rectangle(450, 130, 42, 42), InputMappingResources.ImgXboxControllerB, InputMappingResources.ImgButtonB));
            buttonInfos.Add(new Xbox360ControllerButtonInfo("Y", new Rectangle(409, 86, 49, 47), InputMappingResources.ImgXboxControllerY, InputMappingResources.ImgButtonY));
            buttonInfos.Add(new Xbox360ControllerButtonInfo("X", new Rectangle(356, 132, 47, 43), InputMappingResources.ImgXboxControllerX, InputMappingResources.ImgButtonX));
            buttonInfos.Add(new Xbox360ControllerButtonInfo("Start", new Rectangle(297, 131, 46, 39), InputMappingResources.ImgXboxControllerStart, InputMappingResources.ImgButtonStart));
            buttonInfos.Add(new Xbox360ControllerButtonInfo("Back", new Rectangle(157, 130, 54, 43), InputMappingResources.ImgXboxControllerBack, InputMappingResources.ImgButtonBack));
            buttonInfos.Add(new Xbox360ControllerButtonInfo("LeftShoulder", new Rectangle(14, 26, 127, 44), InputMappingResources.ImgXboxControllerLB, InputMappingResources.ImgButtonLB));
            buttonInfos.Add(new Xbox360ControllerButtonInfo("RightShoulder", new Rectangle(376, 25, 111, 45), InputMappingResources.ImgXboxControllerRB, InputMappingResources.ImgButtonRB));
            buttonInfos.Add(new Xbox360ControllerButtonInfo("DPadDown", new Rectangle(150, 261, 40, 21), InputMappingResources.ImgXboxControllerDPadDown, InputMappingResources.ImgButtonDPadDown));
            buttonInfos.Add(new Xbox360ControllerButtonInfo("DPadLeft", new Rectangle(115, 217, 33, 53), InputMappingResources.ImgXboxControllerDPadLeft, InputMappingResources.ImgButtonDPadLeft));
            buttonInfos.Add(new Xbox360ControllerButtonInfo("DPadRight", new Rectangle(185, 222, 31, 44), InputMappingResources.ImgXboxControllerDPadRight, InputMappingResources.ImgButtonDPadRight));
            buttonInfos.Add(new Xbox360ControllerButtonInfo("DPadUp", new Rectangle(142, 196, 46, 32), InputMappingResources.ImgXboxControllerDPadUp, InputMappingResources.ImgButtonDPadUp));
            buttonInfos.Add(new Xbox360ControllerButtonInfo("LeftAnalogDown", new Rectangle(57, 185, 21, 30), InputMappingResources.ImgXboxControllerLSDown, InputMappingResources.ImgButtonLSDown));
            buttonInfos.Add(new Xbox360ControllerButtonInfo("LeftAnalogLeft", new Rectangle(23, 163, 34, 26), InputMappingResources.ImgXboxControllerLSLeft, InputMappingResources.ImgButtonLSLeft));
            buttonInfos.Add(new Xbox360ControllerButtonInfo("LeftAnalogRight", new Rectangle(78, 164, 42, 25), InputMappingResources.ImgXboxControllerLSRight, InputMappingResources.ImgButtonLSRight));
            buttonInfos.Add(new Xbox360ControllerButtonInfo("LeftAnalogUp", new Rectangle(52, 131, 20, 36), InputMappingResources.ImgXboxControllerLSUp, InputMappingResources.ImgButtonLSUp));
            buttonInfos.Add(new Xbox360ControllerButtonInfo("LeftStick", new Rectangle(53, 167, 24, 20), InputMappingResources.ImgXboxControllerLeftStick, InputMappingResources.ImgButtonLeftStick));
            buttonInfos.Add(new Xbox360ControllerButtonInfo("LeftTrigger", new Rectangle(81, 3, 55, 26), InputMappingResources.ImgXboxControllerLT, InputMappingResources.ImgButtonLT));
            buttonInfos.Add(new Xbox360ControllerButtonInfo("RightAnalogDown", new Rectangle(324, 266, 18, 31), InputMappingResources.ImgXboxControllerRSDown, InputMappingResources.ImgButtonRSDown));
            buttonInfos.Add(new Xbox360ControllerButtonInfo("RightAnalogLeft", new Rectangle(292, 251, 32, 19), InputMappingResources.ImgXboxControllerRSLeft, InputMappingResources.ImgButtonRSLeft));
            buttonInfos.Add(new Xbox360ControllerButtonInfo("RightAnalogRight", new Rectangle(343, 254, 32, 14), InputMappingResources.ImgXboxControllerRSRight, InputMappingResources.ImgButtonRSRight));
            buttonInfos.Add(new Xbox360ControllerButtonInfo("RightAnalogUp", new Rectangle(326, 223, 17, 31), InputMappingResources.ImgXboxControllerRSUp, InputMappingResources.ImgButtonRSUp));
            buttonInfos.Add(new Xbox360ControllerButtonInfo("RightStick", new Rectangle(325, 253, 18, 17), InputMappingResources.ImgXboxControllerRightStick, InputMappingResources.ImgButtonRightStick));
            buttonInfos.Add(new Xbox360ControllerButtonInfo("RightTrigger", new Rectangle(369, 2, 49, 27), InputMappingResources.ImgXboxControllerRT, InputMappingResources.ImgButtonRT));
        }

        #endregion

        #region Mouse

        /// <summary>
        /// The button under the pointer, or null when the pointer is over no region. Double-click
        /// acts on it.
        /// </summary>
        Xbox360ControllerButtonInfo currentButtonInfo = null;
        List<Xbox360ControllerButtonInfo> buttonInfos;

        /// <summary>
        /// Rectangle.Contains treats the right and bottom edges as outside. So for A at
        /// (397,173,43,40), x runs from 397 to 439 and y from 173 to 212.
        /// </summary>
        private void pbxXboxController_MouseMove(object sender, MouseEventArgs e)
        {
            bool hitTestSuccess = false;

            foreach (Xbox360ControllerButtonInfo buttonInfo in buttonInfos)
            {
                if (buttonInfo.RectangleArea.Contains(e.X, e.Y))
                {
                    hitTestSuccess = true;

                    // Refreshes the panel only when the pointer enters a different region, so
                    // moving inside one button does not re-query the model on every move event.
                    if (currentButtonInfo != buttonInfo)
                    {
                        lblHelp.Text = "Double-click to define keyboard mappings for button";
                        lblButtonName.Text = buttonInfo.Name;
                        pbxButtonImage.Image = buttonInfo.ButtonImage;
                        pbxXboxController.Image = buttonInfo.ControllerImage;
                        currentButtonInfo = buttonInfo;
                        UpdateCurrentMappingText(buttonInfo);
                    }
                    break;
                }
            }

            // Resets to the plain controller image only on the move that leaves a region. Moves
            // over empty areas after that change nothing.
            if (!hitTestSuccess && currentButtonInfo != null)
            {
                pbxXboxController.Image = InputMappingResources.ImgXboxController;
                currentButtonInfo = null;
                lblCurrentMapping.Text = string.Empty;
                pbxButtonImage.Image = null;
                lblButtonName.Text = string.Empty;
                lblHelp.Text = "Hover the mouse over the Xbox controller buttons";
            }
        }

        /// <summary>
        /// Formats the keys as a comma list. For example, mappings [A, Space] give "Mapped to: A,
        /// Space". If the model cannot be reached, the ApplicationException message is shown in the
        /// label instead.
        /// </summary>
        private void UpdateCurrentMappingText(Xbox360ControllerButtonInfo buttonInfo)
        {
            try
            {
                List<Keys> mappings = GetButtonInfoMappings(buttonInfo);

                if (mappings.Count == 0)
                {
                    lblCurrentMapping.Text = "(Not currently mapped)";
                }
                else
                {
                    lblCurrentMapping.Text = "Mapped to: ";
                    lblCurrentMapping.Text += mappings[0].ToString();

                    for (int i = 1; i < mappings.Count; ++i)
                    {
                        lblCurrentMapping.Text += ", " + mappings[i].ToString();
                    }
                }
            }
            catch (ApplicationException ex)
            {
                lblCurrentMapping.Text = ex.Message;
            }
        }

        /// <summary>
        /// Scans every mapping in the collection and keeps the TargetKey of each one whose
        /// SourceButton name equals the button name. The result keeps model order and can hold the
        /// same key twice if the model does.
        /// </summary>
        private List<Keys> GetButtonInfoMappings(Xbox360ControllerButtonInfo buttonInfo)
        {
            List<Keys> mappings = new List<Keys>();
            string buttonName = buttonInfo.Name;

            if (InputMappingCollection == null)
            {
                throw new ApplicationException("Error: cannot retrieve mappings.");
            }

            foreach (InputMapping mapping in this.InputMappingCollection.InputMappings)
            {
                if (mapping.SourceButton.ToString() == buttonName)
                {
                    mappings.Add(mapping.TargetKey);
                }
            }
            return mappings;
        }

        /// <summary>
        /// Works on a local copy of the hovered button. The dialog gets the current keys, and its
        /// TargetKeys replace them only when it returns OK.
        /// </summary>
        private void pbxXboxController_DoubleClick(object sender, EventArgs e)
        {
            var buttonInfo = currentButtonInfo;

            if (buttonInfo != null)
            {
                FrmManageInputMappings frmManageInputMappings = new FrmManageInputMappings(buttonInfo, GetButtonInfoMappings(buttonInfo));

                if (frmManageInputMappings.ShowDialog() == DialogResult.OK)
                {
                    // Removal and re-adding sit in one transaction, so they are committed
                    // together. A transaction disposed without Commit is rolled back.
                    using (Transaction tx = this.InputMappingCollection.Store.TransactionManager.BeginTransaction("Setting mappings"))
                    {
                        //Clear all mappings for that button
                        List<InputMapping> mappingsToRemove = new List<InputMapping>();
                        // Matches are gathered into a separate list before removal so the
                        // collection is not changed while it is being enumerated.
                        foreach (InputMapping mapping in this.InputMappingCollection.InputMappings)
                        {
                            if (mapping.SourceButton.ToString() == buttonInfo.Name)
                            {
                                mappingsToRemove.Add(mapping);
                            }
                        }

                        foreach (InputMapping mapping in mappingsToRemove)
                        {
                            this.InputMappingCollection.InputMappings.Remove(mapping);
                        }

                        //Add mappings back
                        foreach (Keys keys in frmManageInputMappings.TargetKeys)
                        {
                            // Adds one mapping for each key the dialog returns, without removing
                            // duplicates. An empty TargetKeys leaves the button unmapped.
                            InputMapping mapping = new InputMapping(this.InputMappingCollection.Store);
                            mapping.SourceButton = (Xbox360ControllerButton) Enum.Parse(typeof(Xbox360ControllerButton), buttonInfo.Name);
                            mapping.TargetKey = keys;
                            this.InputMappingCollection.InputMappings.Add(mapping);
                        }

                        tx.Commit();
                    }

                    // Re-reads the model so the label shows the committed result.
                    UpdateCurrentMappingText(buttonInfo);
                }
            }
        }

        #endregion


        /// <summary>
        /// The dialog gets the whole collection, and its result is ignored. The hover label is not
        /// refreshed here, so it updates on the next hover of a button.
        /// </summary>
        private void btnApplyCommonMappings_Click(object sender, EventArgs e)
        {
            FrmCommonMappings frm = new FrmCommonMappings(this.InputMappingCollection);
            frm.ShowDialog();
        }

        #region Target Players

        /// <summary>
        /// Checks all four boxes before writing, so no transaction is opened when the model already
        /// matches. That is the case when LoadTargetPlayers sets a box to the value the model
        /// holds.
        /// </summary>
        void UpdateTargetPlayers()
        {
            if (IsPlayerValueAndCheckboxOutOfSync(Players.Player1, chkPlayer1)
                    || IsPlayerValueAndCheckboxOutOfSync(Players.Player2, chkPlayer2)
                    || IsPlayerValueAndCheckboxOutOfSync(Players.Player3, chkPlayer3)
                    || IsPlayerValueAndCheckboxOutOfSync(Players.Player4, chkPlayer4)
                    )
            {
                using (Transaction tx = this.InputMappingCollection.Store.TransactionManager.BeginTransaction())
                {
                    // Rebuilds the flags from zero instead of toggling one bit. For example, with
                    // boxes 1 and 3 checked the result is Player1 | Player3, whatever the model
                    // held before.
                    this.InputMappingCollection.TargetPlayers = (Players) 0;

                    if (chkPlayer1.Checked)
                    {
                        this.InputMappingCollection.TargetPlayers |= Players.Player1;
                    }
                    if (chkPlayer2.Checked)
                    {
                        this.InputMappingCollection.TargetPlayers |= Players.Player2;
                    }
                    if (chkPlayer3.Checked)
                    {
                        this.InputMappingCollection.TargetPlayers |= Players.Player3;
                    }
                    if (chkPlayer4.Checked)
                    {
                        this.InputMappingCollection.TargetPlayers |= Players.Player4;
                    }
                    tx.Commit();
                }
            }

        }

        /// <summary>
        /// Reads the flags into a local first. Each Checked assignment raises CheckedChanged, which
        /// may rewrite the model through UpdateTargetPlayers, and the local keeps the values still
        /// to be applied from changing in between.
        /// </summary>
        void LoadTargetPlayers()
        {
            Players targetPlayers = this.InputMappingCollection.TargetPlayers;
            chkPlayer1.Checked = (targetPlayers & Players.Player1) == Players.Player1;
            chkPlayer2.Checked = (targetPlayers & Players.Player2) == Players.Player2;
            chkPlayer3.Checked = (targetPlayers & Players.Player3) == Players.Player3;
            chkPlayer4.Checked = (targetPlayers & Players.Player4) == Players.Player4;
        }

        #endregion

        /// <summary>
        /// Requires docView and its DocData to be non-null. Until DocumentLoaded fires, the name,
        /// namespace, player and apply fields keep their designer defaults.
        /// </summary>
        private void CtrlInputMapper_Load(object sender, EventArgs e)
        {
            docView.DocData.DocumentLoaded += new EventHandler(DocData_DocumentLoaded);
        }

        /// <summary>
        /// Each assignment below raises the matching change handler. Those handlers write to the
        /// model only when the value differs, so copying model values back is a no-op, but the
        /// fallbacks below are saved into the model.
        /// </summary>
        void DocData_DocumentLoaded(object sender, EventArgs e)
        {
            txtName.Text = this.InputMappingCollection.Name;
            txtNamespace.Text = this.InputMappingCollection.Namespace;
            LoadTargetPlayers();
            rdbMapOnlyWhenDisconnected.Checked = this.InputMappingCollection.ApplyOnlyIfControllerIsDisconnected;

            if (string.IsNullOrEmpty(this.InputMappingCollection.Name))
            {
                // With an empty name, the document file name without its extension is used. For
                // example, "Controls.xyz" becomes "Controls".
                txtName.Text = System.IO.Path.GetFileNameWithoutExtension(docView.DocData.FileName);
            }

            if (string.IsNullOrEmpty(this.InputMappingCollection.Namespace))
            {
                // Any exception from the project lookup is swallowed, so the namespace box keeps
                // the empty value copied from the model.
                try
                {
                    txtNamespace.Text = GetRootNamespace();
                }
                catch (Exception)
                {
                }
            }
        }

        /// <summary>
        /// Gets the DTE service through the store, takes the first of the active solution projects
        /// and scans its properties for "RootNamespace". It returns an empty string when no such
        /// property is found.
        /// </summary>
        private string GetRootNamespace()
        {
            string rootNamespace = string.Empty;

            //Get service provider, DTE from the serviceprovider
            var dte = docView.DocData.Store.GetService(typeof(DTE)) as DTE;
            object[] projects = dte.ActiveSolutionProjects as object[];
            Project project = projects[0] as Project;

            foreach (Property property in project.Properties)
            {
                if (property.Name == "RootNamespace")
                {
                    // Get the RootNamespace for this project
                    rootNamespace = property.Value.ToString();
                    break;
                }
            }

            return rootNamespace;
        }

        /// <summary>
        /// Compares before opening a transaction, so assignments that already match the model write
        /// nothing. Each keystroke that changes the text is committed as its own transaction.
        /// </summary>
        private void txtNamespace_TextChanged(object sender, EventArgs e)
        {
            if (this.InputMappingCollection.Namespace != txtNamespace.Text)
            {
                using (Transaction tx = this.InputMappingCollection.Store.TransactionManager.BeginTransaction())
                {
                    this.InputMappingCollection.Namespace = txtNamespace.Text;
                    tx.Commit();
                }
            }
        }

        /// <summary>
        /// Same pattern as the namespace box: a transaction only when the text differs from the
        /// model's Name, one commit per change.
        /// </summary>
        private void txtMappingName_TextChanged(object sender, EventArgs e)
        {
            if (this.InputMappingCollection.Name != txtName.Text)
            {
                using (Transaction tx = this.InputMappingCollection.Store.TransactionManager.BeginTransaction())
                {
                    this.InputMappingCollection.Name = txtName.Text;
                    tx.Commit();
                }
            }
        }

        /// <summary>
        /// Only this radio button is wired. Checking Always clears this one within the group box,
        /// which raises this handler and writes false to the model.
        /// </summary>
        private void rdbMapOnlyWhenDisconnected_CheckedChanged(object sender, EventArgs e)
        {
            if (this.InputMappingCollection.ApplyOnlyIfControllerIsDisconnected != rdbMapOnlyWhenDisconnected.Checked)
            {
                using (Transaction tx = this.InputMappingCollection.Store.TransactionManager.BeginTransaction())
                {
                    this.InputMappingCollection.ApplyOnlyIfControllerIsDisconnected = rdbMapOnlyWhenDisconnected.Checked;
                    tx.Commit();
                }
            }
        }

        private bool IsPlayerValueAndCheckboxOutOfSync(Players player, CheckBox checkbox)
        {
            // True when the flag and the box disagree. For example, with TargetPlayers = Player1
            // | Player3 and chkPlayer2 checked, the Player2 test gives false against true,
            // so they are out of sync.
            return ((this.InputMappingCollection.TargetPlayers & player) == player) != checkbox.Checked;
        }

        /// <summary>
        /// Shared by all four player boxes. The sender is not used because the update always
        /// reconciles all four.
        /// </summary>
        private void chkPlayer_CheckedChanged(object sender, EventArgs e)
        {
            UpdateTargetPlayers();
        }
    }
}
