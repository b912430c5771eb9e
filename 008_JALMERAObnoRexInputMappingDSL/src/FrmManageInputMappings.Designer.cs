namespace JALMERA.ObnoRex.InputMappingDSL
{
	partial class FrmManageInputMappings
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

		#region Windows Form Designer generated code

		/// <summary>
		/// Required method for Designer support - do not modify
		/// the contents of this method with the code editor.
		/// </summary>
		private void InitializeComponent()
		{
			this.lblButtonName = new System.Windows.Forms.Label();
			this.pbxButtonImage = new System.Windows.Forms.PictureBox();
			this.lstTargetKeys = new System.Windows.Forms.ListBox();
			this.btnAdd = new System.Windows.Forms.Button();
			this.btnRemove = new System.Windows.Forms.Button();
			this.btnOK = new System.Windows.Forms.Button();
			this.btnCancel = new System.Windows.Forms.Button();
			((System.ComponentModel.ISupportInitialize)(this.pbxButtonImage)).BeginInit();
			this.SuspendLayout();
			// 
			// lblButtonName
			// 
			this.lblButtonName.AutoSize = true;
			this.lblButtonName.Font = new System.Drawing.Font("Microsoft Sans Serif", 9.75F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
			this.lblButtonName.Location = new System.Drawing.Point(12, 9);
			this.lblButtonName.Name = "lblButtonName";
			this.lblButtonName.Size = new System.Drawing.Size(0, 16);
			this.lblButtonName.TabIndex = 0;
			// 
			// pbxButtonImage
			// 
			this.pbxButtonImage.Location = new System.Drawing.Point(12, 32);
			this.pbxButtonImage.Name = "pbxButtonImage";
			this.pbxButtonImage.Size = new System.Drawing.Size(48, 48);
			this.pbxButtonImage.SizeMode = System.Windows.Forms.PictureBoxSizeMode.AutoSize;
			this.pbxButtonImage.TabIndex = 1;
			this.pbxButtonImage.TabStop = false;
			// 
			// lstTargetKeys
			// 
			this.lstTargetKeys.FormattingEnabled = true;
			this.lstTargetKeys.Location = new System.Drawing.Point(12, 90);
			this.lstTargetKeys.Name = "lstTargetKeys";
			this.lstTargetKeys.SelectionMode = System.Windows.Forms.SelectionMode.MultiExtended;
			this.lstTargetKeys.Size = new System.Drawing.Size(150, 160);
			this.lstTargetKeys.TabIndex = 2;
			// 
			// btnAdd
			// 
			this.btnAdd.Image = global::JALMERA.ObnoRex.InputMappingDSL.InputMappingResources.icnAdd;
			this.btnAdd.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnAdd.Location = new System.Drawing.Point(168, 90);
			this.btnAdd.Name = "btnAdd";
			this.btnAdd.Size = new System.Drawing.Size(80, 23);
			this.btnAdd.TabIndex = 3;
			this.btnAdd.Text = "&Add...";
			this.btnAdd.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnAdd.UseVisualStyleBackColor = true;
			this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
			// 
			// btnRemove
			// 
			this.btnRemove.Image = global::JALMERA.ObnoRex.InputMappingDSL.InputMappingResources.icnRemove;
			this.btnRemove.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
			this.btnRemove.Location = new System.Drawing.Point(168, 119);
			this.btnRemove.Name = "btnRemove";
			this.btnRemove.Size = new System.Drawing.Size(80, 23);
			this.btnRemove.TabIndex = 4;
			this.btnRemove.Text = "&Remove";
			this.btnRemove.TextImageRelation = System.Windows.Forms.TextImageRelation.ImageBeforeText;
			this.btnRemove.UseVisualStyleBackColor = true;
			this.btnRemove.Click += new System.EventHandler(this.btnRemove_Click);
			// 
			// btnOK
			// 
			this.btnOK.DialogResult = System.Windows.Forms.DialogResult.OK;
			this.btnOK.Location = new System.Drawing.Point(87, 262);
			this.btnOK.Name = "btnOK";
			this.btnOK.Size = new System.Drawing.Size(75, 23);
			this.btnOK.TabIndex = 5;
			this.btnOK.Text = "OK";
			this.btnOK.UseVisualStyleBackColor = true;
			// 
			// btnCancel
			// 
			this.btnCancel.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnCancel.Location = new System.Drawing.Point(168, 262);
			this.btnCancel.Name = "btnCancel";
			this.btnCancel.Size = new System.Drawing.Size(75, 23);
			this.btnCancel.TabIndex = 6;
			this.btnCancel.Text = "Cancel";
			this.btnCancel.UseVisualStyleBackColor = true;
			// 
			// FrmManageInputMappings
			// 
			this.AcceptButton = this.btnOK;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnCancel;
			this.ClientSize = new System.Drawing.Size(260, 297);
			this.Controls.Add(this.btnCancel);
			this.Controls.Add(this.btnOK);
			this.Controls.Add(this.btnRemove);
			this.Controls.Add(this.btnAdd);
			this.Controls.Add(this.lstTargetKeys);
			this.Controls.Add(this.pbxButtonImage);
			this.Controls.Add(this.lblButtonName);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FrmManageInputMappings";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Keyboard mappings";
			((System.ComponentModel.ISupportInitialize)(this.pbxButtonImage)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();

		}

		#endregion

		private System.Windows.Forms.Label lblButtonName;
		private System.Windows.Forms.PictureBox pbxButtonImage;
		private System.Windows.Forms.ListBox lstTargetKeys;
		private System.Windows.Forms.Button btnAdd;
		private System.Windows.Forms.Button btnRemove;
		private System.Windows.Forms.Button btnOK;
		private System.Windows.Forms.Button btnCancel;
	}
}
