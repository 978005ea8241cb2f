namespace WifiC4Config
{
    partial class MainForm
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
        /// 设计器支持所需的方法 - 不要修改
        /// 使用代码编辑器修改此方法的内容。
        /// </summary>
        private void InitializeComponent()
        {
            this.pnlButtons = new System.Windows.Forms.FlowLayoutPanel();
            this.lbDevice = new System.Windows.Forms.Label();
            this.btnCheck = new System.Windows.Forms.Button();
            this.btnRead = new System.Windows.Forms.Button();
            this.btnWrite = new System.Windows.Forms.Button();
            this.btnReadStore = new System.Windows.Forms.Button();
            this.btnTiming = new System.Windows.Forms.Button();
            this.btnClearStore = new System.Windows.Forms.Button();
            this.btnRestart = new System.Windows.Forms.Button();
            this.grid = new System.Windows.Forms.DataGridView();
            this.colId = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colDescription = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.colValue = new System.Windows.Forms.DataGridViewTextBoxColumn();
            this.txtLog = new System.Windows.Forms.TextBox();
            this.pnlButtons.SuspendLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).BeginInit();
            this.SuspendLayout();
            // 
            // pnlButtons
            // 
            this.pnlButtons.AutoSize = true;
            this.pnlButtons.Controls.Add(this.lbDevice);
            this.pnlButtons.Controls.Add(this.btnCheck);
            this.pnlButtons.Controls.Add(this.btnRead);
            this.pnlButtons.Controls.Add(this.btnWrite);
            this.pnlButtons.Controls.Add(this.btnReadStore);
            this.pnlButtons.Controls.Add(this.btnTiming);
            this.pnlButtons.Controls.Add(this.btnClearStore);
            this.pnlButtons.Controls.Add(this.btnRestart);
            this.pnlButtons.Dock = System.Windows.Forms.DockStyle.Top;
            this.pnlButtons.Name = "pnlButtons";
            // 
            // lbDevice
            // 
            this.lbDevice.AutoSize = true;
            this.lbDevice.Margin = new System.Windows.Forms.Padding(3, 9, 3, 0);
            this.lbDevice.Name = "lbDevice";
            // 
            // btnCheck
            // 
            this.btnCheck.AutoSize = true;
            this.btnCheck.Name = "btnCheck";
            this.btnCheck.Text = "检查设备";
            this.btnCheck.Click += new System.EventHandler(this.btnCheck_Click);
            // 
            // btnRead
            // 
            this.btnRead.AutoSize = true;
            this.btnRead.Name = "btnRead";
            this.btnRead.Text = "读取";
            this.btnRead.Click += new System.EventHandler(this.btnRead_Click);
            // 
            // btnWrite
            // 
            this.btnWrite.AutoSize = true;
            this.btnWrite.Name = "btnWrite";
            this.btnWrite.Text = "写入";
            this.btnWrite.Click += new System.EventHandler(this.btnWrite_Click);
            // 
            // btnReadStore
            // 
            this.btnReadStore.AutoSize = true;
            this.btnReadStore.Name = "btnReadStore";
            this.btnReadStore.Text = "读取存储数据";
            this.btnReadStore.Click += new System.EventHandler(this.btnReadStore_Click);
            // 
            // btnTiming
            // 
            this.btnTiming.AutoSize = true;
            this.btnTiming.Name = "btnTiming";
            this.btnTiming.Text = "校准时间";
            this.btnTiming.Click += new System.EventHandler(this.btnTiming_Click);
            // 
            // btnClearStore
            // 
            this.btnClearStore.AutoSize = true;
            this.btnClearStore.Name = "btnClearStore";
            this.btnClearStore.Text = "清除存储数据";
            this.btnClearStore.Click += new System.EventHandler(this.btnClearStore_Click);
            // 
            // btnRestart
            // 
            this.btnRestart.AutoSize = true;
            this.btnRestart.Name = "btnRestart";
            this.btnRestart.Text = "重启设备";
            this.btnRestart.Click += new System.EventHandler(this.btnRestart_Click);
            // 
            // grid
            // 
            this.grid.AllowUserToAddRows = false;
            this.grid.AllowUserToDeleteRows = false;
            this.grid.AutoSizeColumnsMode = System.Windows.Forms.DataGridViewAutoSizeColumnsMode.Fill;
            this.grid.Columns.AddRange(new System.Windows.Forms.DataGridViewColumn[] {
            this.colId,
            this.colDescription,
            this.colValue});
            this.grid.Dock = System.Windows.Forms.DockStyle.Fill;
            this.grid.Name = "grid";
            this.grid.RowHeadersVisible = false;
            this.grid.CellEndEdit += new System.Windows.Forms.DataGridViewCellEventHandler(this.grid_CellEndEdit);
            // 
            // colId
            // 
            this.colId.HeaderText = "字典ID";
            this.colId.Name = "colId";
            this.colId.ReadOnly = true;
            // 
            // colDescription
            // 
            this.colDescription.HeaderText = "描述";
            this.colDescription.Name = "colDescription";
            this.colDescription.ReadOnly = true;
            // 
            // colValue
            // 
            this.colValue.HeaderText = "值";
            this.colValue.Name = "colValue";
            // 
            // txtLog
            // 
            this.txtLog.Dock = System.Windows.Forms.DockStyle.Bottom;
            this.txtLog.Multiline = true;
            this.txtLog.Name = "txtLog";
            this.txtLog.ReadOnly = true;
            this.txtLog.ScrollBars = System.Windows.Forms.ScrollBars.Vertical;
            this.txtLog.Size = new System.Drawing.Size(800, 120);
            // 
            // MainForm
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(800, 480);
            this.Controls.Add(this.grid);
            this.Controls.Add(this.txtLog);
            this.Controls.Add(this.pnlButtons);
            this.Name = "MainForm";
            this.Text = "WifiC4 配置";
            this.pnlButtons.ResumeLayout(false);
            this.pnlButtons.PerformLayout();
            ((System.ComponentModel.ISupportInitialize)(this.grid)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }

        #endregion

        private System.Windows.Forms.FlowLayoutPanel pnlButtons;
        private System.Windows.Forms.Label lbDevice;
        private System.Windows.Forms.Button btnCheck;
        private System.Windows.Forms.Button btnRead;
        private System.Windows.Forms.Button btnWrite;
        private System.Windows.Forms.Button btnReadStore;
        private System.Windows.Forms.Button btnTiming;
        private System.Windows.Forms.Button btnClearStore;
        private System.Windows.Forms.Button btnRestart;
        private System.Windows.Forms.DataGridView grid;
        private System.Windows.Forms.DataGridViewTextBoxColumn colId;
        private System.Windows.Forms.DataGridViewTextBoxColumn colDescription;
        private System.Windows.Forms.DataGridViewTextBoxColumn colValue;
        private System.Windows.Forms.TextBox txtLog;
    }
}
