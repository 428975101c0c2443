namespace LordaLia.Gohub.Service.Admin
{
    partial class MainDialog
    {
        private System.ComponentModel.IContainer components;
        private System.Windows.Forms.TextBox textBox1;
        private System.Windows.Forms.Button _applyButton;
        private System.Windows.Forms.Button _acceptButton;
        private System.Windows.Forms.Button _cancelButton;
        private System.Windows.Forms.OpenFileDialog _openPfxDialog;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.Button runServiceBtn;
        private System.Windows.Forms.ToolTip toolTip1;
        private System.Windows.Forms.Button checkConnectionBtn;
        private System.Windows.Forms.DataGridView endpointsTable;
        private System.Windows.Forms.Button btnAdd;
        private System.Windows.Forms.Button btnEdit;
        private System.Windows.Forms.Button btnDel;
        private System.Windows.Forms.BindingSource _bindingSource;
        private System.Windows.Forms.NumericUpDown numPortCsk;
        private System.Windows.Forms.TextBox txtPasswordCsk;
        private System.Windows.Forms.TextBox txtUserCsk;
        private System.Windows.Forms.CheckBox chbUserPortCsk;
        private System.Windows.Forms.TextBox txtServerCsk;
        private System.Windows.Forms.CheckBox chbUseProxy;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.Label label13;
        private System.Windows.Forms.Label label12;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.BindingSource mainDialogBindingSource;
        private System.Windows.Forms.DataGridViewTextBoxColumn Port;
        private System.Windows.Forms.DataGridViewTextBoxColumn usCertColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn apCertColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn Server;
        private System.Windows.Forms.Button langBtn;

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
            this.components = new System.ComponentModel.Container();
            System.Windows.Forms.GroupBox groupBox1;
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(MainDialog));
            this.runServiceBtn = new System.Windows.Forms.Button();
            this._bindingSource = new System.Windows.Forms.BindingSource(this.components);
            this.label8 = new System.Windows.Forms.Label();
            this.label13 = new System.Windows.Forms.Label();
            this.label12 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.numPortCsk = new System.Windows.Forms.NumericUpDown();
            this.txtPasswordCsk = new System.Windows.Forms.TextBox();
            this.txtUserCsk = new System.Windows.Forms.TextBox();
            this.chbUserPortCsk = new System.Windows.Forms.CheckBox();
            this.txtServerCsk = new System.Windows.Forms.TextBox();
            this.label6 = new System.Windows.Forms.Label();
            this.textBox1 = new System.Windows.Forms.TextBox();
            this.chbUseProxy = new System.Windows.Forms.CheckBox();
            this.checkConnectionBtn = new System.Windows.Forms.Button();
            this._applyButton = new System.Windows.Forms.Button();
            this._acceptButton = new System.Windows.Forms.Button();
            this._cancelButton = new System.Windows.Forms.Button();
            this._openPfxDialog = new System.Windows.Forms.OpenFileDialog();
            this.toolTip1 = new System.Windows.Forms.ToolTip(this.components);
            this.endpointsTable = new System.Windows.Forms.DataGridView();
            this.Port = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.usCertColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.apCertColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Server = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.btnAdd = new System.Windows.Forms.Button();
            this.btnEdit = new System.Windows.Forms.Button();
            this.btnDel = new System.Windows.Forms.Button();
            this.langBtn = new System.Windows.Forms.Button();
            this.mainDialogBindingSource = new System.Windows.Forms.BindingSource(this.components);
            groupBox1 = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.GroupBox groupBox3 = new System.Windows.Forms.GroupBox();
            System.Windows.Forms.Label label1 = new System.Windows.Forms.Label();
            groupBox1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this._bindingSource)).BeginInit();
            groupBox3.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPortCsk)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.endpointsTable)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainDialogBindingSource)).BeginInit();
            this.SuspendLayout();
            // 
            // groupBox1
            // 
            groupBox1.Controls.Add(this.runServiceBtn);
            groupBox1.Controls.Add(this.label8);
            resources.ApplyResources(groupBox1, "groupBox1");
            groupBox1.Name = "groupBox1";
            groupBox1.TabStop = false;
            // 
            // runServiceBtn
            // 
            this.runServiceBtn.DataBindings.Add(new System.Windows.Forms.Binding("Text", this._bindingSource, "ServiceControlButtonText", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            this.runServiceBtn.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this._bindingSource, "ServiceControlButtonEnabled", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            resources.ApplyResources(this.runServiceBtn, "runServiceBtn");
            this.runServiceBtn.Name = "runServiceBtn";
            this.runServiceBtn.UseVisualStyleBackColor = true;
            this.runServiceBtn.Click += new System.EventHandler(this.button2_Click);
            // 
            // _bindingSource
            // 
            this._bindingSource.DataSource = typeof(MainDialog);
            // 
            // label8
            // 
            resources.ApplyResources(this.label8, "label8");
            this.label8.DataBindings.Add(new System.Windows.Forms.Binding("Text", this._bindingSource, "ServiceName", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.label8.Name = "label8";
            // 
            // groupBox3
            // 
            groupBox3.Controls.Add(this.label13);
            groupBox3.Controls.Add(this.label12);
            groupBox3.Controls.Add(this.label2);
            groupBox3.Controls.Add(this.numPortCsk);
            groupBox3.Controls.Add(this.txtPasswordCsk);
            groupBox3.Controls.Add(this.txtUserCsk);
            groupBox3.Controls.Add(this.chbUserPortCsk);
            groupBox3.Controls.Add(this.txtServerCsk);
            groupBox3.Controls.Add(this.label6);
            groupBox3.Controls.Add(label1);
            groupBox3.Controls.Add(this.textBox1);
            resources.ApplyResources(groupBox3, "groupBox3");
            groupBox3.Name = "groupBox3";
            groupBox3.TabStop = false;
            // 
            // label13
            // 
            resources.ApplyResources(this.label13, "label13");
            this.label13.Name = "label13";
            // 
            // label12
            // 
            resources.ApplyResources(this.label12, "label12");
            this.label12.Name = "label12";
            // 
            // label2
            // 
            resources.ApplyResources(this.label2, "label2");
            this.label2.Name = "label2";
            // 
            // numPortCsk
            // 
            this.numPortCsk.DataBindings.Add(new System.Windows.Forms.Binding("Value", this._bindingSource, "TcpPortCsk", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.numPortCsk.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this._bindingSource, "ProxyServerAuthorized", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.numPortCsk, "numPortCsk");
            this.numPortCsk.Maximum = new decimal(new int[] {
            65535,
            0,
            0,
            0});
            this.numPortCsk.Name = "numPortCsk";
            // 
            // txtPasswordCsk
            // 
            this.txtPasswordCsk.DataBindings.Add(new System.Windows.Forms.Binding("Text", this._bindingSource, "PasswordCsk", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtPasswordCsk.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this._bindingSource, "ProxyAuthorizedCsk", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.txtPasswordCsk, "txtPasswordCsk");
            this.txtPasswordCsk.Name = "txtPasswordCsk";
            // 
            // txtUserCsk
            // 
            this.txtUserCsk.DataBindings.Add(new System.Windows.Forms.Binding("Text", this._bindingSource, "UserCsk", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtUserCsk.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this._bindingSource, "ProxyAuthorizedCsk", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.txtUserCsk, "txtUserCsk");
            this.txtUserCsk.Name = "txtUserCsk";
            // 
            // chbUserPortCsk
            // 
            resources.ApplyResources(this.chbUserPortCsk, "chbUserPortCsk");
            // Mono's Binding can't turn the bool into a CheckState; Checked takes it as it is.
            this.chbUserPortCsk.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this._bindingSource, "ProxyAuthorizedCsk", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chbUserPortCsk.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this._bindingSource, "ProxyServerAuthorized", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chbUserPortCsk.Name = "chbUserPortCsk";
            this.chbUserPortCsk.UseVisualStyleBackColor = true;
            // 
            // txtServerCsk
            // 
            this.txtServerCsk.DataBindings.Add(new System.Windows.Forms.Binding("Text", this._bindingSource, "ProxyServerCsk", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.txtServerCsk.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this._bindingSource, "ProxyServerAuthorized", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.txtServerCsk, "txtServerCsk");
            this.txtServerCsk.Name = "txtServerCsk";
            // 
            // label6
            // 
            resources.ApplyResources(this.label6, "label6");
            this.label6.Name = "label6";
            // 
            // label1
            // 
            resources.ApplyResources(label1, "label1");
            label1.Name = "label1";
            // 
            // textBox1
            // 
            this.textBox1.DataBindings.Add(new System.Windows.Forms.Binding("Text", this._bindingSource, "CAServer", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            resources.ApplyResources(this.textBox1, "textBox1");
            this.textBox1.Name = "textBox1";
            this.textBox1.KeyDown += new System.Windows.Forms.KeyEventHandler(this.CommitControlText);
            // 
            // chbUseProxy
            // 
            resources.ApplyResources(this.chbUseProxy, "chbUseProxy");
            this.chbUseProxy.DataBindings.Add(new System.Windows.Forms.Binding("Checked", this._bindingSource, "UseDefaultWebProxy", true, System.Windows.Forms.DataSourceUpdateMode.OnPropertyChanged));
            this.chbUseProxy.Name = "chbUseProxy";
            this.chbUseProxy.UseVisualStyleBackColor = true;
            // 
            // checkConnectionBtn
            // 
            this.checkConnectionBtn.DialogResult = System.Windows.Forms.DialogResult.None;
            resources.ApplyResources(this.checkConnectionBtn, "checkConnectionBtn");
            this.checkConnectionBtn.Name = "checkConnectionBtn";
            this.toolTip1.SetToolTip(this.checkConnectionBtn, resources.GetString("checkConnectionBtn.ToolTip"));
            this.checkConnectionBtn.UseVisualStyleBackColor = true;
            this.checkConnectionBtn.Click += new System.EventHandler(this.checkConnectionBtn_Click);
            // 
            // _applyButton
            // 
            this._applyButton.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this._bindingSource, "ApplyEnabled", true, System.Windows.Forms.DataSourceUpdateMode.Never, null, "C2"));
            resources.ApplyResources(this._applyButton, "_applyButton");
            this._applyButton.Name = "_applyButton";
            this.toolTip1.SetToolTip(this._applyButton, resources.GetString("_applyButton.ToolTip"));
            this._applyButton.UseVisualStyleBackColor = true;
            this._applyButton.Click += new System.EventHandler(this._applyButton_Click);
            // 
            // _acceptButton
            // 
            this._acceptButton.DataBindings.Add(new System.Windows.Forms.Binding("Enabled", this._bindingSource, "AcceptEnabled", true, System.Windows.Forms.DataSourceUpdateMode.Never));
            resources.ApplyResources(this._acceptButton, "_acceptButton");
            this._acceptButton.Name = "_acceptButton";
            this.toolTip1.SetToolTip(this._acceptButton, resources.GetString("_acceptButton.ToolTip"));
            this._acceptButton.UseVisualStyleBackColor = true;
            this._acceptButton.Click += new System.EventHandler(this._acceptButton_Click);
            // 
            // _cancelButton
            // 
            this._cancelButton.DialogResult = System.Windows.Forms.DialogResult.Cancel;
            resources.ApplyResources(this._cancelButton, "_cancelButton");
            this._cancelButton.Name = "_cancelButton";
            this.toolTip1.SetToolTip(this._cancelButton, resources.GetString("_cancelButton.ToolTip"));
            this._cancelButton.UseVisualStyleBackColor = true;
            this._cancelButton.Click += new System.EventHandler(this._cancelButton_Click);
            // 
            // _openPfxDialog
            // 
            this._openPfxDialog.DefaultExt = "pfx";
            resources.ApplyResources(this._openPfxDialog, "_openPfxDialog");
            this._openPfxDialog.Multiselect = true;
            // 
            // endpointsTable
            // 
            this.endpointsTable.AllowUserToAddRows = false;
            this.endpointsTable.AllowUserToDeleteRows = false;
            this.endpointsTable.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.endpointsTable.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.endpointsTable.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.Port,
            this.usCertColumn,
            this.apCertColumn,
            this.Server});
            resources.ApplyResources(this.endpointsTable, "endpointsTable");
            this.endpointsTable.Name = "endpointsTable";
            this.endpointsTable.RowHeadersWidthSizeMode = System.Windows.Forms.DataGridViewRowHeadersWidthSizeMode.DisableResizing;
            this.endpointsTable.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            // 
            // Port
            // 
            this.Port.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.Port, "Port");
            this.Port.MaxInputLength = 65535;
            this.Port.Name = "Port";
            this.Port.ReadOnly = true;
            // 
            // usCertColumn
            // 
            this.usCertColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.usCertColumn, "usCertColumn");
            this.usCertColumn.Name = "usCertColumn";
            this.usCertColumn.ReadOnly = true;
            this.usCertColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // apCertColumn
            // 
            this.apCertColumn.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            resources.ApplyResources(this.apCertColumn, "apCertColumn");
            this.apCertColumn.Name = "apCertColumn";
            this.apCertColumn.ReadOnly = true;
            // 
            // Server
            // 
            this.Server.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.AllCells;
            resources.ApplyResources(this.Server, "Server");
            this.Server.Name = "Server";
            this.Server.ReadOnly = true;
            // 
            // btnAdd
            // 
            resources.ApplyResources(this.btnAdd, "btnAdd");
            this.btnAdd.Name = "btnAdd";
            this.btnAdd.UseVisualStyleBackColor = true;
            this.btnAdd.Click += new System.EventHandler(this.btnAdd_Click);
            // 
            // btnEdit
            // 
            resources.ApplyResources(this.btnEdit, "btnEdit");
            this.btnEdit.Name = "btnEdit";
            this.btnEdit.UseVisualStyleBackColor = true;
            this.btnEdit.Click += new System.EventHandler(this.btnEdit_Click);
            // 
            // btnDel
            // 
            resources.ApplyResources(this.btnDel, "btnDel");
            this.btnDel.Name = "btnDel";
            this.btnDel.UseVisualStyleBackColor = true;
            this.btnDel.Click += new System.EventHandler(this.btnDel_Click);
            // 
            // langBtn
            // 
            resources.ApplyResources(this.langBtn, "langBtn");
            this.langBtn.Name = "langBtn";
            this.langBtn.UseVisualStyleBackColor = true;
            this.langBtn.Click += new System.EventHandler(this.langBtn_Click);
            // 
            // mainDialogBindingSource
            // 
            this.mainDialogBindingSource.DataSource = typeof(MainDialog);
            // 
            // MainDialog
            // 
            resources.ApplyResources(this, "$this");
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.CancelButton = this._cancelButton;
            this.Controls.Add(this.langBtn);
            this.Controls.Add(this.checkConnectionBtn);
            this.Controls.Add(this.btnDel);
            this.Controls.Add(this.btnEdit);
            this.Controls.Add(this.btnAdd);
            this.Controls.Add(this.endpointsTable);
            this.Controls.Add(this._cancelButton);
            this.Controls.Add(this.chbUseProxy);
            this.Controls.Add(this._acceptButton);
            this.Controls.Add(this._applyButton);
            this.Controls.Add(groupBox3);
            this.Controls.Add(groupBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedDialog;
            this.MaximizeBox = false;
            this.Name = "MainDialog";
            this.Shown += new System.EventHandler(this.MainDialog_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.MainDialog_FormClosing);
            groupBox1.ResumeLayout(false);
            groupBox1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this._bindingSource)).EndInit();
            groupBox3.ResumeLayout(false);
            groupBox3.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.numPortCsk)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.endpointsTable)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.mainDialogBindingSource)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
