namespace ClearKeys
{
    partial class MainForm
    {
        private System.ComponentModel.IContainer components = null;

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainForm));
            this.lChoixVersion = new System.Windows.Forms.Label();
            this.rb_off24 = new System.Windows.Forms.RadioButton();
            this.rb_off21 = new System.Windows.Forms.RadioButton();
            this.rb_off19 = new System.Windows.Forms.RadioButton();
            this.btn_nettoyer = new System.Windows.Forms.Button();
            this.lNotice = new System.Windows.Forms.Label();
            this.rtb_log = new System.Windows.Forms.RichTextBox();
            this.SuspendLayout();
            // 
            // lChoixVersion
            // 
            this.lChoixVersion.AutoSize = true;
            this.lChoixVersion.Location = new System.Drawing.Point(16, 11);
            this.lChoixVersion.Name = "lChoixVersion";
            this.lChoixVersion.Size = new System.Drawing.Size(188, 13);
            this.lChoixVersion.TabIndex = 0;
            this.lChoixVersion.Text = "Choose the version you want to install:";
            // 
            // rb_off24
            // 
            this.rb_off24.AutoSize = true;
            this.rb_off24.Checked = true;
            this.rb_off24.Location = new System.Drawing.Point(17, 44);
            this.rb_off24.Name = "rb_off24";
            this.rb_off24.Size = new System.Drawing.Size(210, 17);
            this.rb_off24.TabIndex = 1;
            this.rb_off24.TabStop = true;
            this.rb_off24.Text = "Office 2024, Project 2024 or Visio 2024";
            this.rb_off24.UseVisualStyleBackColor = true;
            // 
            // rb_off21
            // 
            this.rb_off21.AutoSize = true;
            this.rb_off21.Location = new System.Drawing.Point(17, 84);
            this.rb_off21.Name = "rb_off21";
            this.rb_off21.Size = new System.Drawing.Size(210, 17);
            this.rb_off21.TabIndex = 2;
            this.rb_off21.TabStop = true;
            this.rb_off21.Text = "Office 2021, Project 2021 or Visio 2021";
            this.rb_off21.UseVisualStyleBackColor = true;
            // 
            // rb_off19
            // 
            this.rb_off19.AutoSize = true;
            this.rb_off19.Location = new System.Drawing.Point(17, 124);
            this.rb_off19.Name = "rb_off19";
            this.rb_off19.Size = new System.Drawing.Size(216, 17);
            this.rb_off19.TabIndex = 3;
            this.rb_off19.TabStop = true;
            this.rb_off19.Text = "Office 2019, Project 2019 or Visio 2019  \n";
            this.rb_off19.UseVisualStyleBackColor = true;
            // 
            // btn_nettoyer
            // 
            this.btn_nettoyer.AutoSize = true;
            this.btn_nettoyer.AutoSizeMode = System.Windows.Forms.AutoSizeMode.GrowAndShrink;
            this.btn_nettoyer.FlatStyle = System.Windows.Forms.FlatStyle.System;
            this.btn_nettoyer.Location = new System.Drawing.Point(148, 156);
            this.btn_nettoyer.Name = "btn_nettoyer";
            this.btn_nettoyer.Size = new System.Drawing.Size(79, 22);
            this.btn_nettoyer.TabIndex = 4;
            this.btn_nettoyer.Text = "Clean Office";
            this.btn_nettoyer.UseVisualStyleBackColor = true;
            this.btn_nettoyer.Click += new System.EventHandler(this.btn_nettoyer_Click);
            // 
            // lNotice
            // 
            this.lNotice.Location = new System.Drawing.Point(13, 186);
            this.lNotice.Name = "lNotice";
            this.lNotice.Size = new System.Drawing.Size(361, 59);
            this.lNotice.TabIndex = 6;
            this.lNotice.Text = "This will not uninstall Office. It only clears cached license data to help your new version install correctly. To completely remove Office, please uninstall it first from Apps && Features in Windows.";
            // 
            // rtb_log
            // 
            this.rtb_log.Location = new System.Drawing.Point(12, 248);
            this.rtb_log.Name = "rtb_log";
            this.rtb_log.Size = new System.Drawing.Size(362, 326);
            this.rtb_log.TabIndex = 5;
            this.rtb_log.Text = "";
            // 
            // MainForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(386, 582);
            this.Controls.Add(this.lNotice);
            this.Controls.Add(this.rtb_log);
            this.Controls.Add(this.btn_nettoyer);
            this.Controls.Add(this.rb_off19);
            this.Controls.Add(this.rb_off21);
            this.Controls.Add(this.rb_off24);
            this.Controls.Add(this.lChoixVersion);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Name = "MainForm";
            this.Text = "ClearKeys";
            this.ResumeLayout(false);
            this.PerformLayout();
        }

        private System.Windows.Forms.Label lChoixVersion;
        private System.Windows.Forms.RadioButton rb_off24;
        private System.Windows.Forms.RadioButton rb_off21;
        private System.Windows.Forms.RadioButton rb_off19;
        private System.Windows.Forms.Button btn_nettoyer;
        private System.Windows.Forms.Label lNotice;
        private System.Windows.Forms.RichTextBox rtb_log;
    }
}
