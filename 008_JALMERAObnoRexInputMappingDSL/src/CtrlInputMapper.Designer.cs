namespace JALMERA.ObnoRex.InputMappingDSL
{
    partial class CtrlInputMapper
    {
        /// <summary> 
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary> 
        /// Clean up any resources being used.
        /// </summary>
        /// <param name="disposing">true if managed resources should be disposed; otherwise, false.</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Component Designer generated code

        /// <summary> 
        /// Required method for Designer support - do not modify 
        /// the contents of this method with the code editor.
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(CtrlInputMapper));
            this.splitContainer = new System.Windows.Forms.SplitContainer();
            this.txtNamespace = new System.Windows.Forms.TextBox();
            this.txtName = new System.Windows.Forms.TextBox();
            this.label2 = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.btnApplyCommonMappings = new System.Windows.Forms.Button();
            this.grpWhenToApply = new System.Windows.Forms.GroupBox();
            this.rdbMapOnlyWhenDisconnected = new System.Windows.Forms.RadioButton();
            this.rdbMapAlways = new System.Windows.Forms.RadioButton();
            this.grpPlayers = new System.Windows.Forms.GroupBox();
            this.chkPlayer4 = new System.Windows.Forms.CheckBox();
            this.chkPlayer3 = new System.Windows.Forms.CheckBox();
            this.chkPlayer2 = new System.Windows.Forms.CheckBox();
            this.chkPlayer1 = new System.Windows.Forms.CheckBox();
            this.pbxXboxController = new System.Windows.Forms.PictureBox();
            this.flowLayoutPanel = new System.Windows.Forms.FlowLayoutPanel();
            this.lblHelp = new System.Windows.Forms.Label();
            this.lblButtonName = new System.Windows.Forms.Label();
            this.pbxButtonImage = new System.Windows.Forms.PictureBox();
            this.lblCurrentMapping = new System.Windows.Forms.Label();
            this.splitContainer.Panel1.SuspendLayout();
            this.splitContainer.Panel2.SuspendLayout();
            this.splitContainer.SuspendLayout();
            this.grpWhenToApply.SuspendLayout();
            this.grpPlayers.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxXboxController)).BeginInit();
            this.flowLayoutPanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxButtonImage)).BeginInit();
            this.SuspendLayout();
            // 
            // splitContainer
            // 
            this.splitContainer.Dock = System.Windows.Forms.DockStyle.Fill;
            this.splitContainer.FixedPanel = System.Windows.Forms.FixedPanel.Panel1;
            this.splitContainer.IsSplitterFixed = true;
            this.splitContainer.Location = new System.Drawing.Point(0, 0);
            this.splitContainer.Name = "splitContainer";
            // 
            // splitContainer.Panel1
            // 
            this.splitContainer.Panel1.Controls.Add(this.txtNamespace);
            this.splitContainer.Panel1.Controls.Add(this.txtName);
            this.splitContainer.Panel1.Controls.Add(this.label2);
            this.splitContainer.Panel1.Controls.Add(this.label1);
            this.splitContainer.Panel1.Controls.Add(this.btnApplyCommonMappings);
            this.splitContainer.Panel1.Controls.Add(this.grpWhenToApply);
            this.splitContainer.Panel1.Controls.Add(this.grpPlayers);
            this.splitContainer.Panel1.Controls.Add(this.pbxXboxController);
            // 
            // splitContainer.Panel2
            // 
            this.splitContainer.Panel2.Controls.Add(this.flowLayoutPanel);
            this.splitContainer.Size = new System.Drawing.Size(832, 503);
            this.splitContainer.SplitterDistance = 513;
            this.splitContainer.TabIndex = 1;
            // 
            // txtNamespace
            // 
            this.txtNamespace.Location = new System.Drawing.Point(191, 439);
            this.txtNamespace.Name = "txtNamespace";
            this.txtNamespace.Size = new System.Drawing.Size(223, 20);
            this.txtNamespace.TabIndex = 9;
            this.txtNamespace.TextChanged += new System.EventHandler(this.txtNamespace_TextChanged);
            // 
            // txtName
            // 
            this.txtName.Location = new System.Drawing.Point(15, 439);
            this.txtName.Name = "txtName";
            this.txtName.Size = new System.Drawing.Size(170, 20);
            this.txtName.TabIndex = 8;
            this.txtName.TextChanged += new System.EventHandler(this.txtMappingName_TextChanged);
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.Location = new System.Drawing.Point(191, 423);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(146, 13);
            this.label2.TabIndex = 7;
            this.label2.Text = "Code generation namespace:";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(15, 423);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(82, 13);
            this.label1.TabIndex = 6;
            this.label1.Text = "Mapping Name:";
            // 
            // btnApplyCommonMappings
            // 
            this.btnApplyCommonMappings.Location = new System.Drawing.Point(420, 334);
            this.btnApplyCommonMappings.Name = "btnApplyCommonMappings";
            this.btnApplyCommonMappings.Size = new System.Drawing.Size(67, 125);
            this.btnApplyCommonMappings.TabIndex = 5;
            this.btnApplyCommonMappings.Text = "Apply common mappings ...";
            this.btnApplyCommonMappings.UseVisualStyleBackColor = true;
            this.btnApplyCommonMappings.Click += new System.EventHandler(this.btnApplyCommonMappings_Click);
            // 
            // grpWhenToApply
            // 
            this.grpWhenToApply.Controls.Add(this.rdbMapOnlyWhenDisconnected);
            this.grpWhenToApply.Controls.Add(this.rdbMapAlways);
            this.grpWhenToApply.Location = new System.Drawing.Point(191, 327);
            this.grpWhenToApply.Name = "grpWhenToApply";
            this.grpWhenToApply.Size = new System.Drawing.Size(223, 85);
            this.grpWhenToApply.TabIndex = 4;
            this.grpWhenToApply.TabStop = false;
            this.grpWhenToApply.Text = "When to apply";
            // 
            // rdbMapOnlyWhenDisconnected
            // 
            this.rdbMapOnlyWhenDisconnected.AutoSize = true;
            this.rdbMapOnlyWhenDisconnected.Location = new System.Drawing.Point(18, 51);
            this.rdbMapOnlyWhenDisconnected.Name = "rdbMapOnlyWhenDisconnected";
            this.rdbMapOnlyWhenDisconnected.Size = new System.Drawing.Size(198, 17);
            this.rdbMapOnlyWhenDisconnected.TabIndex = 1;
            this.rdbMapOnlyWhenDisconnected.Text = "Only when controller is disconnected";
            this.rdbMapOnlyWhenDisconnected.UseVisualStyleBackColor = true;
            this.rdbMapOnlyWhenDisconnected.CheckedChanged += new System.EventHandler(this.rdbMapOnlyWhenDisconnected_CheckedChanged);
            // 
            // rdbMapAlways
            // 
            this.rdbMapAlways.AutoSize = true;
            this.rdbMapAlways.Checked = true;
            this.rdbMapAlways.Location = new System.Drawing.Point(18, 28);
            this.rdbMapAlways.Name = "rdbMapAlways";
            this.rdbMapAlways.Size = new System.Drawing.Size(58, 17);
            this.rdbMapAlways.TabIndex = 0;
            this.rdbMapAlways.TabStop = true;
            this.rdbMapAlways.Text = "Always";
            this.rdbMapAlways.UseVisualStyleBackColor = true;
            // 
            // grpPlayers
            // 
            this.grpPlayers.Controls.Add(this.chkPlayer4);
            this.grpPlayers.Controls.Add(this.chkPlayer3);
            this.grpPlayers.Controls.Add(this.chkPlayer2);
            this.grpPlayers.Controls.Add(this.chkPlayer1);
            this.grpPlayers.Location = new System.Drawing.Point(15, 327);
            this.grpPlayers.Name = "grpPlayers";
            this.grpPlayers.Size = new System.Drawing.Size(170, 85);
            this.grpPlayers.TabIndex = 1;
            this.grpPlayers.TabStop = false;
            this.grpPlayers.Text = "Target player(s)";
            // 
            // chkPlayer4
            // 
            this.chkPlayer4.AutoSize = true;
            this.chkPlayer4.Location = new System.Drawing.Point(92, 52);
            this.chkPlayer4.Name = "chkPlayer4";
            this.chkPlayer4.Size = new System.Drawing.Size(64, 17);
            this.chkPlayer4.TabIndex = 3;
            this.chkPlayer4.Text = "Player 4";
            this.chkPlayer4.UseVisualStyleBackColor = true;
            this.chkPlayer4.CheckedChanged += new System.EventHandler(this.chkPlayer_CheckedChanged);
            // 
            // chkPlayer3
            // 
            this.chkPlayer3.AutoSize = true;
            this.chkPlayer3.Location = new System.Drawing.Point(92, 29);
            this.chkPlayer3.Name = "chkPlayer3";
            this.chkPlayer3.Size = new System.Drawing.Size(64, 17);
            this.chkPlayer3.TabIndex = 2;
            this.chkPlayer3.Text = "Player 3";
            this.chkPlayer3.UseVisualStyleBackColor = true;
            this.chkPlayer3.CheckedChanged += new System.EventHandler(this.chkPlayer_CheckedChanged);
            // 
            // chkPlayer2
            // 
            this.chkPlayer2.AutoSize = true;
            this.chkPlayer2.Location = new System.Drawing.Point(22, 52);
            this.chkPlayer2.Name = "chkPlayer2";
            this.chkPlayer2.Size = new System.Drawing.Size(64, 17);
            this.chkPlayer2.TabIndex = 1;
            this.chkPlayer2.Text = "Player 2";
            this.chkPlayer2.UseVisualStyleBackColor = true;
            this.chkPlayer2.CheckedChanged += new System.EventHandler(this.chkPlayer_CheckedChanged);
            // 
            // chkPlayer1
            // 
            this.chkPlayer1.AutoSize = true;
            this.chkPlayer1.Checked = true;
            this.chkPlayer1.CheckState = System.Windows.Forms.CheckState.Checked;
            this.chkPlayer1.Location = new System.Drawing.Point(22, 29);
            this.chkPlayer1.Name = "chkPlayer1";
            this.chkPlayer1.Size = new System.Drawing.Size(64, 17);
            this.chkPlayer1.TabIndex = 0;
            this.chkPlayer1.Text = "Player 1";
            this.chkPlayer1.UseVisualStyleBackColor = true;
            this.chkPlayer1.CheckedChanged += new System.EventHandler(this.chkPlayer_CheckedChanged);
            // 
            // pbxXboxController
            // 
            this.pbxXboxController.Dock = System.Windows.Forms.DockStyle.Fill;
            this.pbxXboxController.Image = ((System.Drawing.Image)(resources.GetObject("pbxXboxController.Image")));
            this.pbxXboxController.Location = new System.Drawing.Point(0, 0);
            this.pbxXboxController.Name = "pbxXboxController";
            this.pbxXboxController.Size = new System.Drawing.Size(513, 503);
            this.pbxXboxController.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbxXboxController.TabIndex = 0;
            this.pbxXboxController.TabStop = false;
            this.pbxXboxController.DoubleClick += new System.EventHandler(this.pbxXboxController_DoubleClick);
            this.pbxXboxController.MouseMove += new System.Windows.Forms.MouseEventHandler(this.pbxXboxController_MouseMove);
            // 
            // flowLayoutPanel
            // 
            this.flowLayoutPanel.Controls.Add(this.lblHelp);
            this.flowLayoutPanel.Controls.Add(this.lblButtonName);
            this.flowLayoutPanel.Controls.Add(this.pbxButtonImage);
            this.flowLayoutPanel.Controls.Add(this.lblCurrentMapping);
            this.flowLayoutPanel.Dock = System.Windows.Forms.DockStyle.Fill;
            this.flowLayoutPanel.FlowDirection = System.Windows.Forms.FlowDirection.TopDown;
            this.flowLayoutPanel.Location = new System.Drawing.Point(0, 0);
            this.flowLayoutPanel.Name = "flowLayoutPanel";
            this.flowLayoutPanel.Size = new System.Drawing.Size(315, 503);
            this.flowLayoutPanel.TabIndex = 3;
            // 
            // lblHelp
            // 
            this.lblHelp.AutoSize = true;
            this.lblHelp.Location = new System.Drawing.Point(3, 0);
            this.lblHelp.Name = "lblHelp";
            this.lblHelp.Size = new System.Drawing.Size(241, 13);
            this.lblHelp.TabIndex = 2;
            this.lblHelp.Text = "Hover the mouse over the Xbox controller buttons";
            // 
            // lblButtonName
            // 
            this.lblButtonName.AutoSize = true;
            this.lblButtonName.Font = new System.Drawing.Font("Tahoma", 15.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblButtonName.Location = new System.Drawing.Point(3, 13);
            this.lblButtonName.Name = "lblButtonName";
            this.lblButtonName.Size = new System.Drawing.Size(0, 25);
            this.lblButtonName.TabIndex = 0;
            this.lblButtonName.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            // 
            // pbxButtonImage
            // 
            this.pbxButtonImage.Location = new System.Drawing.Point(3, 41);
            this.pbxButtonImage.Name = "pbxButtonImage";
            this.pbxButtonImage.Size = new System.Drawing.Size(100, 97);
            this.pbxButtonImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
            this.pbxButtonImage.TabIndex = 1;
            this.pbxButtonImage.TabStop = false;
            // 
            // lblCurrentMapping
            // 
            this.lblCurrentMapping.AutoSize = true;
            this.lblCurrentMapping.Location = new System.Drawing.Point(3, 141);
            this.lblCurrentMapping.Name = "lblCurrentMapping";
            this.lblCurrentMapping.Size = new System.Drawing.Size(0, 13);
            this.lblCurrentMapping.TabIndex = 3;
            // 
            // CtrlInputMapper
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.Controls.Add(this.splitContainer);
            this.Name = "CtrlInputMapper";
            this.Size = new System.Drawing.Size(832, 503);
            this.Load += new System.EventHandler(this.CtrlInputMapper_Load);
            this.splitContainer.Panel1.ResumeLayout(false);
            this.splitContainer.Panel1.PerformLayout();
            this.splitContainer.Panel2.ResumeLayout(false);
            this.splitContainer.ResumeLayout(false);
            this.grpWhenToApply.ResumeLayout(false);
            this.grpWhenToApply.PerformLayout();
            this.grpPlayers.ResumeLayout(false);
            this.grpPlayers.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxXboxController)).EndInit();
            this.flowLayoutPanel.ResumeLayout(false);
            this.flowLayoutPanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.pbxButtonImage)).EndInit();
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.PictureBox pbxXboxController;
        private System.Windows.Forms.SplitContainer splitContainer;
        private System.Windows.Forms.Label lblButtonName;
        private System.Windows.Forms.PictureBox pbxButtonImage;
        private System.Windows.Forms.Label lblHelp;
        private System.Windows.Forms.GroupBox grpWhenToApply;
        private System.Windows.Forms.RadioButton rdbMapOnlyWhenDisconnected;
        private System.Windows.Forms.RadioButton rdbMapAlways;
        private System.Windows.Forms.GroupBox grpPlayers;
        private System.Windows.Forms.CheckBox chkPlayer4;
        private System.Windows.Forms.CheckBox chkPlayer3;
        private System.Windows.Forms.CheckBox chkPlayer2;
        private System.Windows.Forms.CheckBox chkPlayer1;
        private System.Windows.Forms.Button btnApplyCommonMappings;
        private System.Windows.Forms.FlowLayoutPanel flowLayoutPanel;
        private System.Windows.Forms.Label lblCurrentMapping;
        private System.Windows.Forms.TextBox txtNamespace;
        private System.Windows.Forms.TextBox txtName;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.Label label1;
    }
}
