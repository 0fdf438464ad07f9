namespace ISP
{
    partial class DeviceInfo
    {
        /// <summary>
        /// Required designer variable.
        /// </summary>
        private System.ComponentModel.IContainer components = null;
        private DevComponents.DotNetBar.Controls.DataGridViewX dgvXDevInfo;
        private System.Windows.Forms.Button btn1set;
        private System.Windows.Forms.DataGridViewTextBoxColumn index;
        private DevComponents.DotNetBar.Controls.DataGridViewButtonXColumn productSelect;
        private System.Windows.Forms.DataGridViewComboBoxColumn comIndex;
        private System.Windows.Forms.DataGridViewComboBoxColumn baudrate;
        private DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn timeout;
        private System.Windows.Forms.DataGridViewComboBoxColumn chipName;
        private System.Windows.Forms.DataGridViewTextBoxColumn chipPID;
        private System.Windows.Forms.DataGridViewTextBoxColumn FWVersion;
        private DevComponents.DotNetBar.Controls.DataGridViewProgressBarXColumn Progress;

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
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle2 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle3 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle4 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle5 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle6 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle7 = new System.Windows.Forms.DataGridViewCellStyle();
            System.Windows.Forms.DataGridViewCellStyle dataGridViewCellStyle8 = new System.Windows.Forms.DataGridViewCellStyle();

            this.dgvXDevInfo = new DevComponents.DotNetBar.Controls.DataGridViewX();
            this.btn1set = new System.Windows.Forms.Button();
            this.index = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.productSelect = new DevComponents.DotNetBar.Controls.DataGridViewButtonXColumn();
            this.comIndex = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.baudrate = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.timeout = new DevComponents.DotNetBar.Controls.DataGridViewIntegerInputColumn();
            this.chipName = new System.Windows.Forms.DataGridViewComboBoxColumn();
            this.chipPID = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.FWVersion = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.Progress = new DevComponents.DotNetBar.Controls.DataGridViewProgressBarXColumn();
            ((System.ComponentModel.ISupportInitialize)(this.dgvXDevInfo)).BeginInit();
            this.SuspendLayout();
            // 
            // dgvXDevInfo
            // 
            this.dgvXDevInfo.AllowUserToAddRows = false;
            this.dgvXDevInfo.BackgroundColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle2.BackColor = System.Drawing.SystemColors.Control;
            dataGridViewCellStyle2.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle2.ForeColor = System.Drawing.SystemColors.WindowText;
            dataGridViewCellStyle2.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle2.SelectionForeColor = System.Drawing.SystemColors.HighlightText;
            this.dgvXDevInfo.ColumnHeadersDefaultCellStyle = dataGridViewCellStyle2;
            this.dgvXDevInfo.ColumnHeadersHeightSizeMode = System.Windows.Forms.DataGridViewColumnHeadersHeightSizeMode.AutoSize;
            this.dgvXDevInfo.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.index,
            this.productSelect,
            this.comIndex,
            this.baudrate,
            this.timeout,
            this.chipName,
            this.chipPID,
            this.FWVersion,
            this.Progress});
            dataGridViewCellStyle3.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleLeft;
            dataGridViewCellStyle3.BackColor = System.Drawing.SystemColors.Window;
            dataGridViewCellStyle3.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            dataGridViewCellStyle3.ForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.SelectionBackColor = System.Drawing.SystemColors.Highlight;
            dataGridViewCellStyle3.SelectionForeColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle3.WrapMode = System.Windows.Forms.DataGridViewTriState.False;
            this.dgvXDevInfo.DefaultCellStyle = dataGridViewCellStyle3;
            this.dgvXDevInfo.Dock = System.Windows.Forms.DockStyle.Fill;
            this.dgvXDevInfo.GridColor = System.Drawing.Color.FromArgb(208, 215, 229);
            this.dgvXDevInfo.Location = new System.Drawing.Point(0, 0);
            this.dgvXDevInfo.MultiSelect = false;
            this.dgvXDevInfo.Name = "dgvXDevInfo";
            this.dgvXDevInfo.RowHeadersVisible = false;
            this.dgvXDevInfo.RowTemplate.Height = 23;
            this.dgvXDevInfo.Size = new System.Drawing.Size(585, 111);
            this.dgvXDevInfo.TabIndex = 1;
            this.dgvXDevInfo.CellContentClick += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvXDevInfo_CellContentClick);
            this.dgvXDevInfo.CellValueChanged += new System.Windows.Forms.DataGridViewCellEventHandler(this.dgvXDevInfo_CellValueChanged);
            // 
            // btn1set
            // 
            this.btn1set.Location = new System.Drawing.Point(669, 31);
            this.btn1set.Name = "btn1set";
            this.btn1set.Size = new System.Drawing.Size(75, 23);
            this.btn1set.TabIndex = 2;
            this.btn1set.Text = "button1";
            this.btn1set.UseVisualStyleBackColor = true;
            // 
            // index
            // 
            dataGridViewCellStyle4.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle4.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.index.DefaultCellStyle = dataGridViewCellStyle4;
            this.index.HeaderText = "产品";
            this.index.Name = "index";
            this.index.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.index.Width = 58;
            // 
            // productSelect
            // 
            dataGridViewCellStyle5.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            dataGridViewCellStyle5.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.productSelect.DefaultCellStyle = dataGridViewCellStyle5;
            this.productSelect.HeaderText = "设置";
            this.productSelect.MinimumWidth = 10;
            this.productSelect.Name = "productSelect";
            this.productSelect.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.productSelect.Text = null;
            this.productSelect.Width = 72;
            // 
            // comIndex
            // 
            this.comIndex.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.comIndex.HeaderText = "端口号";
            this.comIndex.Name = "comIndex";
            this.comIndex.Width = 55;
            // 
            // baudrate
            // 
            this.baudrate.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.None;
            this.baudrate.HeaderText = "波特率";
            this.baudrate.Items.AddRange(new object[] {
            "115200",
            "57600",
            "38400",
            "19200",
            "9600",
            "4800",
            "2400",
            "1200"});
            this.baudrate.Name = "baudrate";
            this.baudrate.Width = 62;
            // 
            // timeout
            // 
            // 
            // 
            // 
            this.timeout.BackgroundStyle.BackColor = System.Drawing.SystemColors.Window;
            this.timeout.BackgroundStyle.Class = "DataGridViewNumericBorder";
            this.timeout.BackgroundStyle.CornerType = DevComponents.DotNetBar.eCornerType.Square;
            this.timeout.BackgroundStyle.TextColor = System.Drawing.SystemColors.ControlText;
            dataGridViewCellStyle6.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.timeout.DefaultCellStyle = dataGridViewCellStyle6;
            this.timeout.HeaderText = "超时(s)";
            this.timeout.InputHorizontalAlignment = DevComponents.Editors.eHorizontalAlignment.Center;
            this.timeout.MinimumWidth = 10;
            this.timeout.MinValue = 0;
            this.timeout.Name = "timeout";
            this.timeout.ShowUpDown = true;
            this.timeout.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.timeout.Width = 53;
            // 
            // chipName
            // 
            this.chipName.HeaderText = "芯片名称";
            this.chipName.Name = "chipName";
            this.chipName.Width = 130;
            // 
            // chipPID
            // 
            dataGridViewCellStyle7.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.chipPID.DefaultCellStyle = dataGridViewCellStyle7;
            this.chipPID.HeaderText = "PID";
            this.chipPID.Name = "chipPID";
            this.chipPID.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.chipPID.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.chipPID.Width = 35;
            // 
            // FWVersion
            // 
            this.FWVersion.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.DisplayedCells;
            dataGridViewCellStyle8.Alignment = System.Windows.Forms.DataGridViewContentAlignment.MiddleCenter;
            this.FWVersion.DefaultCellStyle = dataGridViewCellStyle8;
            this.FWVersion.HeaderText = "固件版本";
            this.FWVersion.Name = "FWVersion";
            this.FWVersion.Resizable = System.Windows.Forms.DataGridViewTriState.True;
            this.FWVersion.SortMode = System.Windows.Forms.DataGridViewColumnSortMode.NotSortable;
            this.FWVersion.Width = 59;
            // 
            // Progress
            // 
            this.Progress.AutoSizeMode = System.Windows.Forms.DataGridViewAutoSizeColumnMode.Fill;
            this.Progress.HeaderText = "进度";
            this.Progress.Name = "Progress";
            this.Progress.Style = DevComponents.DotNetBar.eDotNetBarStyle.StyleManagerControlled;
            this.Progress.Text = null;
            this.Progress.TextVisible = true;
            // 
            // DeviceInfo
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(585, 111);
            this.CloseButton = false;
            this.CloseButtonVisible = false;
            this.Controls.Add(this.dgvXDevInfo);
            this.DockAreas = WeifenLuo.WinFormsUI.Docking.DockAreas.DockTop;
            this.Font = new System.Drawing.Font("宋体", 9F, System.Drawing.FontStyle.Regular, System.Drawing.GraphicsUnit.Point, ((byte)(134)));
            this.Name = "DeviceInfo";
            this.Text = "设备控制信息";
            this.Load += new System.EventHandler(this.DeviceInfo_Load);
            ((System.ComponentModel.ISupportInitialize)(this.dgvXDevInfo)).EndInit();
            this.ResumeLayout(false);

        }
        #endregion
    }
}
