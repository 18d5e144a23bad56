namespace Gunrox
{
    partial class frmMain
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
            this.cbType = new System.Windows.Forms.ComboBox();
            this.lbStuff = new System.Windows.Forms.ListBox();
            this.lblName = new System.Windows.Forms.Label();
            this.pbTexture = new System.Windows.Forms.PictureBox();
            this.pbStars = new System.Windows.Forms.PictureBox();
            this.cbLanguage = new System.Windows.Forms.ComboBox();
            this.ssStatus = new System.Windows.Forms.StatusStrip();
            this.lblStatus = new System.Windows.Forms.ToolStripStatusLabel();
            ((System.ComponentModel.ISupportInitialize)(this.pbTexture)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStars)).BeginInit();
            this.ssStatus.SuspendLayout();
            this.SuspendLayout();
            // 
            // cbType
            // 
            this.cbType.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbType.Location = new System.Drawing.Point(12, 12);
            this.cbType.Name = "cbType";
            this.cbType.Size = new System.Drawing.Size(200, 21);
            this.cbType.TabIndex = 0;
            this.cbType.SelectedIndexChanged += new System.EventHandler(this.cbType_SelectedIndexChanged);
            // 
            // lbStuff
            // 
            this.lbStuff.Location = new System.Drawing.Point(12, 39);
            this.lbStuff.Name = "lbStuff";
            this.lbStuff.Size = new System.Drawing.Size(200, 290);
            this.lbStuff.TabIndex = 1;
            this.lbStuff.SelectedIndexChanged += new System.EventHandler(this.lbStuff_SelectedIndexChanged);
            // 
            // lblName
            // 
            this.lblName.Location = new System.Drawing.Point(224, 39);
            this.lblName.Name = "lblName";
            this.lblName.Size = new System.Drawing.Size(300, 20);
            this.lblName.TabIndex = 2;
            // 
            // pbTexture
            // 
            this.pbTexture.Location = new System.Drawing.Point(224, 62);
            this.pbTexture.Name = "pbTexture";
            this.pbTexture.Size = new System.Drawing.Size(300, 200);
            this.pbTexture.SizeMode = System.Windows.Forms.PictureBoxSizeMode.Zoom;
            this.pbTexture.TabIndex = 3;
            this.pbTexture.TabStop = false;
            // 
            // pbStars
            // 
            this.pbStars.Location = new System.Drawing.Point(224, 268);
            this.pbStars.Name = "pbStars";
            this.pbStars.Size = new System.Drawing.Size(300, 16);
            this.pbStars.TabIndex = 4;
            this.pbStars.TabStop = false;
            // 
            // cbLanguage
            // 
            this.cbLanguage.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbLanguage.Location = new System.Drawing.Point(404, 12);
            this.cbLanguage.Name = "cbLanguage";
            this.cbLanguage.Size = new System.Drawing.Size(120, 21);
            this.cbLanguage.TabIndex = 5;
            this.cbLanguage.SelectedIndexChanged += new System.EventHandler(this.cbLanguage_SelectedIndexChanged);
            // 
            // ssStatus
            // 
            this.ssStatus.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.lblStatus});
            this.ssStatus.Location = new System.Drawing.Point(0, 340);
            this.ssStatus.Name = "ssStatus";
            this.ssStatus.Size = new System.Drawing.Size(536, 22);
            this.ssStatus.TabIndex = 6;
            // 
            // lblStatus
            // 
            this.lblStatus.Name = "lblStatus";
            this.lblStatus.Size = new System.Drawing.Size(0, 17);
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(536, 362);
            this.Controls.Add(this.cbType);
            this.Controls.Add(this.lbStuff);
            this.Controls.Add(this.lblName);
            this.Controls.Add(this.pbTexture);
            this.Controls.Add(this.pbStars);
            this.Controls.Add(this.cbLanguage);
            this.Controls.Add(this.ssStatus);
            this.Name = "frmMain";
            this.Text = "Gunrox";
            this.Load += new System.EventHandler(this.frmMain_Load);
            ((System.ComponentModel.ISupportInitialize)(this.pbTexture)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pbStars)).EndInit();
            this.ssStatus.ResumeLayout(false);
            this.ssStatus.PerformLayout();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.ComboBox cbType;
        private System.Windows.Forms.ListBox lbStuff;
        private System.Windows.Forms.Label lblName;
        private System.Windows.Forms.PictureBox pbTexture;
        private System.Windows.Forms.PictureBox pbStars;
        private System.Windows.Forms.ComboBox cbLanguage;
        private System.Windows.Forms.StatusStrip ssStatus;
        private System.Windows.Forms.ToolStripStatusLabel lblStatus;
    }
}
