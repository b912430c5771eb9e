namespace JALMERA.ObnoRex.InputMappingDSL
{
	partial class FrmCommonMappings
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
			this.dgvCommonMappings = new System.Windows.Forms.DataGridView();
			this.label1 = new System.Windows.Forms.Label();
			this.btnApply = new System.Windows.Forms.Button();
			this.btnClose = new System.Windows.Forms.Button();
			this.pbxMappingPicture = new System.Windows.Forms.PictureBox();
			((System.ComponentModel.ISupportInitialize)(this.dgvCommonMappings)).BeginInit();
			((System.ComponentModel.ISupportInitialize)(this.pbxMappingPicture)).BeginInit();
			this.SuspendLayout();
			// 
			// dgvCommonMappings
			// 
			this.dgvCommonMappings.AllowUserToAddRows = false;
			this.dgvCommonMappings.AllowUserToDeleteRows = false;
			this.dgvCommonMappings.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
			this.dgvCommonMappings.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
			this.dgvCommonMappings.Location = new System.Drawing.Point(12, 25);
			this.dgvCommonMappings.MultiSelect = false;
			this.dgvCommonMappings.Name = "dgvCommonMappings";
			this.dgvCommonMappings.ReadOnly = true;
			this.dgvCommonMappings.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
			this.dgvCommonMappings.Size = new System.Drawing.Size(331, 265);
			this.dgvCommonMappings.TabIndex = 0;
			this.dgvCommonMappings.SelectionChanged += new System.EventHandler(this.dgvCommonMappings_SelectionChanged);
			// 
			// label1
			// 
			this.label1.AutoSize = true;
			this.label1.Location = new System.Drawing.Point(12, 9);
			this.label1.Name = "label1";
			this.label1.Size = new System.Drawing.Size(210, 13);
			this.label1.TabIndex = 1;
			this.label1.Text = "Select a common mapping then click Apply";
			// 
			// btnApply
			// 
			this.btnApply.Location = new System.Drawing.Point(469, 257);
			this.btnApply.Name = "btnApply";
			this.btnApply.Size = new System.Drawing.Size(75, 23);
			this.btnApply.TabIndex = 2;
			this.btnApply.Text = "&Apply";
			this.btnApply.UseVisualStyleBackColor = true;
			this.btnApply.Click += new System.EventHandler(this.btnApply_Click);
			// 
			// btnClose
			// 
			this.btnClose.DialogResult = System.Windows.Forms.DialogResult.Cancel;
			this.btnClose.Location = new System.Drawing.Point(550, 257);
			this.btnClose.Name = "btnClose";
			this.btnClose.Size = new System.Drawing.Size(75, 23);
			this.btnClose.TabIndex = 3;
			this.btnClose.Text = "&Close";
			this.btnClose.UseVisualStyleBackColor = true;
			// 
			// pbxMappingPicture
			// 
			this.pbxMappingPicture.Location = new System.Drawing.Point(360, 39);
			this.pbxMappingPicture.Name = "pbxMappingPicture";
			this.pbxMappingPicture.Size = new System.Drawing.Size(380, 200);
			this.pbxMappingPicture.TabIndex = 4;
			this.pbxMappingPicture.TabStop = false;
			// 
			// FrmCommonMappings
			// 
			this.AcceptButton = this.btnApply;
			this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
			this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
			this.CancelButton = this.btnClose;
			this.ClientSize = new System.Drawing.Size(758, 301);
			this.Controls.Add(this.pbxMappingPicture);
			this.Controls.Add(this.btnClose);
			this.Controls.Add(this.btnApply);
			this.Controls.Add(this.label1);
			this.Controls.Add(this.dgvCommonMappings);
			this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedToolWindow;
			this.Name = "FrmCommonMappings";
			this.ShowInTaskbar = false;
			this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
			this.Text = "Common Mappings";
			this.Load += new System.EventHandler(this.FrmCommonMappings_Load);
			((System.ComponentModel.ISupportInitialize)(this.dgvCommonMappings)).EndInit();
			((System.ComponentModel.ISupportInitialize)(this.pbxMappingPicture)).EndInit();
			this.ResumeLayout(false);
			this.PerformLayout();
		}

		#endregion

		private System.Windows.Forms.DataGridView dgvCommonMappings;
		private System.Windows.Forms.Label label1;
		private System.Windows.Forms.Button btnApply;
		private System.Windows.Forms.Button btnClose;
		private System.Windows.Forms.PictureBox pbxMappingPicture;
	}
}
