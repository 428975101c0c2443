namespace LordaLia.Gohub.Service.Admin
{
    partial class PasswordDialog
    {
        private System.ComponentModel.IContainer components = null;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label fileLabel;
        public System.Windows.Forms.TextBox Password;
        private System.Windows.Forms.Button okButton;
        private System.Windows.Forms.Button skipButton;
        private System.Windows.Forms.Button abortButton;

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null)
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.label1 = new System.Windows.Forms.Label();
            this.fileLabel = new System.Windows.Forms.Label();
            this.Password = new System.Windows.Forms.TextBox();
            this.okButton = new System.Windows.Forms.Button();
            this.skipButton = new System.Windows.Forms.Button();
            this.abortButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.Location = new System.Drawing.Point(12, 12);
            this.label1.Name = "label1";
            this.label1.Text = "Пароль до файлу сертифіката:";
            // 
            // fileLabel
            // 
            this.fileLabel.AutoEllipsis = true;
            this.fileLabel.Location = new System.Drawing.Point(12, 32);
            this.fileLabel.Name = "fileLabel";
            this.fileLabel.Size = new System.Drawing.Size(376, 17);
            // 
            // Password
            // 
            this.Password.Location = new System.Drawing.Point(12, 54);
            this.Password.Name = "Password";
            this.Password.PasswordChar = '*';
            this.Password.Size = new System.Drawing.Size(376, 20);
            // 
            // okButton
            // 
            this.okButton.DialogResult = System.Windows.Forms.DialogResult.OK;
            this.okButton.Location = new System.Drawing.Point(12, 86);
            this.okButton.Name = "okButton";
            this.okButton.Size = new System.Drawing.Size(120, 25);
            this.okButton.Text = "OK";
            this.okButton.UseVisualStyleBackColor = true;
            // 
            // skipButton
            // 
            this.skipButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            this.skipButton.Location = new System.Drawing.Point(140, 86);
            this.skipButton.Name = "skipButton";
            this.skipButton.Size = new System.Drawing.Size(120, 25);
            this.skipButton.Text = "Пропустити";
            this.skipButton.UseVisualStyleBackColor = true;
            // 
            // abortButton
            // 
            this.abortButton.DialogResult = System.Windows.Forms.DialogResult.Abort;
            this.abortButton.Location = new System.Drawing.Point(268, 86);
            this.abortButton.Name = "abortButton";
            this.abortButton.Size = new System.Drawing.Size(120, 25);
            this.abortButton.Text = "Перервати";
            this.abortButton.UseVisualStyleBackColor = true;
            // 
            // PasswordDialog
            // 
            this.AcceptButton = this.okButton;
            this.CancelButton = this.skipButton;
            this.ClientSize = new System.Drawing.Size(400, 123);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.fileLabel);
            this.Controls.Add(this.Password);
            this.Controls.Add(this.okButton);
            this.Controls.Add(this.skipButton);
            this.Controls.Add(this.abortButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Name = "PasswordDialog";
            this.Text = "Імпорт сертифіката";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
