namespace Cobasb101Stub
{
    partial class frmMain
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
            this.components = new System.ComponentModel.Container();
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(frmMain));
            System.Windows.Forms.DataGridViewCellStyle headerStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle cellStyle = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle rowHeaderStyle = new System.Windows.Forms.DataGridViewCellStyle();
            this.status = new System.Windows.Forms.StatusStrip();
            this.toolStripStatusLabel1 = new System.Windows.Forms.ToolStripStatusLabel();
            this.txtSent = new System.Windows.Forms.RichTextBox();
            this.button3 = new System.Windows.Forms.Button();
            this.txtReceived = new System.Windows.Forms.RichTextBox();
            this.MenuStrip = new System.Windows.Forms.MenuStrip();
            this.comPortToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.messagesToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.forceUploadToolStripMenuItem1 = new System.Windows.Forms.ToolStripMenuItem();
            this.moveHeldToOutBoxToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.optionsToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.connecttoCOMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.disconnectFromCOMToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.helpToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.aboutToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.cToolStripMenuItem = new System.Windows.Forms.ToolStripMenuItem();
            this.dataSet1 = new System.Data.DataSet();
            this.txtLog = new System.Windows.Forms.RichTextBox();
            this.lblLog = new System.Windows.Forms.Label();
            this.lblReceived = new System.Windows.Forms.Label();
            this.label1 = new System.Windows.Forms.Label();
            this.label2 = new System.Windows.Forms.Label();
            this.txtActivationGUID = new System.Windows.Forms.TextBox();
            this.linkSupport = new System.Windows.Forms.LinkLabel();
            this.imageList1 = new System.Windows.Forms.ImageList(this.components);
            this.imgOnline = new System.Windows.Forms.PictureBox();
            this.imgOffline = new System.Windows.Forms.PictureBox();
            this.label8 = new System.Windows.Forms.Label();
            this.pictureBox1 = new System.Windows.Forms.PictureBox();
            this.imgDeviceActivity = new System.Windows.Forms.PictureBox();
            this.label6 = new System.Windows.Forms.Label();
            this.pictureBox3 = new System.Windows.Forms.PictureBox();
            this.label7 = new System.Windows.Forms.Label();
            this.txtProcessed = new System.Windows.Forms.RichTextBox();
            this.butClearProccessed = new System.Windows.Forms.Button();
            this.butClearLog = new System.Windows.Forms.Button();
            this.linkClearingHouse = new System.Windows.Forms.LinkLabel();
            this.gridAssociatedDevices = new System.Windows.Forms.DataGridView();
            this.serialIDDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.registeredDataGridViewTextBoxColumn = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.EDI = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.dataGridViewButtonColumn1 = new System.Windows.Forms.DataGridViewLinkColumn();
            this.dsAssociatedDevices = new System.Data.DataSet();
            this.AssociatedDevices = new System.Data.DataTable();
            this.dcSerialId = new System.Data.DataColumn();
            this.dcRegistered = new System.Data.DataColumn();
            this.link = new System.Data.DataColumn();
            this.dcEDI = new System.Data.DataColumn();
            this.label10 = new System.Windows.Forms.Label();
            this.butRefreshAssociations = new System.Windows.Forms.Button();
            this.pictureBox4 = new System.Windows.Forms.PictureBox();
            this.panel1 = new System.Windows.Forms.Panel();
            this.picInvalidHelp = new System.Windows.Forms.PictureBox();
            this.picErrorsHelp = new System.Windows.Forms.PictureBox();
            this.butHeldToOut = new System.Windows.Forms.Button();
            this.picHeldHelp = new System.Windows.Forms.PictureBox();
            this.butHeldFolder = new System.Windows.Forms.Button();
            this.txtHeldCount = new System.Windows.Forms.TextBox();
            this.label9 = new System.Windows.Forms.Label();
            this.butErrorFolder = new System.Windows.Forms.Button();
            this.butInvalidFolder = new System.Windows.Forms.Button();
            this.butUpload = new System.Windows.Forms.Button();
            this.txtErrorCount = new System.Windows.Forms.TextBox();
            this.label5 = new System.Windows.Forms.Label();
            this.label4 = new System.Windows.Forms.Label();
            this.label3 = new System.Windows.Forms.Label();
            this.txtInvalidCount = new System.Windows.Forms.TextBox();
            this.txtOutboxCount = new System.Windows.Forms.TextBox();
            this._ACK_R011 = new _ACK_R01();
            this._ACK_R012 = new _ACK_R01();
            this.status.SuspendLayout();
            this.MenuStrip.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgOnline)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgOffline)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgDeviceActivity)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridAssociatedDevices)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsAssociatedDevices)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.AssociatedDevices)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).BeginInit();
            this.panel1.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picInvalidHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picErrorsHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHeldHelp)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._ACK_R011)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this._ACK_R012)).BeginInit();
            this.SuspendLayout();
            // 
            // status
            // 
            this.status.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.toolStripStatusLabel1});
            this.status.Location = new System.Drawing.Point(0, 416);
            this.status.Name = "status";
            this.status.Size = new System.Drawing.Size(847, 22);
            this.status.TabIndex = 7;
            this.status.Text = "statusStrip1";
            // 
            // toolStripStatusLabel1
            // 
            this.toolStripStatusLabel1.BackColor = System.Drawing.SystemColors.ButtonFace;
            this.toolStripStatusLabel1.Name = "toolStripStatusLabel1";
            this.toolStripStatusLabel1.Size = new System.Drawing.Size(79, 17);
            this.toolStripStatusLabel1.Text = "Disconnected";
            // 
            // txtSent
            // 
            this.txtSent.Location = new System.Drawing.Point(12, 488);
            this.txtSent.Name = "txtSent";
            this.txtSent.Size = new System.Drawing.Size(413, 67);
            this.txtSent.TabIndex = 8;
            this.txtSent.Text = "";
            this.txtSent.Visible = false;
            // 
            // button3
            // 
            this.button3.Location = new System.Drawing.Point(440, 516);
            this.button3.Name = "button3";
            this.button3.Size = new System.Drawing.Size(78, 23);
            this.button3.TabIndex = 9;
            this.button3.Text = "Send";
            this.button3.UseVisualStyleBackColor = true;
            this.button3.Visible = false;
            this.button3.Click += new System.EventHandler(this.button3_Click);
            // 
            // txtReceived
            // 
            this.txtReceived.Location = new System.Drawing.Point(9, 558);
            this.txtReceived.Name = "txtReceived";
            this.txtReceived.Size = new System.Drawing.Size(587, 100);
            this.txtReceived.TabIndex = 11;
            this.txtReceived.Text = "";
            // 
            // MenuStrip
            // 
            this.MenuStrip.Items.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.comPortToolStripMenuItem,
            this.messagesToolStripMenuItem,
            this.optionsToolStripMenuItem,
            this.helpToolStripMenuItem});
            this.MenuStrip.Location = new System.Drawing.Point(0, 0);
            this.MenuStrip.Name = "MenuStrip";
            this.MenuStrip.Size = new System.Drawing.Size(847, 24);
            this.MenuStrip.TabIndex = 14;
            this.MenuStrip.Text = "menuStrip1";
            // 
            // comPortToolStripMenuItem
            // 
            this.comPortToolStripMenuItem.Name = "comPortToolStripMenuItem";
            this.comPortToolStripMenuItem.Size = new System.Drawing.Size(72, 20);
            this.comPortToolStripMenuItem.Text = "COM Port";
            // 
            // messagesToolStripMenuItem
            // 
            this.messagesToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.forceUploadToolStripMenuItem1,
            this.moveHeldToOutBoxToolStripMenuItem});
            this.messagesToolStripMenuItem.Name = "messagesToolStripMenuItem";
            this.messagesToolStripMenuItem.Size = new System.Drawing.Size(70, 20);
            this.messagesToolStripMenuItem.Text = "Messages";
            // 
            // forceUploadToolStripMenuItem1
            // 
            this.forceUploadToolStripMenuItem1.Name = "forceUploadToolStripMenuItem1";
            this.forceUploadToolStripMenuItem1.Size = new System.Drawing.Size(188, 22);
            this.forceUploadToolStripMenuItem1.Text = "Force Upload";
            this.forceUploadToolStripMenuItem1.Click += new System.EventHandler(this.forceUploadToolStripMenuItem1_Click);
            // 
            // moveHeldToOutBoxToolStripMenuItem
            // 
            this.moveHeldToOutBoxToolStripMenuItem.Name = "moveHeldToOutBoxToolStripMenuItem";
            this.moveHeldToOutBoxToolStripMenuItem.Size = new System.Drawing.Size(188, 22);
            this.moveHeldToOutBoxToolStripMenuItem.Text = "Move Held to OutBox";
            this.moveHeldToOutBoxToolStripMenuItem.Click += new System.EventHandler(this.moveHeldToOutBoxToolStripMenuItem_Click);
            // 
            // optionsToolStripMenuItem
            // 
            this.optionsToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.connecttoCOMToolStripMenuItem,
            this.disconnectFromCOMToolStripMenuItem});
            this.optionsToolStripMenuItem.Name = "optionsToolStripMenuItem";
            this.optionsToolStripMenuItem.Size = new System.Drawing.Size(61, 20);
            this.optionsToolStripMenuItem.Text = "Options";
            this.optionsToolStripMenuItem.Visible = false;
            // 
            // connecttoCOMToolStripMenuItem
            // 
            this.connecttoCOMToolStripMenuItem.Name = "connecttoCOMToolStripMenuItem";
            this.connecttoCOMToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.connecttoCOMToolStripMenuItem.Text = "Connect to COM";
            this.connecttoCOMToolStripMenuItem.Click += new System.EventHandler(this.connecttoCOMToolStripMenuItem_Click);
            // 
            // disconnectFromCOMToolStripMenuItem
            // 
            this.disconnectFromCOMToolStripMenuItem.Name = "disconnectFromCOMToolStripMenuItem";
            this.disconnectFromCOMToolStripMenuItem.Size = new System.Drawing.Size(193, 22);
            this.disconnectFromCOMToolStripMenuItem.Text = "Disconnect from COM";
            this.disconnectFromCOMToolStripMenuItem.Click += new System.EventHandler(this.disconnectFromCOMToolStripMenuItem_Click);
            // 
            // helpToolStripMenuItem
            // 
            this.helpToolStripMenuItem.DropDownItems.AddRange(new System.Windows.Forms.ToolStripItem[] {
            this.aboutToolStripMenuItem,
            this.cToolStripMenuItem});
            this.helpToolStripMenuItem.Name = "helpToolStripMenuItem";
            this.helpToolStripMenuItem.Size = new System.Drawing.Size(44, 20);
            this.helpToolStripMenuItem.Text = "Help";
            // 
            // aboutToolStripMenuItem
            // 
            this.aboutToolStripMenuItem.Name = "aboutToolStripMenuItem";
            this.aboutToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.aboutToolStripMenuItem.Text = "About";
            this.aboutToolStripMenuItem.Click += new System.EventHandler(this.aboutToolStripMenuItem_Click);
            // 
            // cToolStripMenuItem
            // 
            this.cToolStripMenuItem.Name = "cToolStripMenuItem";
            this.cToolStripMenuItem.Size = new System.Drawing.Size(170, 22);
            this.cToolStripMenuItem.Text = "Check for updates";
            this.cToolStripMenuItem.Click += new System.EventHandler(this.cToolStripMenuItem_Click);
            // 
            // dataSet1
            // 
            this.dataSet1.DataSetName = "NewDataSet";
            // 
            // txtLog
            // 
            this.txtLog.CausesValidation = false;
            this.txtLog.Location = new System.Drawing.Point(5, 260);
            this.txtLog.Name = "txtLog";
            this.txtLog.Size = new System.Drawing.Size(513, 138);
            this.txtLog.TabIndex = 15;
            this.txtLog.Text = "";
            // 
            // lblLog
            // 
            this.lblLog.AutoSize = true;
            this.lblLog.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.lblLog.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.lblLog.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.lblLog.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.lblLog.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.lblLog.Image = ((System.Drawing.Image)(resources.GetObject("lblLog.Image")));
            this.lblLog.Location = new System.Drawing.Point(6, 234);
            this.lblLog.MinimumSize = new System.Drawing.Size(513, 25);
            this.lblLog.Name = "lblLog";
            this.lblLog.Size = new System.Drawing.Size(513, 25);
            this.lblLog.TabIndex = 16;
            this.lblLog.Text = "  Log";
            this.lblLog.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // lblReceived
            // 
            this.lblReceived.AutoSize = true;
            this.lblReceived.ForeColor = System.Drawing.Color.White;
            this.lblReceived.Location = new System.Drawing.Point(9, 542);
            this.lblReceived.Name = "lblReceived";
            this.lblReceived.Size = new System.Drawing.Size(53, 13);
            this.lblReceived.TabIndex = 17;
            this.lblReceived.Text = "Received";
            this.lblReceived.Visible = false;
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.ForeColor = System.Drawing.Color.White;
            this.label1.Location = new System.Drawing.Point(12, 472);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(29, 13);
            this.label1.TabIndex = 18;
            this.label1.Text = "Sent";
            this.label1.Visible = false;
            // 
            // label2
            // 
            this.label2.AutoSize = true;
            this.label2.BackColor = System.Drawing.Color.Transparent;
            this.label2.ForeColor = System.Drawing.Color.White;
            this.label2.Location = new System.Drawing.Point(554, 60);
            this.label2.Name = "label2";
            this.label2.Size = new System.Drawing.Size(46, 13);
            this.label2.TabIndex = 19;
            this.label2.Text = "Seat ID:";
            // 
            // txtActivationGUID
            // 
            this.txtActivationGUID.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(71)))), ((int)(((byte)(119)))), ((int)(((byte)(171)))));
            this.txtActivationGUID.BorderStyle = System.Windows.Forms.BorderStyle.None;
            this.txtActivationGUID.CausesValidation = false;
            this.txtActivationGUID.ForeColor = System.Drawing.Color.White;
            this.txtActivationGUID.Location = new System.Drawing.Point(597, 60);
            this.txtActivationGUID.Name = "txtActivationGUID";
            this.txtActivationGUID.ReadOnly = true;
            this.txtActivationGUID.Size = new System.Drawing.Size(50, 13);
            this.txtActivationGUID.TabIndex = 20;
            this.txtActivationGUID.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // linkSupport
            // 
            this.linkSupport.AutoSize = true;
            this.linkSupport.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.linkSupport.LinkColor = System.Drawing.Color.Black;
            this.linkSupport.Location = new System.Drawing.Point(752, 4);
            this.linkSupport.Name = "linkSupport";
            this.linkSupport.Size = new System.Drawing.Size(86, 17);
            this.linkSupport.TabIndex = 21;
            this.linkSupport.TabStop = true;
            this.linkSupport.Text = "Contact Support";
            this.linkSupport.UseCompatibleTextRendering = true;
            this.linkSupport.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkSupport_LinkClicked);
            // 
            // imageList1
            // 
            this.imageList1.ImageStream = ((System.Windows.Forms.ImageListStreamer)(resources.GetObject("imageList1.ImageStream")));
            this.imageList1.TransparentColor = System.Drawing.Color.Transparent;
            this.imageList1.Images.SetKeyName(0, "onlineM.png");
            this.imageList1.Images.SetKeyName(1, "offlineM.png");
            // 
            // imgOnline
            // 
            this.imgOnline.BackColor = System.Drawing.Color.Transparent;
            this.imgOnline.Image = ((System.Drawing.Image)(resources.GetObject("imgOnline.Image")));
            this.imgOnline.Location = new System.Drawing.Point(112, 27);
            this.imgOnline.Name = "imgOnline";
            this.imgOnline.Size = new System.Drawing.Size(26, 24);
            this.imgOnline.TabIndex = 31;
            this.imgOnline.TabStop = false;
            // 
            // imgOffline
            // 
            this.imgOffline.BackColor = System.Drawing.Color.Transparent;
            this.imgOffline.Image = ((System.Drawing.Image)(resources.GetObject("imgOffline.Image")));
            this.imgOffline.Location = new System.Drawing.Point(112, 27);
            this.imgOffline.Name = "imgOffline";
            this.imgOffline.Size = new System.Drawing.Size(26, 24);
            this.imgOffline.TabIndex = 32;
            this.imgOffline.TabStop = false;
            // 
            // label8
            // 
            this.label8.AutoSize = true;
            this.label8.BackColor = System.Drawing.Color.Transparent;
            this.label8.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label8.ForeColor = System.Drawing.Color.White;
            this.label8.Location = new System.Drawing.Point(3, 33);
            this.label8.Name = "label8";
            this.label8.Size = new System.Drawing.Size(109, 15);
            this.label8.TabIndex = 33;
            this.label8.Text = "Server Connectivity";
            // 
            // pictureBox1
            // 
            this.pictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox1.Image")));
            this.pictureBox1.Location = new System.Drawing.Point(679, 27);
            this.pictureBox1.Name = "pictureBox1";
            this.pictureBox1.Size = new System.Drawing.Size(168, 50);
            this.pictureBox1.TabIndex = 34;
            this.pictureBox1.TabStop = false;
            // 
            // imgDeviceActivity
            // 
            this.imgDeviceActivity.BackColor = System.Drawing.Color.Transparent;
            this.imgDeviceActivity.Image = ((System.Drawing.Image)(resources.GetObject("imgDeviceActivity.Image")));
            this.imgDeviceActivity.Location = new System.Drawing.Point(296, 27);
            this.imgDeviceActivity.Name = "imgDeviceActivity";
            this.imgDeviceActivity.Size = new System.Drawing.Size(26, 24);
            this.imgDeviceActivity.TabIndex = 37;
            this.imgDeviceActivity.TabStop = false;
            this.imgDeviceActivity.Visible = false;
            // 
            // label6
            // 
            this.label6.AutoSize = true;
            this.label6.BackColor = System.Drawing.Color.Transparent;
            this.label6.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label6.ForeColor = System.Drawing.Color.White;
            this.label6.Location = new System.Drawing.Point(180, 33);
            this.label6.Name = "label6";
            this.label6.Size = new System.Drawing.Size(82, 15);
            this.label6.TabIndex = 38;
            this.label6.Text = "Device Activity";
            this.label6.Visible = false;
            // 
            // pictureBox3
            // 
            this.pictureBox3.BackColor = System.Drawing.Color.Transparent;
            this.pictureBox3.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox3.Image")));
            this.pictureBox3.Location = new System.Drawing.Point(264, 27);
            this.pictureBox3.Name = "pictureBox3";
            this.pictureBox3.Size = new System.Drawing.Size(26, 24);
            this.pictureBox3.TabIndex = 39;
            this.pictureBox3.TabStop = false;
            this.pictureBox3.Visible = false;
            // 
            // label7
            // 
            this.label7.AutoSize = true;
            this.label7.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(224)))), ((int)(((byte)(224)))), ((int)(((byte)(224)))));
            this.label7.BorderStyle = System.Windows.Forms.BorderStyle.Fixed3D;
            this.label7.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.label7.Font = new System.Drawing.Font("Arial", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label7.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(0)))), ((int)(((byte)(0)))), ((int)(((byte)(64)))));
            this.label7.Image = ((System.Drawing.Image)(resources.GetObject("label7.Image")));
            this.label7.Location = new System.Drawing.Point(6, 84);
            this.label7.MinimumSize = new System.Drawing.Size(513, 25);
            this.label7.Name = "label7";
            this.label7.Size = new System.Drawing.Size(513, 25);
            this.label7.TabIndex = 40;
            this.label7.Text = "Records Processed";
            this.label7.TextAlign = System.Drawing.ContentAlignment.MiddleLeft;
            // 
            // txtProcessed
            // 
            this.txtProcessed.CausesValidation = false;
            this.txtProcessed.Location = new System.Drawing.Point(5, 110);
            this.txtProcessed.Name = "txtProcessed";
            this.txtProcessed.Size = new System.Drawing.Size(513, 121);
            this.txtProcessed.TabIndex = 41;
            this.txtProcessed.Text = "";
            // 
            // butClearProccessed
            // 
            this.butClearProccessed.BackColor = System.Drawing.Color.White;
            this.butClearProccessed.CausesValidation = false;
            this.butClearProccessed.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.butClearProccessed.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.butClearProccessed.Location = new System.Drawing.Point(470, 86);
            this.butClearProccessed.Margin = new System.Windows.Forms.Padding(0);
            this.butClearProccessed.Name = "butClearProccessed";
            this.butClearProccessed.Size = new System.Drawing.Size(48, 22);
            this.butClearProccessed.TabIndex = 42;
            this.butClearProccessed.Text = "Clear";
            this.butClearProccessed.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.butClearProccessed.UseVisualStyleBackColor = false;
            this.butClearProccessed.Click += new System.EventHandler(this.butClearProccessed_Click);
            // 
            // butClearLog
            // 
            this.butClearLog.BackColor = System.Drawing.Color.White;
            this.butClearLog.CausesValidation = false;
            this.butClearLog.FlatStyle = System.Windows.Forms.FlatStyle.Popup;
            this.butClearLog.Font = new System.Drawing.Font("Microsoft Sans Serif", 7F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.butClearLog.Location = new System.Drawing.Point(471, 236);
            this.butClearLog.Margin = new System.Windows.Forms.Padding(0);
            this.butClearLog.Name = "butClearLog";
            this.butClearLog.Size = new System.Drawing.Size(47, 22);
            this.butClearLog.TabIndex = 43;
            this.butClearLog.Text = "Clear";
            this.butClearLog.TextAlign = System.Drawing.ContentAlignment.TopCenter;
            this.butClearLog.UseVisualStyleBackColor = false;
            this.butClearLog.Click += new System.EventHandler(this.butClearLog_Click);
            // 
            // linkClearingHouse
            // 
            this.linkClearingHouse.AutoSize = true;
            this.linkClearingHouse.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.linkClearingHouse.LinkColor = System.Drawing.Color.Black;
            this.linkClearingHouse.Location = new System.Drawing.Point(639, 4);
            this.linkClearingHouse.Name = "linkClearingHouse";
            this.linkClearingHouse.Size = new System.Drawing.Size(97, 17);
            this.linkClearingHouse.TabIndex = 49;
            this.linkClearingHouse.TabStop = true;
            this.linkClearingHouse.Text = "Web Administrator";
            this.linkClearingHouse.UseCompatibleTextRendering = true;
            this.linkClearingHouse.LinkClicked += new System.Windows.Forms.LinkLabelLinkClickedEventHandler(this.linkClearingHouse_LinkClicked);
            // 
            // gridAssociatedDevices
            // 
            this.gridAssociatedDevices.AllowUserToAddRows = false;
            this.gridAssociatedDevices.AllowUserToDeleteRows = false;
            this.gridAssociatedDevices.AutoGenerateColumns = false;
            this.gridAssociatedDevices.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.gridAssociatedDevices.BackgroundColor = System.Drawing.SystemColors.Window;
            this.gridAssociatedDevices.CausesValidation = false;
            headerStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            headerStyle.BackColor = System.Drawing.SystemColors.Control;
            headerStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            headerStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            headerStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            headerStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            headerStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridAssociatedDevices.ColumnHeadersDefaultCellStyle = headerStyle;
            this.gridAssociatedDevices.ColumnHeadersHeight = 24;
            this.gridAssociatedDevices.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.serialIDDataGridViewTextBoxColumn,
            this.registeredDataGridViewTextBoxColumn,
            this.EDI,
            this.dataGridViewButtonColumn1});
            this.gridAssociatedDevices.DataMember = "AssociatedDevices";
            this.gridAssociatedDevices.DataSource = this.dsAssociatedDevices;
            cellStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            cellStyle.BackColor = System.Drawing.SystemColors.Window;
            cellStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            cellStyle.ForeColor = System.Drawing.SystemColors.ControlText;
            cellStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            cellStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            cellStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.gridAssociatedDevices.DefaultCellStyle = cellStyle;
            this.gridAssociatedDevices.Location = new System.Drawing.Point(525, 299);
            this.gridAssociatedDevices.MultiSelect = false;
            this.gridAssociatedDevices.Name = "gridAssociatedDevices";
            this.gridAssociatedDevices.ReadOnly = true;
            rowHeaderStyle.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            rowHeaderStyle.BackColor = System.Drawing.SystemColors.Control;
            rowHeaderStyle.Font = new System.Drawing.Font("Microsoft Sans Serif", 8.25F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            rowHeaderStyle.ForeColor = System.Drawing.SystemColors.WindowText;
            rowHeaderStyle.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            rowHeaderStyle.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            rowHeaderStyle.WrapMode = System.Windows.Forms.DataGridViewTriState.True;
            this.gridAssociatedDevices.RowHeadersDefaultCellStyle = rowHeaderStyle;
            this.gridAssociatedDevices.RowHeadersVisible = false;
            this.gridAssociatedDevices.SelectionMode = System.Windows.Forms.DataGridViewSelectionMode.FullRowSelect;
            this.gridAssociatedDevices.Size = new System.Drawing.Size(319, 99);
            this.gridAssociatedDevices.TabIndex = 50;
            this.gridAssociatedDevices.TabStop = false;
            this.gridAssociatedDevices.CellClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.gridAssociatedDevices_CellClick);
            // 
            // serialIDDataGridViewTextBoxColumn
            // 
            this.serialIDDataGridViewTextBoxColumn.DataPropertyName = "SerialID";
            this.serialIDDataGridViewTextBoxColumn.FillWeight = 64.56396F;
            this.serialIDDataGridViewTextBoxColumn.HeaderText = "SerialID";
            this.serialIDDataGridViewTextBoxColumn.MinimumWidth = 65;
            this.serialIDDataGridViewTextBoxColumn.Name = "serialIDDataGridViewTextBoxColumn";
            this.serialIDDataGridViewTextBoxColumn.ReadOnly = true;
            this.serialIDDataGridViewTextBoxColumn.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // registeredDataGridViewTextBoxColumn
            // 
            this.registeredDataGridViewTextBoxColumn.DataPropertyName = "Registered";
            this.registeredDataGridViewTextBoxColumn.FillWeight = 130.4316F;
            this.registeredDataGridViewTextBoxColumn.HeaderText = "Registered To";
            this.registeredDataGridViewTextBoxColumn.MinimumWidth = 100;
            this.registeredDataGridViewTextBoxColumn.Name = "registeredDataGridViewTextBoxColumn";
            this.registeredDataGridViewTextBoxColumn.ReadOnly = true;
            // 
            // EDI
            // 
            this.EDI.DataPropertyName = "EDI";
            this.EDI.HeaderText = "EDI";
            this.EDI.Name = "EDI";
            this.EDI.ReadOnly = true;
            // 
            // dataGridViewButtonColumn1
            // 
            this.dataGridViewButtonColumn1.DataPropertyName = "Link";
            this.dataGridViewButtonColumn1.FillWeight = 28.14653F;
            this.dataGridViewButtonColumn1.HeaderText = "";
            this.dataGridViewButtonColumn1.MinimumWidth = 65;
            this.dataGridViewButtonColumn1.Name = "dataGridViewButtonColumn1";
            this.dataGridViewButtonColumn1.ReadOnly = true;
            this.dataGridViewButtonColumn1.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            // 
            // dsAssociatedDevices
            // 
            this.dsAssociatedDevices.DataSetName = "AssociatedDevices";
            this.dsAssociatedDevices.Tables.AddRange(new System.Data.DataTable[] {
            this.AssociatedDevices});
            // 
            // AssociatedDevices
            // 
            this.AssociatedDevices.Columns.AddRange(new System.Data.DataColumn[] {
            this.dcSerialId,
            this.dcRegistered,
            this.link,
            this.dcEDI});
            this.AssociatedDevices.TableName = "AssociatedDevices";
            // 
            // dcSerialId
            // 
            this.dcSerialId.ColumnName = "SerialID";
            // 
            // dcRegistered
            // 
            this.dcRegistered.ColumnName = "Registered";
            // 
            // link
            // 
            this.link.Caption = "Link";
            this.link.ColumnName = "Link";
            // 
            // dcEDI
            // 
            this.dcEDI.Caption = "EDI";
            this.dcEDI.ColumnName = "EDI";
            // 
            // label10
            // 
            this.label10.AutoSize = true;
            this.label10.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label10.ForeColor = System.Drawing.Color.White;
            this.label10.Location = new System.Drawing.Point(525, 281);
            this.label10.Name = "label10";
            this.label10.Size = new System.Drawing.Size(112, 15);
            this.label10.TabIndex = 51;
            this.label10.Text = "Associated Devices";
            // 
            // butRefreshAssociations
            // 
            this.butRefreshAssociations.BackColor = System.Drawing.Color.Transparent;
            this.butRefreshAssociations.CausesValidation = false;
            this.butRefreshAssociations.ForeColor = System.Drawing.Color.Transparent;
            this.butRefreshAssociations.Image = ((System.Drawing.Image)(resources.GetObject("butRefreshAssociations.Image")));
            this.butRefreshAssociations.Location = new System.Drawing.Point(818, 299);
            this.butRefreshAssociations.Name = "butRefreshAssociations";
            this.butRefreshAssociations.Size = new System.Drawing.Size(26, 24);
            this.butRefreshAssociations.TabIndex = 52;
            this.butRefreshAssociations.Tag = "";
            this.butRefreshAssociations.UseVisualStyleBackColor = false;
            this.butRefreshAssociations.Click += new System.EventHandler(this.butRefreshAssociations_Click);
            // 
            // pictureBox4
            // 
            this.pictureBox4.Image = ((System.Drawing.Image)(resources.GetObject("pictureBox4.Image")));
            this.pictureBox4.Location = new System.Drawing.Point(726, 103);
            this.pictureBox4.Name = "pictureBox4";
            this.pictureBox4.Size = new System.Drawing.Size(112, 156);
            this.pictureBox4.SizeMode = System.Windows.Forms.PictureBoxSizeMode.StretchImage;
            this.pictureBox4.TabIndex = 56;
            this.pictureBox4.TabStop = false;
            // 
            // panel1
            // 
            this.panel1.Controls.Add(this.picInvalidHelp);
            this.panel1.Controls.Add(this.picErrorsHelp);
            this.panel1.Controls.Add(this.butHeldToOut);
            this.panel1.Controls.Add(this.picHeldHelp);
            this.panel1.Controls.Add(this.butHeldFolder);
            this.panel1.Controls.Add(this.txtHeldCount);
            this.panel1.Controls.Add(this.label9);
            this.panel1.Controls.Add(this.butErrorFolder);
            this.panel1.Controls.Add(this.butInvalidFolder);
            this.panel1.Controls.Add(this.butUpload);
            this.panel1.Controls.Add(this.txtErrorCount);
            this.panel1.Controls.Add(this.label5);
            this.panel1.Controls.Add(this.label4);
            this.panel1.Controls.Add(this.label3);
            this.panel1.Controls.Add(this.txtInvalidCount);
            this.panel1.Controls.Add(this.txtOutboxCount);
            this.panel1.Location = new System.Drawing.Point(527, 108);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(192, 131);
            this.panel1.TabIndex = 57;
            this.panel1.Paint += new System.Windows.Forms.PaintEventHandler(this.panel1_Paint);
            // 
            // picInvalidHelp
            // 
            this.picInvalidHelp.Image = ((System.Drawing.Image)(resources.GetObject("picInvalidHelp.Image")));
            this.picInvalidHelp.InitialImage = null;
            this.picInvalidHelp.Location = new System.Drawing.Point(-1, 43);
            this.picInvalidHelp.Name = "picInvalidHelp";
            this.picInvalidHelp.Size = new System.Drawing.Size(17, 20);
            this.picInvalidHelp.TabIndex = 71;
            this.picInvalidHelp.TabStop = false;
            // 
            // picErrorsHelp
            // 
            this.picErrorsHelp.Image = ((System.Drawing.Image)(resources.GetObject("picErrorsHelp.Image")));
            this.picErrorsHelp.InitialImage = null;
            this.picErrorsHelp.Location = new System.Drawing.Point(-1, 70);
            this.picErrorsHelp.Name = "picErrorsHelp";
            this.picErrorsHelp.Size = new System.Drawing.Size(17, 20);
            this.picErrorsHelp.TabIndex = 70;
            this.picErrorsHelp.TabStop = false;
            // 
            // butHeldToOut
            // 
            this.butHeldToOut.BackColor = System.Drawing.Color.Transparent;
            this.butHeldToOut.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(132)))), ((int)(((byte)(189)))));
            this.butHeldToOut.Image = ((System.Drawing.Image)(resources.GetObject("butHeldToOut.Image")));
            this.butHeldToOut.Location = new System.Drawing.Point(143, 93);
            this.butHeldToOut.Name = "butHeldToOut";
            this.butHeldToOut.Size = new System.Drawing.Size(34, 23);
            this.butHeldToOut.TabIndex = 69;
            this.butHeldToOut.Tag = "";
            this.butHeldToOut.UseVisualStyleBackColor = false;
            this.butHeldToOut.Visible = false;
            this.butHeldToOut.Click += new System.EventHandler(this.butHeldToOut_Click);
            // 
            // picHeldHelp
            // 
            this.picHeldHelp.Image = ((System.Drawing.Image)(resources.GetObject("picHeldHelp.Image")));
            this.picHeldHelp.InitialImage = null;
            this.picHeldHelp.Location = new System.Drawing.Point(-1, 97);
            this.picHeldHelp.Name = "picHeldHelp";
            this.picHeldHelp.Size = new System.Drawing.Size(17, 20);
            this.picHeldHelp.TabIndex = 68;
            this.picHeldHelp.TabStop = false;
            // 
            // butHeldFolder
            // 
            this.butHeldFolder.BackColor = System.Drawing.Color.Transparent;
            this.butHeldFolder.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(132)))), ((int)(((byte)(189)))));
            this.butHeldFolder.Image = ((System.Drawing.Image)(resources.GetObject("butHeldFolder.Image")));
            this.butHeldFolder.Location = new System.Drawing.Point(112, 93);
            this.butHeldFolder.Name = "butHeldFolder";
            this.butHeldFolder.Size = new System.Drawing.Size(26, 23);
            this.butHeldFolder.TabIndex = 67;
            this.butHeldFolder.Tag = "";
            this.butHeldFolder.UseVisualStyleBackColor = false;
            this.butHeldFolder.Click += new System.EventHandler(this.butHeldFolder_Click);
            // 
            // txtHeldCount
            // 
            this.txtHeldCount.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.txtHeldCount.Location = new System.Drawing.Point(69, 94);
            this.txtHeldCount.Name = "txtHeldCount";
            this.txtHeldCount.ReadOnly = true;
            this.txtHeldCount.Size = new System.Drawing.Size(43, 20);
            this.txtHeldCount.TabIndex = 66;
            this.txtHeldCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label9
            // 
            this.label9.AutoSize = true;
            this.label9.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label9.ForeColor = System.Drawing.Color.White;
            this.label9.Location = new System.Drawing.Point(30, 96);
            this.label9.Name = "label9";
            this.label9.Size = new System.Drawing.Size(33, 15);
            this.label9.TabIndex = 65;
            this.label9.Text = "Held";
            // 
            // butErrorFolder
            // 
            this.butErrorFolder.BackColor = System.Drawing.Color.Transparent;
            this.butErrorFolder.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(132)))), ((int)(((byte)(189)))));
            this.butErrorFolder.Image = ((System.Drawing.Image)(resources.GetObject("butErrorFolder.Image")));
            this.butErrorFolder.Location = new System.Drawing.Point(112, 67);
            this.butErrorFolder.Name = "butErrorFolder";
            this.butErrorFolder.Size = new System.Drawing.Size(26, 23);
            this.butErrorFolder.TabIndex = 64;
            this.butErrorFolder.Tag = "";
            this.butErrorFolder.UseVisualStyleBackColor = false;
            this.butErrorFolder.Click += new System.EventHandler(this.butErrorFolder_Click);
            // 
            // butInvalidFolder
            // 
            this.butInvalidFolder.BackColor = System.Drawing.Color.Transparent;
            this.butInvalidFolder.ForeColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(132)))), ((int)(((byte)(189)))));
            this.butInvalidFolder.Image = ((System.Drawing.Image)(resources.GetObject("butInvalidFolder.Image")));
            this.butInvalidFolder.Location = new System.Drawing.Point(112, 41);
            this.butInvalidFolder.Name = "butInvalidFolder";
            this.butInvalidFolder.Size = new System.Drawing.Size(26, 23);
            this.butInvalidFolder.TabIndex = 63;
            this.butInvalidFolder.Tag = "";
            this.butInvalidFolder.UseVisualStyleBackColor = false;
            this.butInvalidFolder.Click += new System.EventHandler(this.butInvalidFolder_Click);
            // 
            // butUpload
            // 
            this.butUpload.BackColor = System.Drawing.Color.Transparent;
            this.butUpload.ForeColor = System.Drawing.Color.Black;
            this.butUpload.Image = ((System.Drawing.Image)(resources.GetObject("butUpload.Image")));
            this.butUpload.ImageAlign = System.Drawing.ContentAlignment.MiddleLeft;
            this.butUpload.Location = new System.Drawing.Point(112, 5);
            this.butUpload.Name = "butUpload";
            this.butUpload.Size = new System.Drawing.Size(65, 23);
            this.butUpload.TabIndex = 62;
            this.butUpload.Text = "Upload";
            this.butUpload.TextAlign = System.Drawing.ContentAlignment.MiddleRight;
            this.butUpload.UseVisualStyleBackColor = false;
            this.butUpload.Click += new System.EventHandler(this.butUpload_Click);
            // 
            // txtErrorCount
            // 
            this.txtErrorCount.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.txtErrorCount.Location = new System.Drawing.Point(69, 68);
            this.txtErrorCount.Name = "txtErrorCount";
            this.txtErrorCount.ReadOnly = true;
            this.txtErrorCount.Size = new System.Drawing.Size(43, 20);
            this.txtErrorCount.TabIndex = 61;
            this.txtErrorCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // label5
            // 
            this.label5.AutoSize = true;
            this.label5.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label5.ForeColor = System.Drawing.Color.White;
            this.label5.Location = new System.Drawing.Point(15, 69);
            this.label5.Name = "label5";
            this.label5.Size = new System.Drawing.Size(48, 15);
            this.label5.TabIndex = 60;
            this.label5.Text = "Errored";
            // 
            // label4
            // 
            this.label4.AutoSize = true;
            this.label4.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label4.ForeColor = System.Drawing.Color.White;
            this.label4.Location = new System.Drawing.Point(21, 43);
            this.label4.Name = "label4";
            this.label4.Size = new System.Drawing.Size(42, 15);
            this.label4.TabIndex = 59;
            this.label4.Text = "Invalid";
            // 
            // label3
            // 
            this.label3.AutoSize = true;
            this.label3.Font = new System.Drawing.Font("Microsoft Sans Serif", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label3.ForeColor = System.Drawing.Color.White;
            this.label3.Location = new System.Drawing.Point(18, 7);
            this.label3.Name = "label3";
            this.label3.Size = new System.Drawing.Size(46, 15);
            this.label3.TabIndex = 58;
            this.label3.Text = "Outbox";
            // 
            // txtInvalidCount
            // 
            this.txtInvalidCount.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.txtInvalidCount.Location = new System.Drawing.Point(69, 42);
            this.txtInvalidCount.Name = "txtInvalidCount";
            this.txtInvalidCount.ReadOnly = true;
            this.txtInvalidCount.Size = new System.Drawing.Size(43, 20);
            this.txtInvalidCount.TabIndex = 57;
            this.txtInvalidCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // txtOutboxCount
            // 
            this.txtOutboxCount.BackColor = System.Drawing.SystemColors.ControlLightLight;
            this.txtOutboxCount.Location = new System.Drawing.Point(69, 6);
            this.txtOutboxCount.Name = "txtOutboxCount";
            this.txtOutboxCount.ReadOnly = true;
            this.txtOutboxCount.Size = new System.Drawing.Size(43, 20);
            this.txtOutboxCount.TabIndex = 56;
            this.txtOutboxCount.TextAlign = System.Windows.Forms.HorizontalAlignment.Right;
            // 
            // _ACK_R011
            // 
            this._ACK_R011.DataSetName = "ACK.R01";
            this._ACK_R011.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // _ACK_R012
            // 
            this._ACK_R012.DataSetName = "ACK.R01";
            this._ACK_R012.SchemaSerializationMode = System.Data.SchemaSerializationMode.IncludeSchema;
            // 
            // frmMain
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 13F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.BackColor = System.Drawing.Color.FromArgb(((int)(((byte)(74)))), ((int)(((byte)(132)))), ((int)(((byte)(189)))));
            this.BackgroundImage = ((System.Drawing.Image)(resources.GetObject("$this.BackgroundImage")));
            this.BackgroundImageLayout = System.Windows.Forms.ImageLayout.None;
            this.ClientSize = new System.Drawing.Size(847, 438);
            this.Controls.Add(this.panel1);
            this.Controls.Add(this.pictureBox4);
            this.Controls.Add(this.butRefreshAssociations);
            this.Controls.Add(this.label10);
            this.Controls.Add(this.gridAssociatedDevices);
            this.Controls.Add(this.linkClearingHouse);
            this.Controls.Add(this.butClearLog);
            this.Controls.Add(this.butClearProccessed);
            this.Controls.Add(this.txtProcessed);
            this.Controls.Add(this.label7);
            this.Controls.Add(this.imgDeviceActivity);
            this.Controls.Add(this.pictureBox3);
            this.Controls.Add(this.label6);
            this.Controls.Add(this.pictureBox1);
            this.Controls.Add(this.imgOnline);
            this.Controls.Add(this.label8);
            this.Controls.Add(this.imgOffline);
            this.Controls.Add(this.linkSupport);
            this.Controls.Add(this.txtActivationGUID);
            this.Controls.Add(this.label2);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.lblReceived);
            this.Controls.Add(this.lblLog);
            this.Controls.Add(this.txtLog);
            this.Controls.Add(this.txtReceived);
            this.Controls.Add(this.button3);
            this.Controls.Add(this.txtSent);
            this.Controls.Add(this.status);
            this.Controls.Add(this.MenuStrip);
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MainMenuStrip = this.MenuStrip;
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(863, 476);
            this.MinimumSize = new System.Drawing.Size(863, 476);
            this.Name = "frmMain";
            this.Text = "POCTConnect";
            this.Load += new System.EventHandler(this.Form1_Load);
            this.Shown += new System.EventHandler(this.frmMain_Shown);
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.Form1_FormClosing_1);
            this.status.ResumeLayout(false);
            this.status.PerformLayout();
            this.MenuStrip.ResumeLayout(false);
            this.MenuStrip.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.dataSet1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgOnline)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgOffline)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox1)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.imgDeviceActivity)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox3)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.gridAssociatedDevices)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.dsAssociatedDevices)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.AssociatedDevices)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.pictureBox4)).EndInit();
            this.panel1.ResumeLayout(false);
            this.panel1.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.picInvalidHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picErrorsHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.picHeldHelp)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._ACK_R011)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this._ACK_R012)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        private System.Windows.Forms.StatusStrip status;
        private System.Windows.Forms.ToolStripStatusLabel toolStripStatusLabel1;
        private System.Windows.Forms.RichTextBox txtSent;
        private System.Windows.Forms.Button button3;
        private System.Windows.Forms.RichTextBox txtReceived;
        private System.Windows.Forms.MenuStrip MenuStrip;
        private System.Windows.Forms.ToolStripMenuItem comPortToolStripMenuItem;
        private System.Data.DataSet dataSet1;
        private _ACK_R01 _ACK_R011;
        private _ACK_R01 _ACK_R012;
        private System.Windows.Forms.RichTextBox txtLog;
        private System.Windows.Forms.Label lblLog;
        private System.Windows.Forms.Label lblReceived;
        private System.Windows.Forms.Label label1;
        private System.Windows.Forms.Label label2;
        private System.Windows.Forms.TextBox txtActivationGUID;
        private System.Windows.Forms.LinkLabel linkSupport;
        private System.Windows.Forms.ImageList imageList1;
        private System.Windows.Forms.PictureBox imgOnline;
        private System.Windows.Forms.PictureBox imgOffline;
        private System.Windows.Forms.Label label8;
        private System.Windows.Forms.PictureBox pictureBox1;
        private System.Windows.Forms.ToolStripMenuItem optionsToolStripMenuItem;
        private System.Windows.Forms.PictureBox imgDeviceActivity;
        private System.Windows.Forms.Label label6;
        private System.Windows.Forms.PictureBox pictureBox3;
        private System.Windows.Forms.Label label7;
        private System.Windows.Forms.RichTextBox txtProcessed;
        private System.Windows.Forms.Button butClearProccessed;
        private System.Windows.Forms.Button butClearLog;
        private System.Windows.Forms.ToolStripMenuItem connecttoCOMToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem helpToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem aboutToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem disconnectFromCOMToolStripMenuItem;
        private System.Windows.Forms.LinkLabel linkClearingHouse;
        private System.Data.DataSet dsAssociatedDevices;
        private System.Windows.Forms.Label label10;
        private System.Data.DataTable AssociatedDevices;
        private System.Data.DataColumn dcSerialId;
        private System.Data.DataColumn dcRegistered;
        private System.Data.DataColumn link;
        private System.Windows.Forms.DataGridView gridAssociatedDevices;
        private System.Windows.Forms.Button butRefreshAssociations;
        private System.Windows.Forms.PictureBox pictureBox4;
        private System.Windows.Forms.ToolStripMenuItem messagesToolStripMenuItem;
        private System.Windows.Forms.ToolStripMenuItem forceUploadToolStripMenuItem1;
        private System.Windows.Forms.ToolStripMenuItem moveHeldToOutBoxToolStripMenuItem;
        private System.Data.DataColumn dcEDI;
        private System.Windows.Forms.DataGridViewTextBoxColumn serialIDDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn registeredDataGridViewTextBoxColumn;
        private System.Windows.Forms.DataGridViewTextBoxColumn EDI;
        private System.Windows.Forms.DataGridViewLinkColumn dataGridViewButtonColumn1;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.Button butHeldToOut;
        private System.Windows.Forms.PictureBox picHeldHelp;
        private System.Windows.Forms.Button butHeldFolder;
        private System.Windows.Forms.TextBox txtHeldCount;
        private System.Windows.Forms.Label label9;
        private System.Windows.Forms.Button butErrorFolder;
        private System.Windows.Forms.Button butInvalidFolder;
        private System.Windows.Forms.Button butUpload;
        private System.Windows.Forms.TextBox txtErrorCount;
        private System.Windows.Forms.Label label5;
        private System.Windows.Forms.Label label4;
        private System.Windows.Forms.Label label3;
        private System.Windows.Forms.TextBox txtInvalidCount;
        private System.Windows.Forms.TextBox txtOutboxCount;
        private System.Windows.Forms.ToolStripMenuItem cToolStripMenuItem;
        private System.Windows.Forms.PictureBox picInvalidHelp;
        private System.Windows.Forms.PictureBox picErrorsHelp;
    }
}
