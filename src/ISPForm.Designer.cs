namespace ISP
{
    partial class ISPForm
    {
        /// <summary>
        /// 必需的设计器变量。
        /// </summary>
        private System.ComponentModel.IContainer components = null;

        /// <summary>
        /// 清理所有正在使用的资源。
        /// </summary>
        /// <param name="disposing">如果应释放托管资源，为 true；否则为 false。</param>
        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        #region Windows 窗体设计器生成的代码

        /// <summary>
        /// 设计器支持所需的方法
        /// </summary>
        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(ISPForm));
            this.SaveFile = new System.Windows.Forms.SaveFileDialog();
            this.OpenFile = new System.Windows.Forms.OpenFileDialog();
            this.FunControl = new System.Windows.Forms.TabControl();
            this.WritePage = new System.Windows.Forms.TabPage();
            this.OptionInfoGroup = new System.Windows.Forms.GroupBox();
            this.W_WRP_2_3_Panel = new System.Windows.Forms.Panel();
            this.label23 = new System.Windows.Forms.Label();
            this.W_Optionlabel4 = new System.Windows.Forms.Label();
            this.lblAdd = new System.Windows.Forms.Label();
            this.label22 = new System.Windows.Forms.Label();
            this.label21 = new System.Windows.Forms.Label();
            this.label20 = new System.Windows.Forms.Label();
            this.label19 = new System.Windows.Forms.Label();
            this.W_Optionlabel2 = new System.Windows.Forms.Label();
            this.W_Optionlabel3 = new System.Windows.Forms.Label();
            this.W_Optionlabel1 = new System.Windows.Forms.Label();
            this.AfterWriteGroup = new System.Windows.Forms.GroupBox();
            this.AfterWritePanel = new System.Windows.Forms.Panel();
            this.GoCheckBox = new System.Windows.Forms.CheckBox();
            this.VerifyCheckBox = new System.Windows.Forms.CheckBox();
            this.AfterWriteCheckBox = new System.Windows.Forms.CheckBox();
            this.OptionGroup = new System.Windows.Forms.GroupBox();
            this.W_OptionPanel = new System.Windows.Forms.Panel();
            this.W_NWPROT = new System.Windows.Forms.CheckBox();
            this.W_BOOT1 = new System.Windows.Forms.CheckBox();
            this.W_VDDA_MONITOR = new System.Windows.Forms.CheckBox();
            this.W_DataText0 = new System.Windows.Forms.TextBox();
            this.lblUserData = new System.Windows.Forms.Label();
            this.W_nRST_STOP = new System.Windows.Forms.CheckBox();
            this.W_DataText1 = new System.Windows.Forms.TextBox();
            this.W_nRST_STDBY = new System.Windows.Forms.CheckBox();
            this.W_WDG_SW = new System.Windows.Forms.CheckBox();
            this.W_WRPText0 = new System.Windows.Forms.TextBox();
            this.W_RDPCheckBox = new System.Windows.Forms.CheckBox();
            this.lblWritePro = new System.Windows.Forms.Label();
            this.W_WRPText1 = new System.Windows.Forms.TextBox();
            this.W_WRPText3 = new System.Windows.Forms.TextBox();
            this.W_WRPText2 = new System.Windows.Forms.TextBox();
            this.W_BORLVL = new System.Windows.Forms.CheckBox();
            this.W_OptionCheckBox = new System.Windows.Forms.CheckBox();
            this.WriteGroup = new System.Windows.Forms.GroupBox();
            this.WriteFilePanel = new System.Windows.Forms.Panel();
            this.OpenButton = new System.Windows.Forms.Button();
            this.DfileTextBox = new System.Windows.Forms.TextBox();
            this.AddInput = new System.Windows.Forms.TextBox();
            this.lblStartAdd = new System.Windows.Forms.Label();
            this.WriteCheckBox = new System.Windows.Forms.CheckBox();
            this.EraseGroup = new System.Windows.Forms.GroupBox();
            this.EraseAllButton = new System.Windows.Forms.RadioButton();
            this.PagePanel = new System.Windows.Forms.Panel();
            this.FinalPageUpDown = new System.Windows.Forms.NumericUpDown();
            this.lblStartPage = new System.Windows.Forms.Label();
            this.FirstPageUpDown = new System.Windows.Forms.NumericUpDown();
            this.lblEndPage = new System.Windows.Forms.Label();
            this.EraseSpecifyButton = new System.Windows.Forms.RadioButton();
            this.EraseUseButton = new System.Windows.Forms.RadioButton();
            this.EraseCheckBox = new System.Windows.Forms.CheckBox();
            this.ReadPage = new System.Windows.Forms.TabPage();
            this.OptionInfoGroup_R = new System.Windows.Forms.GroupBox();
            this.R_WRP_2_3_Panel = new System.Windows.Forms.Panel();
            this.label16 = new System.Windows.Forms.Label();
            this.R_Optionlabel4 = new System.Windows.Forms.Label();
            this.lblAdd_R = new System.Windows.Forms.Label();
            this.label17 = new System.Windows.Forms.Label();
            this.label26 = new System.Windows.Forms.Label();
            this.label27 = new System.Windows.Forms.Label();
            this.label28 = new System.Windows.Forms.Label();
            this.R_Optionlabel2 = new System.Windows.Forms.Label();
            this.R_Optionlabel3 = new System.Windows.Forms.Label();
            this.R_Optionlabel1 = new System.Windows.Forms.Label();
            this.groupBox9 = new System.Windows.Forms.GroupBox();
            this.R_OptionPanel = new System.Windows.Forms.Panel();
            this.R_NWPROT = new System.Windows.Forms.CheckBox();
            this.R_VDDA_MONITOR = new System.Windows.Forms.CheckBox();
            this.R_BOOT1 = new System.Windows.Forms.CheckBox();
            this.R_DataText0 = new System.Windows.Forms.TextBox();
            this.R_WRPText0 = new System.Windows.Forms.TextBox();
            this.R_DataText1 = new System.Windows.Forms.TextBox();
            this.R_WRPText1 = new System.Windows.Forms.TextBox();
            this.lblUserdata_R = new System.Windows.Forms.Label();
            this.R_nRST_STDBY = new System.Windows.Forms.CheckBox();
            this.R_RDPCheckBox = new System.Windows.Forms.CheckBox();
            this.R_WRPText2 = new System.Windows.Forms.TextBox();
            this.R_nRST_STOP = new System.Windows.Forms.CheckBox();
            this.R_WDG_SW = new System.Windows.Forms.CheckBox();
            this.R_WRPText3 = new System.Windows.Forms.TextBox();
            this.lblWritePro_R = new System.Windows.Forms.Label();
            this.R_BORLVL = new System.Windows.Forms.CheckBox();
            this.R_OptionCheckBox = new System.Windows.Forms.CheckBox();
            this.groupBox10 = new System.Windows.Forms.GroupBox();
            this.ReadPanel = new System.Windows.Forms.Panel();
            this.SaveButton = new System.Windows.Forms.Button();
            this.UfileTextBox = new System.Windows.Forms.TextBox();
            this.ReadCheckBox = new System.Windows.Forms.CheckBox();
            this.StopButton = new System.Windows.Forms.Button();
            this.RunButton = new System.Windows.Forms.Button();
            this.panel1 = new System.Windows.Forms.Panel();
            this.FunControl.SuspendLayout();
            this.WritePage.SuspendLayout();
            this.OptionInfoGroup.SuspendLayout();
            this.W_WRP_2_3_Panel.SuspendLayout();
            this.AfterWriteGroup.SuspendLayout();
            this.AfterWritePanel.SuspendLayout();
            this.OptionGroup.SuspendLayout();
            this.W_OptionPanel.SuspendLayout();
            this.WriteGroup.SuspendLayout();
            this.WriteFilePanel.SuspendLayout();
            this.EraseGroup.SuspendLayout();
            this.PagePanel.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FinalPageUpDown)).BeginInit();
            ((System.ComponentModel.ISupportInitialize)(this.FirstPageUpDown)).BeginInit();
            this.ReadPage.SuspendLayout();
            this.OptionInfoGroup_R.SuspendLayout();
            this.R_WRP_2_3_Panel.SuspendLayout();
            this.groupBox9.SuspendLayout();
            this.R_OptionPanel.SuspendLayout();
            this.groupBox10.SuspendLayout();
            this.ReadPanel.SuspendLayout();
            this.panel1.SuspendLayout();
            this.SuspendLayout();
            // 
            // FunControl
            // 
            this.FunControl.Controls.Add(this.WritePage);
            this.FunControl.Controls.Add(this.ReadPage);
            this.FunControl.Enabled = false;
            this.FunControl.Location = new System.Drawing.Point(3, 3);
            this.FunControl.Name = "FunControl";
            this.FunControl.SelectedIndex = 0;
            this.FunControl.Size = new System.Drawing.Size(639, 289);
            this.FunControl.TabIndex = 20;
            this.FunControl.SelectedIndexChanged += new System.EventHandler(this.FunControl_SelectedIndexChanged);
            // 
            // WritePage
            // 
            this.WritePage.BackColor = System.Drawing.SystemColors.Control;
            this.WritePage.Controls.Add(this.OptionInfoGroup);
            this.WritePage.Controls.Add(this.AfterWriteGroup);
            this.WritePage.Controls.Add(this.OptionGroup);
            this.WritePage.Controls.Add(this.WriteGroup);
            this.WritePage.Controls.Add(this.EraseGroup);
            this.WritePage.Location = new System.Drawing.Point(4, 22);
            this.WritePage.Name = "WritePage";
            this.WritePage.Padding = new System.Windows.Forms.Padding(3);
            this.WritePage.Size = new System.Drawing.Size(631, 263);
            this.WritePage.TabIndex = 0;
            this.WritePage.Text = "写入";
            // 
            // OptionInfoGroup
            // 
            this.OptionInfoGroup.BackColor = System.Drawing.SystemColors.Control;
            this.OptionInfoGroup.Controls.Add(this.W_WRP_2_3_Panel);
            this.OptionInfoGroup.Controls.Add(this.lblAdd);
            this.OptionInfoGroup.Controls.Add(this.label22);
            this.OptionInfoGroup.Controls.Add(this.label21);
            this.OptionInfoGroup.Controls.Add(this.label20);
            this.OptionInfoGroup.Controls.Add(this.label19);
            this.OptionInfoGroup.Controls.Add(this.W_Optionlabel2);
            this.OptionInfoGroup.Controls.Add(this.W_Optionlabel3);
            this.OptionInfoGroup.Controls.Add(this.W_Optionlabel1);
            this.OptionInfoGroup.Enabled = false;
            this.OptionInfoGroup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.OptionInfoGroup.Location = new System.Drawing.Point(474, 109);
            this.OptionInfoGroup.Name = "OptionInfoGroup";
            this.OptionInfoGroup.Size = new System.Drawing.Size(150, 148);
            this.OptionInfoGroup.TabIndex = 47;
            this.OptionInfoGroup.TabStop = false;
            this.OptionInfoGroup.Text = "选项字";
            // 
            // W_WRP_2_3_Panel
            // 
            this.W_WRP_2_3_Panel.Controls.Add(this.label23);
            this.W_WRP_2_3_Panel.Controls.Add(this.W_Optionlabel4);
            this.W_WRP_2_3_Panel.Location = new System.Drawing.Point(4, 103);
            this.W_WRP_2_3_Panel.Name = "W_WRP_2_3_Panel";
            this.W_WRP_2_3_Panel.Size = new System.Drawing.Size(142, 26);
            this.W_WRP_2_3_Panel.TabIndex = 53;
            // 
            // label23
            // 
            this.label23.AutoSize = true;
            this.label23.Location = new System.Drawing.Point(2, 8);
            this.label23.Name = "label23";
            this.label23.Size = new System.Drawing.Size(71, 12);
            this.label23.TabIndex = 50;
            this.label23.Text = "0x1FFFF80C:";
            // 
            // W_Optionlabel4
            // 
            this.W_Optionlabel4.AutoSize = true;
            this.W_Optionlabel4.Location = new System.Drawing.Point(82, 8);
            this.W_Optionlabel4.Name = "W_Optionlabel4";
            this.W_Optionlabel4.Size = new System.Drawing.Size(53, 12);
            this.W_Optionlabel4.TabIndex = 44;
            this.W_Optionlabel4.Text = "00FF00FF";
            // 
            // lblAdd
            // 
            this.lblAdd.AutoSize = true;
            this.lblAdd.Location = new System.Drawing.Point(7, 20);
            this.lblAdd.Name = "lblAdd";
            this.lblAdd.Size = new System.Drawing.Size(29, 12);
            this.lblAdd.TabIndex = 52;
            this.lblAdd.Text = "地址";
            // 
            // label22
            // 
            this.label22.AutoSize = true;
            this.label22.Location = new System.Drawing.Point(7, 85);
            this.label22.Name = "label22";
            this.label22.Size = new System.Drawing.Size(71, 12);
            this.label22.TabIndex = 49;
            this.label22.Text = "0x1FFFF808:";
            // 
            // label21
            // 
            this.label21.AutoSize = true;
            this.label21.Location = new System.Drawing.Point(7, 60);
            this.label21.Name = "label21";
            this.label21.Size = new System.Drawing.Size(71, 12);
            this.label21.TabIndex = 48;
            this.label21.Text = "0x1FFFF804:";
            // 
            // label20
            // 
            this.label20.AutoSize = true;
            this.label20.Location = new System.Drawing.Point(7, 36);
            this.label20.Name = "label20";
            this.label20.Size = new System.Drawing.Size(71, 12);
            this.label20.TabIndex = 47;
            this.label20.Text = "0x1FFFF800:";
            // 
            // label19
            // 
            this.label19.AutoSize = true;
            this.label19.Location = new System.Drawing.Point(91, 20);
            this.label19.Name = "label19";
            this.label19.Size = new System.Drawing.Size(41, 12);
            this.label19.TabIndex = 46;
            this.label19.Text = "[31:0]";
            // 
            // W_Optionlabel2
            // 
            this.W_Optionlabel2.AutoSize = true;
            this.W_Optionlabel2.Location = new System.Drawing.Point(86, 60);
            this.W_Optionlabel2.Name = "W_Optionlabel2";
            this.W_Optionlabel2.Size = new System.Drawing.Size(53, 12);
            this.W_Optionlabel2.TabIndex = 42;
            this.W_Optionlabel2.Text = "00FF00FF";
            // 
            // W_Optionlabel3
            // 
            this.W_Optionlabel3.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.W_Optionlabel3.AutoSize = true;
            this.W_Optionlabel3.Location = new System.Drawing.Point(86, 85);
            this.W_Optionlabel3.Name = "W_Optionlabel3";
            this.W_Optionlabel3.Size = new System.Drawing.Size(53, 12);
            this.W_Optionlabel3.TabIndex = 45;
            this.W_Optionlabel3.Text = "00FF00FF";
            // 
            // W_Optionlabel1
            // 
            this.W_Optionlabel1.AutoSize = true;
            this.W_Optionlabel1.Location = new System.Drawing.Point(87, 36);
            this.W_Optionlabel1.Name = "W_Optionlabel1";
            this.W_Optionlabel1.Size = new System.Drawing.Size(53, 12);
            this.W_Optionlabel1.TabIndex = 43;
            this.W_Optionlabel1.Text = "07F85AA5";
            // 
            // AfterWriteGroup
            // 
            this.AfterWriteGroup.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.AfterWriteGroup.BackColor = System.Drawing.SystemColors.Control;
            this.AfterWriteGroup.Controls.Add(this.AfterWritePanel);
            this.AfterWriteGroup.Controls.Add(this.AfterWriteCheckBox);
            this.AfterWriteGroup.Enabled = false;
            this.AfterWriteGroup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.AfterWriteGroup.Location = new System.Drawing.Point(4, 207);
            this.AfterWriteGroup.Name = "AfterWriteGroup";
            this.AfterWriteGroup.Size = new System.Drawing.Size(465, 50);
            this.AfterWriteGroup.TabIndex = 30;
            this.AfterWriteGroup.TabStop = false;
            // 
            // AfterWritePanel
            // 
            this.AfterWritePanel.Controls.Add(this.GoCheckBox);
            this.AfterWritePanel.Controls.Add(this.VerifyCheckBox);
            this.AfterWritePanel.Location = new System.Drawing.Point(1, 16);
            this.AfterWritePanel.Name = "AfterWritePanel";
            this.AfterWritePanel.Size = new System.Drawing.Size(455, 29);
            this.AfterWritePanel.TabIndex = 27;
            // 
            // GoCheckBox
            // 
            this.GoCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)(((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Left) 
            | System.Windows.Forms.AnchorStyles.Right)));
            this.GoCheckBox.AutoSize = true;
            this.GoCheckBox.Location = new System.Drawing.Point(11, 8);
            this.GoCheckBox.Name = "GoCheckBox";
            this.GoCheckBox.Size = new System.Drawing.Size(108, 16);
            this.GoCheckBox.TabIndex = 25;
            this.GoCheckBox.Text = "下载后执行程序";
            this.GoCheckBox.UseVisualStyleBackColor = true;
            this.GoCheckBox.CheckedChanged += new System.EventHandler(this.GoCheckBox_CheckedChanged);
            // 
            // VerifyCheckBox
            // 
            this.VerifyCheckBox.Anchor = ((System.Windows.Forms.AnchorStyles)((System.Windows.Forms.AnchorStyles.Top | System.Windows.Forms.AnchorStyles.Right)));
            this.VerifyCheckBox.AutoSize = true;
            this.VerifyCheckBox.Location = new System.Drawing.Point(313, 8);
            this.VerifyCheckBox.Name = "VerifyCheckBox";
            this.VerifyCheckBox.Size = new System.Drawing.Size(84, 16);
            this.VerifyCheckBox.TabIndex = 26;
            this.VerifyCheckBox.Text = "下载后校验";
            this.VerifyCheckBox.UseVisualStyleBackColor = true;
            this.VerifyCheckBox.CheckedChanged += new System.EventHandler(this.VerifyCheckBox_CheckedChanged);
            // 
            // AfterWriteCheckBox
            // 
            this.AfterWriteCheckBox.AutoSize = true;
            this.AfterWriteCheckBox.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.AfterWriteCheckBox.ForeColor = System.Drawing.Color.Black;
            this.AfterWriteCheckBox.Location = new System.Drawing.Point(6, 0);
            this.AfterWriteCheckBox.Name = "AfterWriteCheckBox";
            this.AfterWriteCheckBox.Size = new System.Drawing.Size(76, 16);
            this.AfterWriteCheckBox.TabIndex = 24;
            this.AfterWriteCheckBox.Text = "写后操作";
            this.AfterWriteCheckBox.UseVisualStyleBackColor = true;
            this.AfterWriteCheckBox.CheckedChanged += new System.EventHandler(this.AfterWrite_CheckedChanged);
            // 
            // OptionGroup
            // 
            this.OptionGroup.BackColor = System.Drawing.SystemColors.Control;
            this.OptionGroup.Controls.Add(this.W_OptionPanel);
            this.OptionGroup.Controls.Add(this.W_OptionCheckBox);
            this.OptionGroup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.OptionGroup.Location = new System.Drawing.Point(3, 109);
            this.OptionGroup.Name = "OptionGroup";
            this.OptionGroup.Size = new System.Drawing.Size(465, 94);
            this.OptionGroup.TabIndex = 29;
            this.OptionGroup.TabStop = false;
            // 
            // W_OptionPanel
            // 
            this.W_OptionPanel.Controls.Add(this.W_NWPROT);
            this.W_OptionPanel.Controls.Add(this.W_BOOT1);
            this.W_OptionPanel.Controls.Add(this.W_VDDA_MONITOR);
            this.W_OptionPanel.Controls.Add(this.W_DataText0);
            this.W_OptionPanel.Controls.Add(this.lblUserData);
            this.W_OptionPanel.Controls.Add(this.W_nRST_STOP);
            this.W_OptionPanel.Controls.Add(this.W_DataText1);
            this.W_OptionPanel.Controls.Add(this.W_nRST_STDBY);
            this.W_OptionPanel.Controls.Add(this.W_WDG_SW);
            this.W_OptionPanel.Controls.Add(this.W_WRPText0);
            this.W_OptionPanel.Controls.Add(this.W_RDPCheckBox);
            this.W_OptionPanel.Controls.Add(this.lblWritePro);
            this.W_OptionPanel.Controls.Add(this.W_WRPText1);
            this.W_OptionPanel.Controls.Add(this.W_WRPText3);
            this.W_OptionPanel.Controls.Add(this.W_WRPText2);
            this.W_OptionPanel.Controls.Add(this.W_BORLVL);
            this.W_OptionPanel.Enabled = false;
            this.W_OptionPanel.Location = new System.Drawing.Point(2, 20);
            this.W_OptionPanel.Name = "W_OptionPanel";
            this.W_OptionPanel.Size = new System.Drawing.Size(455, 67);
            this.W_OptionPanel.TabIndex = 25;
            // 
            // W_NWPROT
            // 
            this.W_NWPROT.AutoSize = true;
            this.W_NWPROT.Location = new System.Drawing.Point(186, 42);
            this.W_NWPROT.Name = "W_NWPROT";
            this.W_NWPROT.Size = new System.Drawing.Size(72, 16);
            this.W_NWPROT.TabIndex = 45;
            this.W_NWPROT.Tag = "FF";
            this.W_NWPROT.Text = "无写保护";
            this.W_NWPROT.UseVisualStyleBackColor = true;
            this.W_NWPROT.Visible = false;
            this.W_NWPROT.CheckedChanged += new System.EventHandler(this.Config_CheckedChanged);
            // 
            // W_BOOT1
            // 
            this.W_BOOT1.AutoCheck = true;
            this.W_BOOT1.AutoSize = true;
            this.W_BOOT1.Location = new System.Drawing.Point(179, 11);
            this.W_BOOT1.Name = "W_BOOT1";
            this.W_BOOT1.Size = new System.Drawing.Size(60, 16);
            this.W_BOOT1.TabIndex = 42;
            this.W_BOOT1.Tag = "10";
            this.W_BOOT1.Text = "nBOOT1";
            this.W_BOOT1.UseVisualStyleBackColor = true;
            this.W_BOOT1.Visible = false;
            this.W_BOOT1.CheckedChanged += new System.EventHandler(this.Config_CheckedChanged);
            // 
            // W_VDDA_MONITOR
            // 
            this.W_VDDA_MONITOR.AutoSize = true;
            this.W_VDDA_MONITOR.Location = new System.Drawing.Point(179, 42);
            this.W_VDDA_MONITOR.Name = "W_VDDA_MONITOR";
            this.W_VDDA_MONITOR.Size = new System.Drawing.Size(96, 16);
            this.W_VDDA_MONITOR.TabIndex = 43;
            this.W_VDDA_MONITOR.Tag = "20";
            this.W_VDDA_MONITOR.Text = "电源电压监控";
            this.W_VDDA_MONITOR.UseVisualStyleBackColor = true;
            this.W_VDDA_MONITOR.Visible = false;
            this.W_VDDA_MONITOR.CheckedChanged += new System.EventHandler(this.Config_CheckedChanged);
            // 
            // W_DataText0
            // 
            this.W_DataText0.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.W_DataText0.Location = new System.Drawing.Point(378, 9);
            this.W_DataText0.MaxLength = 2;
            this.W_DataText0.Name = "W_DataText0";
            this.W_DataText0.Size = new System.Drawing.Size(18, 21);
            this.W_DataText0.TabIndex = 41;
            this.W_DataText0.Text = "FF";
            this.W_DataText0.TextChanged += new System.EventHandler(this.UserData_TextChanged);
            // 
            // lblUserData
            // 
            this.lblUserData.AutoSize = true;
            this.lblUserData.Location = new System.Drawing.Point(273, 12);
            this.lblUserData.Name = "lblUserData";
            this.lblUserData.Size = new System.Drawing.Size(65, 12);
            this.lblUserData.TabIndex = 30;
            this.lblUserData.Text = "用户数据0x";
            // 
            // W_nRST_STOP
            // 
            this.W_nRST_STOP.AutoSize = true;
            this.W_nRST_STOP.Location = new System.Drawing.Point(11, 42);
            this.W_nRST_STOP.Name = "W_nRST_STOP";
            this.W_nRST_STOP.Size = new System.Drawing.Size(72, 16);
            this.W_nRST_STOP.TabIndex = 28;
            this.W_nRST_STOP.Tag = "02";
            this.W_nRST_STOP.Text = "停机复位";
            this.W_nRST_STOP.UseVisualStyleBackColor = true;
            this.W_nRST_STOP.CheckedChanged += new System.EventHandler(this.Config_CheckedChanged);
            // 
            // W_DataText1
            // 
            this.W_DataText1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.W_DataText1.Location = new System.Drawing.Point(351, 9);
            this.W_DataText1.MaxLength = 2;
            this.W_DataText1.Name = "W_DataText1";
            this.W_DataText1.Size = new System.Drawing.Size(18, 21);
            this.W_DataText1.TabIndex = 40;
            this.W_DataText1.Text = "FF";
            this.W_DataText1.TextChanged += new System.EventHandler(this.UserData_TextChanged);
            // 
            // W_nRST_STDBY
            // 
            this.W_nRST_STDBY.AutoSize = true;
            this.W_nRST_STDBY.Location = new System.Drawing.Point(88, 11);
            this.W_nRST_STDBY.Name = "W_nRST_STDBY";
            this.W_nRST_STDBY.Size = new System.Drawing.Size(72, 16);
            this.W_nRST_STDBY.TabIndex = 25;
            this.W_nRST_STDBY.Tag = "04";
            this.W_nRST_STDBY.Text = "待机复位";
            this.W_nRST_STDBY.UseVisualStyleBackColor = true;
            this.W_nRST_STDBY.CheckedChanged += new System.EventHandler(this.Config_CheckedChanged);
            // 
            // W_WDG_SW
            // 
            this.W_WDG_SW.AutoSize = true;
            this.W_WDG_SW.Location = new System.Drawing.Point(89, 42);
            this.W_WDG_SW.Name = "W_WDG_SW";
            this.W_WDG_SW.Size = new System.Drawing.Size(84, 16);
            this.W_WDG_SW.TabIndex = 27;
            this.W_WDG_SW.Tag = "01";
            this.W_WDG_SW.Text = "软件看门狗";
            this.W_WDG_SW.UseVisualStyleBackColor = true;
            this.W_WDG_SW.CheckedChanged += new System.EventHandler(this.Config_CheckedChanged);
            // 
            // W_WRPText0
            // 
            this.W_WRPText0.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.W_WRPText0.Location = new System.Drawing.Point(430, 40);
            this.W_WRPText0.MaxLength = 2;
            this.W_WRPText0.Name = "W_WRPText0";
            this.W_WRPText0.Size = new System.Drawing.Size(18, 21);
            this.W_WRPText0.TabIndex = 39;
            this.W_WRPText0.Text = "FF";
            this.W_WRPText0.TextChanged += new System.EventHandler(this.LWRP_TextChanged);
            // 
            // W_RDPCheckBox
            // 
            this.W_RDPCheckBox.AutoSize = true;
            this.W_RDPCheckBox.Location = new System.Drawing.Point(11, 11);
            this.W_RDPCheckBox.Name = "W_RDPCheckBox";
            this.W_RDPCheckBox.Size = new System.Drawing.Size(60, 16);
            this.W_RDPCheckBox.TabIndex = 26;
            this.W_RDPCheckBox.Tag = "A5";
            this.W_RDPCheckBox.Text = "读保护";
            this.W_RDPCheckBox.UseVisualStyleBackColor = true;
            this.W_RDPCheckBox.CheckedChanged += new System.EventHandler(this.Config_CheckedChanged);
            // 
            // lblWritePro
            // 
            this.lblWritePro.AutoSize = true;
            this.lblWritePro.Location = new System.Drawing.Point(280, 43);
            this.lblWritePro.Name = "lblWritePro";
            this.lblWritePro.Size = new System.Drawing.Size(65, 12);
            this.lblWritePro.TabIndex = 32;
            this.lblWritePro.Text = "写保护字0x";
            // 
            // W_WRPText1
            // 
            this.W_WRPText1.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.W_WRPText1.Location = new System.Drawing.Point(406, 40);
            this.W_WRPText1.MaxLength = 2;
            this.W_WRPText1.Name = "W_WRPText1";
            this.W_WRPText1.Size = new System.Drawing.Size(18, 21);
            this.W_WRPText1.TabIndex = 38;
            this.W_WRPText1.Text = "FF";
            this.W_WRPText1.TextChanged += new System.EventHandler(this.LWRP_TextChanged);
            // 
            // W_WRPText3
            // 
            this.W_WRPText3.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.W_WRPText3.Location = new System.Drawing.Point(351, 40);
            this.W_WRPText3.MaxLength = 2;
            this.W_WRPText3.Name = "W_WRPText3";
            this.W_WRPText3.Size = new System.Drawing.Size(18, 21);
            this.W_WRPText3.TabIndex = 31;
            this.W_WRPText3.Text = "FF";
            this.W_WRPText3.TextChanged += new System.EventHandler(this.HWRP_TextChanged);
            // 
            // W_WRPText2
            // 
            this.W_WRPText2.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.W_WRPText2.Location = new System.Drawing.Point(378, 40);
            this.W_WRPText2.MaxLength = 2;
            this.W_WRPText2.Name = "W_WRPText2";
            this.W_WRPText2.Size = new System.Drawing.Size(18, 21);
            this.W_WRPText2.TabIndex = 37;
            this.W_WRPText2.Text = "FF";
            this.W_WRPText2.TextChanged += new System.EventHandler(this.HWRP_TextChanged);
            // 
            // W_BORLVL
            // 
            this.W_BORLVL.AutoSize = true;
            this.W_BORLVL.Location = new System.Drawing.Point(186, 11);
            this.W_BORLVL.Name = "W_BORLVL";
            this.W_BORLVL.Size = new System.Drawing.Size(96, 16);
            this.W_BORLVL.TabIndex = 44;
            this.W_BORLVL.Tag = "10";
            this.W_BORLVL.Text = "欠压复位等级";
            this.W_BORLVL.UseVisualStyleBackColor = true;
            this.W_BORLVL.Visible = false;
            this.W_BORLVL.CheckedChanged += new System.EventHandler(this.Config_CheckedChanged);
            // 
            // W_OptionCheckBox
            // 
            this.W_OptionCheckBox.AutoSize = true;
            this.W_OptionCheckBox.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.W_OptionCheckBox.ForeColor = System.Drawing.Color.Black;
            this.W_OptionCheckBox.Location = new System.Drawing.Point(7, 1);
            this.W_OptionCheckBox.Name = "W_OptionCheckBox";
            this.W_OptionCheckBox.Size = new System.Drawing.Size(102, 16);
            this.W_OptionCheckBox.TabIndex = 24;
            this.W_OptionCheckBox.Text = "写入选项字节";
            this.W_OptionCheckBox.UseVisualStyleBackColor = true;
            this.W_OptionCheckBox.CheckedChanged += new System.EventHandler(this.OptionCheckBox_CheckedChanged);
            // 
            // WriteGroup
            // 
            this.WriteGroup.BackColor = System.Drawing.SystemColors.Control;
            this.WriteGroup.Controls.Add(this.WriteFilePanel);
            this.WriteGroup.Controls.Add(this.WriteCheckBox);
            this.WriteGroup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.WriteGroup.Location = new System.Drawing.Point(3, 55);
            this.WriteGroup.Name = "WriteGroup";
            this.WriteGroup.Size = new System.Drawing.Size(621, 51);
            this.WriteGroup.TabIndex = 28;
            this.WriteGroup.TabStop = false;
            // 
            // WriteFilePanel
            // 
            this.WriteFilePanel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.WriteFilePanel.Controls.Add(this.OpenButton);
            this.WriteFilePanel.Controls.Add(this.DfileTextBox);
            this.WriteFilePanel.Controls.Add(this.AddInput);
            this.WriteFilePanel.Controls.Add(this.lblStartAdd);
            this.WriteFilePanel.Enabled = false;
            this.WriteFilePanel.Location = new System.Drawing.Point(2, 17);
            this.WriteFilePanel.Name = "WriteFilePanel";
            this.WriteFilePanel.Size = new System.Drawing.Size(614, 28);
            this.WriteFilePanel.TabIndex = 25;
            // 
            // OpenButton
            // 
            this.OpenButton.Location = new System.Drawing.Point(540, 3);
            this.OpenButton.Name = "OpenButton";
            this.OpenButton.Size = new System.Drawing.Size(67, 23);
            this.OpenButton.TabIndex = 26;
            this.OpenButton.Text = "文件选择";
            this.OpenButton.UseVisualStyleBackColor = true;
            this.OpenButton.Click += new System.EventHandler(this.OpenButton_Click);
            // 
            // DfileTextBox
            // 
            this.DfileTextBox.Location = new System.Drawing.Point(151, 4);
            this.DfileTextBox.Name = "DfileTextBox";
            this.DfileTextBox.ReadOnly = true;
            this.DfileTextBox.Size = new System.Drawing.Size(380, 21);
            this.DfileTextBox.TabIndex = 25;
            this.DfileTextBox.TextChanged += new System.EventHandler(this.DfileTextBox_TextChanged);
            // 
            // AddInput
            // 
            this.AddInput.CharacterCasing = System.Windows.Forms.CharacterCasing.Upper;
            this.AddInput.Enabled = false;
            this.AddInput.Location = new System.Drawing.Point(87, 4);
            this.AddInput.MaxLength = 7;
            this.AddInput.Name = "AddInput";
            this.AddInput.Size = new System.Drawing.Size(58, 21);
            this.AddInput.TabIndex = 27;
            this.AddInput.Text = "8000000";
            // 
            // lblStartAdd
            // 
            this.lblStartAdd.AutoSize = true;
            this.lblStartAdd.Location = new System.Drawing.Point(5, 8);
            this.lblStartAdd.Name = "lblStartAdd";
            this.lblStartAdd.Size = new System.Drawing.Size(71, 12);
            this.lblStartAdd.TabIndex = 28;
            this.lblStartAdd.Text = "起始地址 0X";
            // 
            // WriteCheckBox
            // 
            this.WriteCheckBox.AutoSize = true;
            this.WriteCheckBox.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.WriteCheckBox.ForeColor = System.Drawing.Color.Black;
            this.WriteCheckBox.Location = new System.Drawing.Point(7, 0);
            this.WriteCheckBox.Name = "WriteCheckBox";
            this.WriteCheckBox.Size = new System.Drawing.Size(76, 16);
            this.WriteCheckBox.TabIndex = 24;
            this.WriteCheckBox.Text = "写入文件";
            this.WriteCheckBox.UseVisualStyleBackColor = true;
            this.WriteCheckBox.CheckedChanged += new System.EventHandler(this.Write_CheckedChanged);
            // 
            // EraseGroup
            // 
            this.EraseGroup.BackColor = System.Drawing.SystemColors.Control;
            this.EraseGroup.Controls.Add(this.EraseAllButton);
            this.EraseGroup.Controls.Add(this.PagePanel);
            this.EraseGroup.Controls.Add(this.EraseSpecifyButton);
            this.EraseGroup.Controls.Add(this.EraseUseButton);
            this.EraseGroup.Controls.Add(this.EraseCheckBox);
            this.EraseGroup.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.EraseGroup.Location = new System.Drawing.Point(3, 5);
            this.EraseGroup.Name = "EraseGroup";
            this.EraseGroup.Size = new System.Drawing.Size(621, 46);
            this.EraseGroup.TabIndex = 27;
            this.EraseGroup.TabStop = false;
            // 
            // EraseAllButton
            // 
            this.EraseAllButton.AutoSize = true;
            this.EraseAllButton.Location = new System.Drawing.Point(165, 19);
            this.EraseAllButton.Name = "EraseAllButton";
            this.EraseAllButton.Size = new System.Drawing.Size(95, 16);
            this.EraseAllButton.TabIndex = 25;
            this.EraseAllButton.Text = "擦除全部空间";
            this.EraseAllButton.UseVisualStyleBackColor = true;
            this.EraseAllButton.CheckedChanged += new System.EventHandler(this.EraseType_CheckedChanged);
            // 
            // PagePanel
            // 
            this.PagePanel.Anchor = System.Windows.Forms.AnchorStyles.Left;
            this.PagePanel.Controls.Add(this.FinalPageUpDown);
            this.PagePanel.Controls.Add(this.lblStartPage);
            this.PagePanel.Controls.Add(this.FirstPageUpDown);
            this.PagePanel.Controls.Add(this.lblEndPage);
            this.PagePanel.Enabled = false;
            this.PagePanel.Location = new System.Drawing.Point(395, 13);
            this.PagePanel.Name = "PagePanel";
            this.PagePanel.Size = new System.Drawing.Size(222, 27);
            this.PagePanel.TabIndex = 25;
            // 
            // FinalPageUpDown
            // 
            this.FinalPageUpDown.Location = new System.Drawing.Point(174, 4);
            this.FinalPageUpDown.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.FinalPageUpDown.Name = "FinalPageUpDown";
            this.FinalPageUpDown.Size = new System.Drawing.Size(41, 21);
            this.FinalPageUpDown.TabIndex = 15;
            this.FinalPageUpDown.Value = new decimal(new int[] {
            127,
            0,
            0,
            0});
            // 
            // lblStartPage
            // 
            this.lblStartPage.AutoSize = true;
            this.lblStartPage.Location = new System.Drawing.Point(7, 9);
            this.lblStartPage.Name = "lblStartPage";
            this.lblStartPage.Size = new System.Drawing.Size(41, 12);
            this.lblStartPage.TabIndex = 16;
            this.lblStartPage.Text = "起始页";
            // 
            // FirstPageUpDown
            // 
            this.FirstPageUpDown.Location = new System.Drawing.Point(70, 4);
            this.FirstPageUpDown.Maximum = new decimal(new int[] {
            255,
            0,
            0,
            0});
            this.FirstPageUpDown.Name = "FirstPageUpDown";
            this.FirstPageUpDown.Size = new System.Drawing.Size(42, 21);
            this.FirstPageUpDown.TabIndex = 14;
            // 
            // lblEndPage
            // 
            this.lblEndPage.AutoSize = true;
            this.lblEndPage.Location = new System.Drawing.Point(119, 9);
            this.lblEndPage.Name = "lblEndPage";
            this.lblEndPage.Size = new System.Drawing.Size(41, 12);
            this.lblEndPage.TabIndex = 17;
            this.lblEndPage.Text = "终止页";
            // 
            // EraseSpecifyButton
            // 
            this.EraseSpecifyButton.AutoSize = true;
            this.EraseSpecifyButton.Location = new System.Drawing.Point(284, 19);
            this.EraseSpecifyButton.Name = "EraseSpecifyButton";
            this.EraseSpecifyButton.Size = new System.Drawing.Size(95, 16);
            this.EraseSpecifyButton.TabIndex = 21;
            this.EraseSpecifyButton.Text = "擦除指定空间";
            this.EraseSpecifyButton.UseVisualStyleBackColor = true;
            this.EraseSpecifyButton.CheckedChanged += new System.EventHandler(this.EraseType_CheckedChanged);
            // 
            // EraseUseButton
            // 
            this.EraseUseButton.AutoSize = true;
            this.EraseUseButton.Enabled = false;
            this.EraseUseButton.Location = new System.Drawing.Point(19, 19);
            this.EraseUseButton.Name = "EraseUseButton";
            this.EraseUseButton.Size = new System.Drawing.Size(95, 16);
            this.EraseUseButton.TabIndex = 20;
            this.EraseUseButton.Text = "擦除使用空间";
            this.EraseUseButton.UseVisualStyleBackColor = true;
            this.EraseUseButton.CheckedChanged += new System.EventHandler(this.EraseType_CheckedChanged);
            // 
            // EraseCheckBox
            // 
            this.EraseCheckBox.AutoSize = true;
            this.EraseCheckBox.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.EraseCheckBox.ForeColor = System.Drawing.Color.Black;
            this.EraseCheckBox.Location = new System.Drawing.Point(7, -1);
            this.EraseCheckBox.Name = "EraseCheckBox";
            this.EraseCheckBox.Size = new System.Drawing.Size(76, 16);
            this.EraseCheckBox.TabIndex = 24;
            this.EraseCheckBox.Text = "擦除操作";
            this.EraseCheckBox.UseVisualStyleBackColor = true;
            this.EraseCheckBox.CheckedChanged += new System.EventHandler(this.Erase_CheckedChanged);
            // 
            // ReadPage
            // 
            this.ReadPage.BackColor = System.Drawing.SystemColors.Control;
            this.ReadPage.Controls.Add(this.OptionInfoGroup_R);
            this.ReadPage.Controls.Add(this.groupBox9);
            this.ReadPage.Controls.Add(this.groupBox10);
            this.ReadPage.Location = new System.Drawing.Point(4, 22);
            this.ReadPage.Name = "ReadPage";
            this.ReadPage.Padding = new System.Windows.Forms.Padding(3);
            this.ReadPage.Size = new System.Drawing.Size(631, 263);
            this.ReadPage.TabIndex = 1;
            this.ReadPage.Text = "读出";
            // 
            // OptionInfoGroup_R
            // 
            this.OptionInfoGroup_R.BackColor = System.Drawing.SystemColors.Control;
            this.OptionInfoGroup_R.Controls.Add(this.R_WRP_2_3_Panel);
            this.OptionInfoGroup_R.Controls.Add(this.lblAdd_R);
            this.OptionInfoGroup_R.Controls.Add(this.label17);
            this.OptionInfoGroup_R.Controls.Add(this.label26);
            this.OptionInfoGroup_R.Controls.Add(this.label27);
            this.OptionInfoGroup_R.Controls.Add(this.label28);
            this.OptionInfoGroup_R.Controls.Add(this.R_Optionlabel2);
            this.OptionInfoGroup_R.Controls.Add(this.R_Optionlabel3);
            this.OptionInfoGroup_R.Controls.Add(this.R_Optionlabel1);
            this.OptionInfoGroup_R.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.OptionInfoGroup_R.Location = new System.Drawing.Point(445, 79);
            this.OptionInfoGroup_R.Name = "OptionInfoGroup_R";
            this.OptionInfoGroup_R.Size = new System.Drawing.Size(166, 165);
            this.OptionInfoGroup_R.TabIndex = 48;
            this.OptionInfoGroup_R.TabStop = false;
            this.OptionInfoGroup_R.Text = "选项字";
            // 
            // R_WRP_2_3_Panel
            // 
            this.R_WRP_2_3_Panel.Controls.Add(this.label16);
            this.R_WRP_2_3_Panel.Controls.Add(this.R_Optionlabel4);
            this.R_WRP_2_3_Panel.Location = new System.Drawing.Point(5, 131);
            this.R_WRP_2_3_Panel.Name = "R_WRP_2_3_Panel";
            this.R_WRP_2_3_Panel.Size = new System.Drawing.Size(158, 26);
            this.R_WRP_2_3_Panel.TabIndex = 45;
            // 
            // label16
            // 
            this.label16.AutoSize = true;
            this.label16.Location = new System.Drawing.Point(8, 8);
            this.label16.Name = "label16";
            this.label16.Size = new System.Drawing.Size(71, 12);
            this.label16.TabIndex = 50;
            this.label16.Text = "0x1FFFF80C:";
            // 
            // R_Optionlabel4
            // 
            this.R_Optionlabel4.AutoSize = true;
            this.R_Optionlabel4.Location = new System.Drawing.Point(97, 8);
            this.R_Optionlabel4.Name = "R_Optionlabel4";
            this.R_Optionlabel4.Size = new System.Drawing.Size(53, 12);
            this.R_Optionlabel4.TabIndex = 44;
            this.R_Optionlabel4.Text = "00FF00FF";
            // 
            // lblAdd_R
            // 
            this.lblAdd_R.AutoSize = true;
            this.lblAdd_R.Location = new System.Drawing.Point(21, 20);
            this.lblAdd_R.Name = "lblAdd_R";
            this.lblAdd_R.Size = new System.Drawing.Size(29, 12);
            this.lblAdd_R.TabIndex = 51;
            this.lblAdd_R.Text = "地址";
            // 
            // label17
            // 
            this.label17.AutoSize = true;
            this.label17.Location = new System.Drawing.Point(12, 106);
            this.label17.Name = "label17";
            this.label17.Size = new System.Drawing.Size(71, 12);
            this.label17.TabIndex = 49;
            this.label17.Text = "0x1FFFF808:";
            // 
            // label26
            // 
            this.label26.AutoSize = true;
            this.label26.Location = new System.Drawing.Point(12, 72);
            this.label26.Name = "label26";
            this.label26.Size = new System.Drawing.Size(71, 12);
            this.label26.TabIndex = 48;
            this.label26.Text = "0x1FFFF804:";
            // 
            // label27
            // 
            this.label27.AutoSize = true;
            this.label27.Location = new System.Drawing.Point(12, 41);
            this.label27.Name = "label27";
            this.label27.Size = new System.Drawing.Size(71, 12);
            this.label27.TabIndex = 47;
            this.label27.Text = "0x1FFFF800:";
            // 
            // label28
            // 
            this.label28.AutoSize = true;
            this.label28.Location = new System.Drawing.Point(107, 20);
            this.label28.Name = "label28";
            this.label28.Size = new System.Drawing.Size(41, 12);
            this.label28.TabIndex = 46;
            this.label28.Text = "[31:0]";
            // 
            // R_Optionlabel2
            // 
            this.R_Optionlabel2.AutoSize = true;
            this.R_Optionlabel2.Location = new System.Drawing.Point(101, 73);
            this.R_Optionlabel2.Name = "R_Optionlabel2";
            this.R_Optionlabel2.Size = new System.Drawing.Size(53, 12);
            this.R_Optionlabel2.TabIndex = 42;
            this.R_Optionlabel2.Text = "00FF00FF";
            // 
            // R_Optionlabel3
            // 
            this.R_Optionlabel3.AutoSize = true;
            this.R_Optionlabel3.Location = new System.Drawing.Point(101, 106);
            this.R_Optionlabel3.Name = "R_Optionlabel3";
            this.R_Optionlabel3.Size = new System.Drawing.Size(53, 12);
            this.R_Optionlabel3.TabIndex = 45;
            this.R_Optionlabel3.Text = "00FF00FF";
            // 
            // R_Optionlabel1
            // 
            this.R_Optionlabel1.AutoSize = true;
            this.R_Optionlabel1.Location = new System.Drawing.Point(101, 41);
            this.R_Optionlabel1.Name = "R_Optionlabel1";
            this.R_Optionlabel1.Size = new System.Drawing.Size(53, 12);
            this.R_Optionlabel1.TabIndex = 43;
            this.R_Optionlabel1.Text = "07F85AA5";
            // 
            // groupBox9
            // 
            this.groupBox9.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox9.Controls.Add(this.R_OptionPanel);
            this.groupBox9.Controls.Add(this.R_OptionCheckBox);
            this.groupBox9.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox9.Location = new System.Drawing.Point(8, 79);
            this.groupBox9.Name = "groupBox9";
            this.groupBox9.Size = new System.Drawing.Size(426, 165);
            this.groupBox9.TabIndex = 30;
            this.groupBox9.TabStop = false;
            // 
            // R_OptionPanel
            // 
            this.R_OptionPanel.Controls.Add(this.R_NWPROT);
            this.R_OptionPanel.Controls.Add(this.R_VDDA_MONITOR);
            this.R_OptionPanel.Controls.Add(this.R_BOOT1);
            this.R_OptionPanel.Controls.Add(this.R_DataText0);
            this.R_OptionPanel.Controls.Add(this.R_WRPText0);
            this.R_OptionPanel.Controls.Add(this.R_DataText1);
            this.R_OptionPanel.Controls.Add(this.R_WRPText1);
            this.R_OptionPanel.Controls.Add(this.lblUserdata_R);
            this.R_OptionPanel.Controls.Add(this.R_nRST_STDBY);
            this.R_OptionPanel.Controls.Add(this.R_RDPCheckBox);
            this.R_OptionPanel.Controls.Add(this.R_WRPText2);
            this.R_OptionPanel.Controls.Add(this.R_nRST_STOP);
            this.R_OptionPanel.Controls.Add(this.R_WDG_SW);
            this.R_OptionPanel.Controls.Add(this.R_WRPText3);
            this.R_OptionPanel.Controls.Add(this.lblWritePro_R);
            this.R_OptionPanel.Controls.Add(this.R_BORLVL);
            this.R_OptionPanel.Location = new System.Drawing.Point(6, 22);
            this.R_OptionPanel.Name = "R_OptionPanel";
            this.R_OptionPanel.Size = new System.Drawing.Size(410, 135);
            this.R_OptionPanel.TabIndex = 25;
            // 
            // R_NWPROT
            // 
            this.R_NWPROT.AutoCheck = false;
            this.R_NWPROT.AutoSize = true;
            this.R_NWPROT.Location = new System.Drawing.Point(112, 110);
            this.R_NWPROT.Name = "R_NWPROT";
            this.R_NWPROT.Size = new System.Drawing.Size(72, 16);
            this.R_NWPROT.TabIndex = 59;
            this.R_NWPROT.Tag = "01";
            this.R_NWPROT.Text = "无写保护";
            this.R_NWPROT.UseVisualStyleBackColor = true;
            this.R_NWPROT.Visible = false;
            // 
            // R_VDDA_MONITOR
            // 
            this.R_VDDA_MONITOR.AutoCheck = false;
            this.R_VDDA_MONITOR.AutoSize = true;
            this.R_VDDA_MONITOR.Location = new System.Drawing.Point(92, 93);
            this.R_VDDA_MONITOR.Name = "R_VDDA_MONITOR";
            this.R_VDDA_MONITOR.Size = new System.Drawing.Size(96, 16);
            this.R_VDDA_MONITOR.TabIndex = 57;
            this.R_VDDA_MONITOR.Tag = "20";
            this.R_VDDA_MONITOR.Text = "电源电压监控";
            this.R_VDDA_MONITOR.UseVisualStyleBackColor = true;
            this.R_VDDA_MONITOR.Visible = false;
            // 
            // R_BOOT1
            // 
            this.R_BOOT1.AutoCheck = false;
            this.R_BOOT1.AutoSize = true;
            this.R_BOOT1.Location = new System.Drawing.Point(10, 93);
            this.R_BOOT1.Name = "R_BOOT1";
            this.R_BOOT1.Size = new System.Drawing.Size(60, 16);
            this.R_BOOT1.TabIndex = 56;
            this.R_BOOT1.Tag = "10";
            this.R_BOOT1.Text = "nBOOT1";
            this.R_BOOT1.UseVisualStyleBackColor = true;
            this.R_BOOT1.Visible = false;
            // 
            // R_DataText0
            // 
            this.R_DataText0.Location = new System.Drawing.Point(321, 21);
            this.R_DataText0.Name = "R_DataText0";
            this.R_DataText0.ReadOnly = true;
            this.R_DataText0.Size = new System.Drawing.Size(18, 21);
            this.R_DataText0.TabIndex = 55;
            this.R_DataText0.Text = "FF";
            // 
            // R_WRPText0
            // 
            this.R_WRPText0.Location = new System.Drawing.Point(376, 61);
            this.R_WRPText0.Name = "R_WRPText0";
            this.R_WRPText0.ReadOnly = true;
            this.R_WRPText0.Size = new System.Drawing.Size(18, 21);
            this.R_WRPText0.TabIndex = 53;
            this.R_WRPText0.Text = "FF";
            // 
            // R_DataText1
            // 
            this.R_DataText1.Location = new System.Drawing.Point(295, 21);
            this.R_DataText1.Name = "R_DataText1";
            this.R_DataText1.ReadOnly = true;
            this.R_DataText1.Size = new System.Drawing.Size(18, 21);
            this.R_DataText1.TabIndex = 54;
            this.R_DataText1.Text = "FF";
            // 
            // R_WRPText1
            // 
            this.R_WRPText1.Location = new System.Drawing.Point(347, 61);
            this.R_WRPText1.Name = "R_WRPText1";
            this.R_WRPText1.ReadOnly = true;
            this.R_WRPText1.Size = new System.Drawing.Size(18, 21);
            this.R_WRPText1.TabIndex = 52;
            this.R_WRPText1.Text = "FF";
            // 
            // lblUserdata_R
            // 
            this.lblUserdata_R.AutoSize = true;
            this.lblUserdata_R.Location = new System.Drawing.Point(216, 24);
            this.lblUserdata_R.Name = "lblUserdata_R";
            this.lblUserdata_R.Size = new System.Drawing.Size(65, 12);
            this.lblUserdata_R.TabIndex = 48;
            this.lblUserdata_R.Text = "用户数据0x";
            // 
            // R_nRST_STDBY
            // 
            this.R_nRST_STDBY.AutoCheck = false;
            this.R_nRST_STDBY.AutoSize = true;
            this.R_nRST_STDBY.Location = new System.Drawing.Point(92, 18);
            this.R_nRST_STDBY.Name = "R_nRST_STDBY";
            this.R_nRST_STDBY.Size = new System.Drawing.Size(72, 16);
            this.R_nRST_STDBY.TabIndex = 44;
            this.R_nRST_STDBY.Tag = "04";
            this.R_nRST_STDBY.Text = "待机复位";
            this.R_nRST_STDBY.UseVisualStyleBackColor = true;
            // 
            // R_RDPCheckBox
            // 
            this.R_RDPCheckBox.AutoCheck = false;
            this.R_RDPCheckBox.AutoSize = true;
            this.R_RDPCheckBox.Location = new System.Drawing.Point(10, 18);
            this.R_RDPCheckBox.Name = "R_RDPCheckBox";
            this.R_RDPCheckBox.Size = new System.Drawing.Size(60, 16);
            this.R_RDPCheckBox.TabIndex = 45;
            this.R_RDPCheckBox.Tag = "A5";
            this.R_RDPCheckBox.Text = "读保护";
            this.R_RDPCheckBox.UseVisualStyleBackColor = true;
            // 
            // R_WRPText2
            // 
            this.R_WRPText2.Location = new System.Drawing.Point(321, 61);
            this.R_WRPText2.Name = "R_WRPText2";
            this.R_WRPText2.ReadOnly = true;
            this.R_WRPText2.Size = new System.Drawing.Size(18, 21);
            this.R_WRPText2.TabIndex = 51;
            this.R_WRPText2.Text = "FF";
            // 
            // R_nRST_STOP
            // 
            this.R_nRST_STOP.AutoCheck = false;
            this.R_nRST_STOP.AutoSize = true;
            this.R_nRST_STOP.Location = new System.Drawing.Point(10, 59);
            this.R_nRST_STOP.Name = "R_nRST_STOP";
            this.R_nRST_STOP.Size = new System.Drawing.Size(72, 16);
            this.R_nRST_STOP.TabIndex = 47;
            this.R_nRST_STOP.Tag = "02";
            this.R_nRST_STOP.Text = "停机复位";
            this.R_nRST_STOP.UseVisualStyleBackColor = true;
            // 
            // R_WDG_SW
            // 
            this.R_WDG_SW.AutoCheck = false;
            this.R_WDG_SW.AutoSize = true;
            this.R_WDG_SW.Location = new System.Drawing.Point(92, 61);
            this.R_WDG_SW.Name = "R_WDG_SW";
            this.R_WDG_SW.Size = new System.Drawing.Size(84, 16);
            this.R_WDG_SW.TabIndex = 46;
            this.R_WDG_SW.Tag = "01";
            this.R_WDG_SW.Text = "软件看门狗";
            this.R_WDG_SW.UseVisualStyleBackColor = true;
            // 
            // R_WRPText3
            // 
            this.R_WRPText3.Location = new System.Drawing.Point(295, 61);
            this.R_WRPText3.Name = "R_WRPText3";
            this.R_WRPText3.ReadOnly = true;
            this.R_WRPText3.Size = new System.Drawing.Size(18, 21);
            this.R_WRPText3.TabIndex = 49;
            this.R_WRPText3.Text = "FF";
            // 
            // lblWritePro_R
            // 
            this.lblWritePro_R.AutoSize = true;
            this.lblWritePro_R.Location = new System.Drawing.Point(224, 64);
            this.lblWritePro_R.Name = "lblWritePro_R";
            this.lblWritePro_R.Size = new System.Drawing.Size(65, 12);
            this.lblWritePro_R.TabIndex = 50;
            this.lblWritePro_R.Text = "写保护字0x";
            // 
            // R_BORLVL
            // 
            this.R_BORLVL.AutoCheck = false;
            this.R_BORLVL.AutoSize = true;
            this.R_BORLVL.Location = new System.Drawing.Point(10, 110);
            this.R_BORLVL.Name = "R_BORLVL";
            this.R_BORLVL.Size = new System.Drawing.Size(96, 16);
            this.R_BORLVL.TabIndex = 58;
            this.R_BORLVL.Tag = "10";
            this.R_BORLVL.Text = "欠压复位等级";
            this.R_BORLVL.UseVisualStyleBackColor = true;
            this.R_BORLVL.Visible = false;
            // 
            // R_OptionCheckBox
            // 
            this.R_OptionCheckBox.AutoSize = true;
            this.R_OptionCheckBox.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.R_OptionCheckBox.ForeColor = System.Drawing.Color.Black;
            this.R_OptionCheckBox.Location = new System.Drawing.Point(6, 0);
            this.R_OptionCheckBox.Name = "R_OptionCheckBox";
            this.R_OptionCheckBox.Size = new System.Drawing.Size(102, 16);
            this.R_OptionCheckBox.TabIndex = 24;
            this.R_OptionCheckBox.Text = "读出选项字节";
            this.R_OptionCheckBox.UseVisualStyleBackColor = true;
            this.R_OptionCheckBox.CheckedChanged += new System.EventHandler(this.ReadOption_CheckedChanged);
            // 
            // groupBox10
            // 
            this.groupBox10.BackColor = System.Drawing.SystemColors.Control;
            this.groupBox10.Controls.Add(this.ReadPanel);
            this.groupBox10.Controls.Add(this.ReadCheckBox);
            this.groupBox10.FlatStyle = System.Windows.Forms.FlatStyle.Flat;
            this.groupBox10.Location = new System.Drawing.Point(4, 6);
            this.groupBox10.Name = "groupBox10";
            this.groupBox10.Size = new System.Drawing.Size(616, 64);
            this.groupBox10.TabIndex = 31;
            this.groupBox10.TabStop = false;
            // 
            // ReadPanel
            // 
            this.ReadPanel.Controls.Add(this.SaveButton);
            this.ReadPanel.Controls.Add(this.UfileTextBox);
            this.ReadPanel.Enabled = false;
            this.ReadPanel.Location = new System.Drawing.Point(4, 22);
            this.ReadPanel.Name = "ReadPanel";
            this.ReadPanel.Size = new System.Drawing.Size(600, 31);
            this.ReadPanel.TabIndex = 25;
            // 
            // SaveButton
            // 
            this.SaveButton.Location = new System.Drawing.Point(480, 3);
            this.SaveButton.Name = "SaveButton";
            this.SaveButton.Size = new System.Drawing.Size(109, 23);
            this.SaveButton.TabIndex = 3;
            this.SaveButton.Text = "文件名及路径确定";
            this.SaveButton.UseVisualStyleBackColor = true;
            this.SaveButton.Click += new System.EventHandler(this.SaveButton_Click);
            // 
            // UfileTextBox
            // 
            this.UfileTextBox.Location = new System.Drawing.Point(6, 5);
            this.UfileTextBox.Name = "UfileTextBox";
            this.UfileTextBox.ReadOnly = true;
            this.UfileTextBox.Size = new System.Drawing.Size(458, 21);
            this.UfileTextBox.TabIndex = 25;
            this.UfileTextBox.TextChanged += new System.EventHandler(this.UfileTextBox_TextChanged);
            // 
            // ReadCheckBox
            // 
            this.ReadCheckBox.AutoSize = true;
            this.ReadCheckBox.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.ReadCheckBox.ForeColor = System.Drawing.Color.Black;
            this.ReadCheckBox.Location = new System.Drawing.Point(11, 5);
            this.ReadCheckBox.Name = "ReadCheckBox";
            this.ReadCheckBox.Size = new System.Drawing.Size(76, 16);
            this.ReadCheckBox.TabIndex = 24;
            this.ReadCheckBox.Text = "读出文件";
            this.ReadCheckBox.UseVisualStyleBackColor = true;
            this.ReadCheckBox.CheckedChanged += new System.EventHandler(this.Read_CheckedChanged);
            // 
            // StopButton
            // 
            this.StopButton.Enabled = false;
            this.StopButton.Location = new System.Drawing.Point(23, 294);
            this.StopButton.Name = "StopButton";
            this.StopButton.Size = new System.Drawing.Size(247, 40);
            this.StopButton.TabIndex = 31;
            this.StopButton.Text = "中止";
            this.StopButton.UseVisualStyleBackColor = true;
            this.StopButton.Click += new System.EventHandler(this.StopButton_Click);
            // 
            // RunButton
            // 
            this.RunButton.Enabled = false;
            this.RunButton.Location = new System.Drawing.Point(385, 294);
            this.RunButton.Name = "RunButton";
            this.RunButton.Size = new System.Drawing.Size(242, 40);
            this.RunButton.TabIndex = 29;
            this.RunButton.Text = "执行";
            this.RunButton.UseVisualStyleBackColor = true;
            this.RunButton.Click += new System.EventHandler(this.RunButton_Click);
            // 
            // panel1
            // 
            this.panel1.AutoScroll = true;
            this.panel1.Controls.Add(this.RunButton);
            this.panel1.Controls.Add(this.FunControl);
            this.panel1.Controls.Add(this.StopButton);
            this.panel1.Dock = System.Windows.Forms.DockStyle.Fill;
            this.panel1.Location = new System.Drawing.Point(0, 0);
            this.panel1.Name = "panel1";
            this.panel1.Size = new System.Drawing.Size(645, 336);
            this.panel1.TabIndex = 32;
            // 
            // ISPForm
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.AutoScroll = true;
            this.BackColor = System.Drawing.SystemColors.Control;
            this.ClientSize = new System.Drawing.Size(645, 336);
            this.Controls.Add(this.panel1);
            this.DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.Document;
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.Location = new System.Drawing.Point(0, 1);
            this.MaximizeBox = false;
            this.MaximumSize = new System.Drawing.Size(661, 375);
            this.Name = "ISPForm";
            this.Text = "Mirofen-ISP";
            this.FormClosing += new System.Windows.Forms.FormClosingEventHandler(this.ISPForm_FormClosing);
            this.Load += new System.EventHandler(this.ISPForm_Load);
            this.FunControl.ResumeLayout(false);
            this.WritePage.ResumeLayout(false);
            this.OptionInfoGroup.ResumeLayout(false);
            this.OptionInfoGroup.PerformLayout();
            this.W_WRP_2_3_Panel.ResumeLayout(false);
            this.W_WRP_2_3_Panel.PerformLayout();
            this.AfterWriteGroup.ResumeLayout(false);
            this.AfterWriteGroup.PerformLayout();
            this.AfterWritePanel.ResumeLayout(false);
            this.AfterWritePanel.PerformLayout();
            this.OptionGroup.ResumeLayout(false);
            this.OptionGroup.PerformLayout();
            this.W_OptionPanel.ResumeLayout(false);
            this.W_OptionPanel.PerformLayout();
            this.WriteGroup.ResumeLayout(false);
            this.WriteGroup.PerformLayout();
            this.WriteFilePanel.ResumeLayout(false);
            this.WriteFilePanel.PerformLayout();
            this.EraseGroup.ResumeLayout(false);
            this.EraseGroup.PerformLayout();
            this.PagePanel.ResumeLayout(false);
            this.PagePanel.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.FinalPageUpDown)).EndInit();
            ((System.ComponentModel.ISupportInitialize)(this.FirstPageUpDown)).EndInit();
            this.ReadPage.ResumeLayout(false);
            this.OptionInfoGroup_R.ResumeLayout(false);
            this.OptionInfoGroup_R.PerformLayout();
            this.R_WRP_2_3_Panel.ResumeLayout(false);
            this.R_WRP_2_3_Panel.PerformLayout();
            this.groupBox9.ResumeLayout(false);
            this.groupBox9.PerformLayout();
            this.R_OptionPanel.ResumeLayout(false);
            this.R_OptionPanel.PerformLayout();
            this.groupBox10.ResumeLayout(false);
            this.groupBox10.PerformLayout();
            this.ReadPanel.ResumeLayout(false);
            this.ReadPanel.PerformLayout();
            this.panel1.ResumeLayout(false);
            this.ResumeLayout(false);

        }

        #endregion

        private System.Windows.Forms.SaveFileDialog SaveFile;
        private System.Windows.Forms.OpenFileDialog OpenFile;
        public System.Windows.Forms.TabControl FunControl;
        private System.Windows.Forms.TabPage WritePage;
        private System.Windows.Forms.TabPage ReadPage;
        private System.Windows.Forms.RadioButton EraseSpecifyButton;
        private System.Windows.Forms.RadioButton EraseUseButton;
        private System.Windows.Forms.Label lblEndPage;
        private System.Windows.Forms.NumericUpDown FirstPageUpDown;
        private System.Windows.Forms.Label lblStartPage;
        private System.Windows.Forms.NumericUpDown FinalPageUpDown;
        private System.Windows.Forms.CheckBox VerifyCheckBox;
        private System.Windows.Forms.CheckBox GoCheckBox;
        private System.Windows.Forms.Label lblWritePro;
        public System.Windows.Forms.TextBox W_WRPText3;
        private System.Windows.Forms.Label lblUserData;
        public System.Windows.Forms.CheckBox W_nRST_STOP;
        public System.Windows.Forms.CheckBox W_WDG_SW;
        public System.Windows.Forms.CheckBox W_RDPCheckBox;
        public System.Windows.Forms.CheckBox W_nRST_STDBY;
        private System.Windows.Forms.CheckBox W_OptionCheckBox;
        private System.Windows.Forms.Button OpenButton;
        private System.Windows.Forms.TextBox DfileTextBox;
        private System.Windows.Forms.TextBox AddInput;
        private System.Windows.Forms.Label lblStartAdd;
        private System.Windows.Forms.Button SaveButton;
        private System.Windows.Forms.CheckBox AfterWriteCheckBox;
        private System.Windows.Forms.CheckBox WriteCheckBox;
        private System.Windows.Forms.CheckBox EraseCheckBox;
        private System.Windows.Forms.Button RunButton;
        private System.Windows.Forms.GroupBox EraseGroup;
        private System.Windows.Forms.RadioButton EraseAllButton;
        private System.Windows.Forms.GroupBox WriteGroup;
        private System.Windows.Forms.GroupBox OptionGroup;
        private System.Windows.Forms.GroupBox AfterWriteGroup;
        private System.Windows.Forms.Button StopButton;
        private System.Windows.Forms.GroupBox OptionInfoGroup;
        private System.Windows.Forms.Label label23;
        private System.Windows.Forms.Label label22;
        private System.Windows.Forms.Label label21;
        private System.Windows.Forms.Label label20;
        private System.Windows.Forms.Label label19;
        private System.Windows.Forms.Label W_Optionlabel3;
        private System.Windows.Forms.Label W_Optionlabel1;
        private System.Windows.Forms.Label W_Optionlabel4;
        public System.Windows.Forms.TextBox W_DataText0;
        public System.Windows.Forms.TextBox W_DataText1;
        public System.Windows.Forms.TextBox W_WRPText0;
        public System.Windows.Forms.TextBox W_WRPText1;
        public System.Windows.Forms.TextBox W_WRPText2;
        private System.Windows.Forms.GroupBox OptionInfoGroup_R;
        private System.Windows.Forms.Label label16;
        private System.Windows.Forms.Label label17;
        private System.Windows.Forms.Label label26;
        private System.Windows.Forms.Label label27;
        private System.Windows.Forms.Label label28;
        private System.Windows.Forms.Label R_Optionlabel2;
        private System.Windows.Forms.Label R_Optionlabel3;
        private System.Windows.Forms.Label R_Optionlabel1;
        private System.Windows.Forms.Label R_Optionlabel4;
        private System.Windows.Forms.GroupBox groupBox9;
        private System.Windows.Forms.CheckBox R_OptionCheckBox;
        private System.Windows.Forms.GroupBox groupBox10;
        private System.Windows.Forms.CheckBox ReadCheckBox;
        private System.Windows.Forms.TextBox UfileTextBox;
        private System.Windows.Forms.Label lblAdd;
        private System.Windows.Forms.Label lblAdd_R;
        private System.Windows.Forms.Panel W_OptionPanel;
        private System.Windows.Forms.Panel WriteFilePanel;
        private System.Windows.Forms.Panel PagePanel;
        private System.Windows.Forms.Panel ReadPanel;
        private System.Windows.Forms.Panel AfterWritePanel;
        private System.Windows.Forms.CheckBox W_BOOT1;
        private System.Windows.Forms.CheckBox W_VDDA_MONITOR;
        private System.Windows.Forms.Panel R_WRP_2_3_Panel;
        private System.Windows.Forms.Panel W_WRP_2_3_Panel;
        private System.Windows.Forms.Panel R_OptionPanel;
        private System.Windows.Forms.CheckBox R_VDDA_MONITOR;
        private System.Windows.Forms.CheckBox R_BOOT1;
        private System.Windows.Forms.TextBox R_DataText0;
        private System.Windows.Forms.TextBox R_WRPText0;
        private System.Windows.Forms.TextBox R_DataText1;
        private System.Windows.Forms.TextBox R_WRPText1;
        private System.Windows.Forms.Label lblUserdata_R;
        private System.Windows.Forms.CheckBox R_nRST_STDBY;
        private System.Windows.Forms.CheckBox R_RDPCheckBox;
        private System.Windows.Forms.TextBox R_WRPText2;
        private System.Windows.Forms.CheckBox R_nRST_STOP;
        private System.Windows.Forms.CheckBox R_WDG_SW;
        private System.Windows.Forms.TextBox R_WRPText3;
        private System.Windows.Forms.Label lblWritePro_R;
        private System.Windows.Forms.Panel panel1;
        private System.Windows.Forms.CheckBox W_NWPROT;
        private System.Windows.Forms.CheckBox W_BORLVL;
        private System.Windows.Forms.CheckBox R_NWPROT;
        private System.Windows.Forms.CheckBox R_BORLVL;
        public System.Windows.Forms.Label W_Optionlabel2;
    }
}
