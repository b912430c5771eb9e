/*
 * A modal dialog in which the user picks one of three kinds of screen-transition trigger: a
 * controller button for a chosen player, a timer delay in seconds, or a named custom check method.
 * The radio buttons set the kind, and entering a kind's input control checks its radio button. The
 * Load handler fills the button list and selects first entries, which the Button and Player
 * properties need because they parse SelectedItem. OK checks only the selected kind and closes
 * with DialogResult.OK, after which callers read the properties.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using System.ComponentModel;
using System.CodeDom.Compiler;

namespace JALMERA.ObnoRex.GameDefinitionDSL.PropertyEditors
{
	public class FrmTransitionTriggerPropertyEditor : System.Windows.Forms.Form
	{
		private TextBox txtCustomMethodName;
		private RadioButton rdbXbox360Button;
		private RadioButton rdbTimeBased;
		private RadioButton rdbCustomMethod;
		private ComboBox cbxXbox360Buttons;
		private Button btnOK;
		private Button btnCancel;
		private Label label1;
		private TextBox txtDelay;
		private ComboBox cbxPlayers;
		private System.ComponentModel.IContainer components = null;
	
		public FrmTransitionTriggerPropertyEditor()
		{
			InitializeComponent();
		}

		protected override void Dispose( bool disposing )
		{
			if( disposing && components != null )
			{
				components.Dispose();
			}
			base.Dispose( disposing );
		}

		#region Windows Form Designer generated code
		/// <summary>
		/// Required method for Designer support - do not modify 
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
            this.rdbXbox360Button = new System.Windows.Forms.RadioButton();
            this.rdbTimeBased = new System.Windows.Forms.RadioButton();
            this.rdbCustomMethod = new System.Windows.Forms.RadioButton();
            this.txtCustomMethodName = new System.Windows.Forms.TextBox();
            this.cbxXbox360Buttons = new System.Windows.Forms.ComboBox();
            this.btnOK = new System.Windows.Forms.Button();
            this.btnCancel = new System.Windows.Forms.Button();
            this.label1 = new System.Windows.Forms.Label();
            this.txtDelay = new System.Windows.Forms.TextBox();
            this.cbxPlayers = new System.Windows.Forms.ComboBox();
            this.SuspendLayout();
            // 
            // rdbXbox360Button
            // 
            this.rdbXbox360Button.AutoSize = true;
            this.rdbXbox360Button.Checked = true;
            this.rdbXbox360Button.Location = new System.Drawing.Point(12, 22);
            this.rdbXbox360Button.Name = "rdbXbox360Button";
            this.rdbXbox360Button.Size = new System.Drawing.Size(103, 17);
            this.rdbXbox360Button.TabIndex = 0;
            this.rdbXbox360Button.TabStop = true;
            this.rdbXbox360Button.Text = "Xbox 360 button";
            this.rdbXbox360Button.UseVisualStyleBackColor = true;
            // 
            // rdbTimeBased
            // 
            this.rdbTimeBased.AutoSize = true;
            this.rdbTimeBased.Location = new System.Drawing.Point(12, 52);
            this.rdbTimeBased.Name = "rdbTimeBased";
            this.rdbTimeBased.Size = new System.Drawing.Size(132, 17);
            this.rdbTimeBased.TabIndex = 1;
            this.rdbTimeBased.TabStop = true;
            this.rdbTimeBased.Text = "Timer-based (seconds)";
            this.rdbTimeBased.UseVisualStyleBackColor = true;
            // 
            // rdbCustomMethod
            // 
            this.rdbCustomMethod.AutoSize = true;
            this.rdbCustomMethod.Location = new System.Drawing.Point(12, 82);
            this.rdbCustomMethod.Name = "rdbCustomMethod";
            this.rdbCustomMethod.Size = new System.Drawing.Size(131, 17);
            this.rdbCustomMethod.TabIndex = 3;
            this.rdbCustomMethod.TabStop = true;
            this.rdbCustomMethod.Text = "Custom check method";
            this.rdbCustomMethod.UseVisualStyleBackColor = true;
            // 
            // txtCustomMethodName
            // 
            this.txtCustomMethodName.Location = new System.Drawing.Point(152, 81);
            this.txtCustomMethodName.Name = "txtCustomMethodName";
            this.txtCustomMethodName.Size = new System.Drawing.Size(100, 20);
            this.txtCustomMethodName.TabIndex = 6;
            this.txtCustomMethodName.Enter += new System.EventHandler(this.txtCustomMethodName_Enter);
            // 
            // cbxXbox360Buttons
            // 
            this.cbxXbox360Buttons.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxXbox360Buttons.FormattingEnabled = true;
            this.cbxXbox360Buttons.Location = new System.Drawing.Point(151, 21);
            this.cbxXbox360Buttons.Name = "cbxXbox360Buttons";
            this.cbxXbox360Buttons.Size = new System.Drawing.Size(101, 21);
            this.cbxXbox360Buttons.Sorted = true;
            this.cbxXbox360Buttons.TabIndex = 7;
            this.cbxXbox360Buttons.Enter += new System.EventHandler(this.cbxXbox360Buttons_Enter);
            // 
            // btnOK
            // 
            this.btnOK.Location = new System.Drawing.Point(115, 118);
            this.btnOK.Name = "btnOK";
            this.btnOK.Size = new System.Drawing.Size(75, 23);
            this.btnOK.TabIndex = 8;
            this.btnOK.Text = "OK";
            this.btnOK.UseVisualStyleBackColor = true;
            this.btnOK.Click += new System.EventHandler(this.btnOK_Click);
            // 
            // btnCancel
            // 
            this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.btnCancel.Location = new System.Drawing.Point(196, 118);
            this.btnCancel.Name = "btnCancel";
            this.btnCancel.Size = new System.Drawing.Size(75, 23);
            this.btnCancel.TabIndex = 9;
            this.btnCancel.Text = "Cancel";
            this.btnCancel.UseVisualStyleBackColor = true;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(258, 24);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(16, 13);
            this.label1.TabIndex = 10;
            this.label1.Text = "of";
            // 
            // txtDelay
            // 
            this.txtDelay.Location = new System.Drawing.Point(152, 51);
            this.txtDelay.Name = "txtDelay";
            this.txtDelay.Size = new System.Drawing.Size(100, 20);
            this.txtDelay.TabIndex = 13;
            this.txtDelay.Text = "4.5";
            this.txtDelay.Enter += new System.EventHandler(this.txtDelay_Enter);
            // 
            // cbxPlayers
            // 
            this.cbxPlayers.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxPlayers.FormattingEnabled = true;
            this.cbxPlayers.Items.AddRange(new object[] {
            "Player1",
            "Player2",
            "Player3",
            "Player4"});
            this.cbxPlayers.Location = new System.Drawing.Point(280, 21);
            this.cbxPlayers.Name = "cbxPlayers";
            this.cbxPlayers.Size = new System.Drawing.Size(79, 21);
            this.cbxPlayers.TabIndex = 14;
            // 
            // FrmTransitionTriggerPropertyEditor
            // 
            this.AcceptButton = this.btnOK;
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this.btnCancel;
            this.ClientSize = new System.Drawing.Size(371, 153);
            this.Controls.Add(this.cbxPlayers);
            this.Controls.Add(this.txtDelay);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.btnCancel);
            this.Controls.Add(this.btnOK);
            this.Controls.Add(this.cbxXbox360Buttons);
            this.Controls.Add(this.txtCustomMethodName);
            this.Controls.Add(this.rdbCustomMethod);
            this.Controls.Add(this.rdbTimeBased);
            this.Controls.Add(this.rdbXbox360Button);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
            this.Name = "FrmTransitionTriggerPropertyEditor";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Screen Transition Event";
            this.Load += new System.EventHandler(this.FrmTransitionTriggerPropertyEditor_Load);
            this.ResumeLayout(false);
            this.PerformLayout();
        }
		#endregion

        public bool IsXbox360ButtonEvent
        {
            get { return this.rdbXbox360Button.Checked; }
        }

        /// <summary>
        /// Parses the selected item's text back into the enum, so Load must have selected an item
        /// before this is read.
        /// </summary>
        public Xbox360ControllerButton Button
        {
            get 
            { 
                return (Xbox360ControllerButton)Enum.Parse(typeof(Xbox360ControllerButton), 
                                                            this.cbxXbox360Buttons.SelectedItem.ToString()); 
            }
        }

        public bool IsTimeBasedEvent
        {
            get { return this.rdbTimeBased.Checked; }
        }

        /// <summary>
        /// Uses double.Parse without the checks btnOK_Click makes, so read it only after the dialog
        /// returned OK with the timer option checked.
        /// </summary>
        public double TimeDelay
        {
            get { return double.Parse(this.txtDelay.Text); }
        }

        /// <summary>
        /// Turns the selected name, such as "Player2", into the Player enum, so each combo entry
        /// must match a member name.
        /// </summary>
        public Player Player
        {
            get { return (Player)Enum.Parse(typeof(Player), this.cbxPlayers.SelectedItem.ToString()); }
        }

        public bool IsCustomMethodEvent
        {
            get { return this.rdbCustomMethod.Checked; }
        }

        public string CustomMethodName
        {
            get { return this.txtCustomMethodName.Text; }
        }

        private void FrmTransitionTriggerPropertyEditor_Load(object sender, EventArgs e)
        {
            // Adds the boxed enum values, whose ToString gives the member names that Button parses
            // back. The combo is Sorted, so the list is alphabetical and index 0 is the
            // alphabetically first name.
            foreach (Object o in Enum.GetValues(typeof(Xbox360ControllerButton)))
            {
                this.cbxXbox360Buttons.Items.Add(o);
            }

            if (this.cbxXbox360Buttons.Items.Count > 0)
            {
                this.cbxXbox360Buttons.SelectedIndex = 0;
            }

            if (this.cbxPlayers.Items.Count > 0)
            {
                this.cbxPlayers.SelectedIndex = 0;
            }
        }

        private void nudTimeDelay_Enter(object sender, EventArgs e)
        {
            this.rdbTimeBased.Checked = true;
        }

        private void txtCustomMethodName_Enter(object sender, EventArgs e)
        {
            this.rdbCustomMethod.Checked = true;
        }

        private void cbxXbox360Buttons_Enter(object sender, EventArgs e)
        {
            this.rdbXbox360Button.Checked = true;
        }

        private void btnOK_Click(object sender, EventArgs e)
        {
            // Only the checked trigger kind is checked, and this flag keeps the dialog open when
            // that check fails.
            bool hasInvalidInput = false;

            if (this.IsCustomMethodEvent)
            {
                // IsValidIdentifier rejects empty text and C# keywords: "class" fails, "CheckDone"
                // passes.
                if (!CodeDomProvider.CreateProvider("C#").IsValidIdentifier(this.txtCustomMethodName.Text))
                {
                    Util.ShowError(this.txtCustomMethodName.Text + " is an invalid method name.");
                    hasInvalidInput = true;
                }
            }

            if (this.IsTimeBasedEvent)
            {
                double result;
                // Parses in the current culture and requires a positive value, so "4.5" passes
                // while "0" or "-1" fails.
                if (!double.TryParse(this.txtDelay.Text, out result) || result <= 0.0)
                {
                    Util.ShowError("Invalid timer delay: " + this.txtDelay.Text);
                    hasInvalidInput = true;
                }
            }

            if (!hasInvalidInput)
            {
                this.DialogResult = DialogResult.OK;
                this.Close();
            }
        }

        /// <summary>
        /// Focusing the delay box switches the trigger kind to the timer, as the other Enter
        /// handlers do for their own controls.
        /// </summary>
        private void txtDelay_Enter(object sender, EventArgs e)
        {
            this.rdbTimeBased.Checked = true;
        }
    }
}
