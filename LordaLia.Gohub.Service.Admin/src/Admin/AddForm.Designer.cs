namespace LordaLia.Gohub.Service.Admin
{
    partial class AddForm
    {
        private System.ComponentModel.IContainer components = null;
        public System.Windows.Forms.TextBox txtTcpPort;
        public System.Windows.Forms.ComboBox cbxInstanceCertificate;
        public System.Windows.Forms.ComboBox cbxUserCertificate;
        public System.Windows.Forms.TextBox txtPassword;
        public System.Windows.Forms.TextBox txtServer;
        public System.Windows.Forms.Button btnShowInstsCerts;
        public System.Windows.Forms.Button btnImportInstsCert;
        public System.Windows.Forms.Button btnShowUsersCerts;
        public System.Windows.Forms.Button btnImportUsersCert;
        public System.Windows.Forms.Button addButton;
        public System.Windows.Forms.Button editButton;
        private System.Windows.Forms.Label lblTcpPort;
        private System.Windows.Forms.Label lblInstanceCertificate;
        private System.Windows.Forms.Label lblUserCertificate;
        private System.Windows.Forms.Label lblPassword;
        private System.Windows.Forms.Label lblServer;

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
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(AddForm));
            this.lblTcpPort = new System.Windows.Forms.Label();
            this.txtTcpPort = new System.Windows.Forms.TextBox();
            this.lblInstanceCertificate = new System.Windows.Forms.Label();
            this.cbxInstanceCertificate = new System.Windows.Forms.ComboBox();
            this.btnShowInstsCerts = new System.Windows.Forms.Button();
            this.btnImportInstsCert = new System.Windows.Forms.Button();
            this.lblUserCertificate = new System.Windows.Forms.Label();
            this.cbxUserCertificate = new System.Windows.Forms.ComboBox();
            this.btnShowUsersCerts = new System.Windows.Forms.Button();
            this.btnImportUsersCert = new System.Windows.Forms.Button();
            this.lblPassword = new System.Windows.Forms.Label();
            this.txtPassword = new System.Windows.Forms.TextBox();
            this.lblServer = new System.Windows.Forms.Label();
            this.txtServer = new System.Windows.Forms.TextBox();
            this.addButton = new System.Windows.Forms.Button();
            this.editButton = new System.Windows.Forms.Button();
            this.SuspendLayout();
            // 
            // lblTcpPort
            // 
            resources.ApplyResources(this.lblTcpPort, "lblTcpPort");
            this.lblTcpPort.Name = "lblTcpPort";
            // 
            // txtTcpPort
            // 
            resources.ApplyResources(this.txtTcpPort, "txtTcpPort");
            this.txtTcpPort.Name = "txtTcpPort";
            // 
            // lblInstanceCertificate
            // 
            resources.ApplyResources(this.lblInstanceCertificate, "lblInstanceCertificate");
            this.lblInstanceCertificate.Name = "lblInstanceCertificate";
            // 
            // cbxInstanceCertificate
            // 
            this.cbxInstanceCertificate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxInstanceCertificate.DisplayMember = "DisplayMember";
            this.cbxInstanceCertificate.ValueMember = "ValueMember";
            this.cbxInstanceCertificate.DataBindings.Add(new System.Windows.Forms.Binding("DataSource", this._bindingSource, "InstanceCertificates", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            resources.ApplyResources(this.cbxInstanceCertificate, "cbxInstanceCertificate");
            this.cbxInstanceCertificate.Name = "cbxInstanceCertificate";
            // 
            // btnShowInstsCerts
            // 
            resources.ApplyResources(this.btnShowInstsCerts, "btnShowInstsCerts");
            this.btnShowInstsCerts.Name = "btnShowInstsCerts";
            this.btnShowInstsCerts.UseVisualStyleBackColor = true;
            // 
            // btnImportInstsCert
            // 
            resources.ApplyResources(this.btnImportInstsCert, "btnImportInstsCert");
            this.btnImportInstsCert.Name = "btnImportInstsCert";
            this.btnImportInstsCert.UseVisualStyleBackColor = true;
            // 
            // lblUserCertificate
            // 
            resources.ApplyResources(this.lblUserCertificate, "lblUserCertificate");
            this.lblUserCertificate.Name = "lblUserCertificate";
            // 
            // cbxUserCertificate
            // 
            this.cbxUserCertificate.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.cbxUserCertificate.DisplayMember = "DisplayMember";
            this.cbxUserCertificate.ValueMember = "ValueMember";
            this.cbxUserCertificate.DataBindings.Add(new System.Windows.Forms.Binding("DataSource", this._bindingSource, "UserCertificates", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            resources.ApplyResources(this.cbxUserCertificate, "cbxUserCertificate");
            this.cbxUserCertificate.Name = "cbxUserCertificate";
            // 
            // btnShowUsersCerts
            // 
            resources.ApplyResources(this.btnShowUsersCerts, "btnShowUsersCerts");
            this.btnShowUsersCerts.Name = "btnShowUsersCerts";
            this.btnShowUsersCerts.UseVisualStyleBackColor = true;
            // 
            // btnImportUsersCert
            // 
            resources.ApplyResources(this.btnImportUsersCert, "btnImportUsersCert");
            this.btnImportUsersCert.Name = "btnImportUsersCert";
            this.btnImportUsersCert.UseVisualStyleBackColor = true;
            // 
            // lblPassword
            // 
            resources.ApplyResources(this.lblPassword, "lblPassword");
            this.lblPassword.Name = "lblPassword";
            // 
            // txtPassword
            // 
            // The typed password goes to EndPointPassword when the box is left; MainDialog then
            // keeps its hash and shows the hash here.
            this.txtPassword.DataBindings.Add(new System.Windows.Forms.Binding("Text", this._bindingSource, "EndPointPassword", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation));
            this.txtPassword.PasswordChar = '*';
            resources.ApplyResources(this.txtPassword, "txtPassword");
            this.txtPassword.Name = "txtPassword";
            // 
            // lblServer
            // 
            resources.ApplyResources(this.lblServer, "lblServer");
            this.lblServer.Name = "lblServer";
            // 
            // txtServer
            // 
            // Choosing a user certificate sets AsClientHost, which shows here.
            this.txtServer.DataBindings.Add(new System.Windows.Forms.Binding("Text", this._bindingSource, "AsClientHost", true, System.Windows.Forms.DataSourceUpdateMode.OnValidation));
            resources.ApplyResources(this.txtServer, "txtServer");
            this.txtServer.Name = "txtServer";
            // 
            // addButton
            // 
            resources.ApplyResources(this.addButton, "addButton");
            this.addButton.Name = "addButton";
            this.addButton.UseVisualStyleBackColor = true;
            // 
            // editButton
            // 
            resources.ApplyResources(this.editButton, "editButton");
            this.editButton.Name = "editButton";
            this.editButton.UseVisualStyleBackColor = true;
            // 
            // AddForm
            // 
            resources.ApplyResources(this, "$this");
            this.Controls.Add(this.lblTcpPort);
            this.Controls.Add(this.txtTcpPort);
            this.Controls.Add(this.lblInstanceCertificate);
            this.Controls.Add(this.cbxInstanceCertificate);
            this.Controls.Add(this.btnShowInstsCerts);
            this.Controls.Add(this.btnImportInstsCert);
            this.Controls.Add(this.lblUserCertificate);
            this.Controls.Add(this.cbxUserCertificate);
            this.Controls.Add(this.btnShowUsersCerts);
            this.Controls.Add(this.btnImportUsersCert);
            this.Controls.Add(this.lblPassword);
            this.Controls.Add(this.txtPassword);
            this.Controls.Add(this.lblServer);
            this.Controls.Add(this.txtServer);
            this.Controls.Add(this.addButton);
            this.Controls.Add(this.editButton);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.MinimizeBox = false;
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterParent;
            this.Name = "AddForm";
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
