using Krypton.Toolkit;
using System.Drawing;
using System.Windows.Forms;

namespace AllInOneEmail
{
    partial class FrmMain
    {
        private LinkLabel linkLabel1;
        private LinkLabel linkLabel3;
        private LinkLabel linkLabel4;
        private StatusStrip statusStrip1;
        private ToolStripStatusLabel toolStripStatusLabel3;
        private ToolStripStatusLabel toolStripStatusLabel5;
        private ToolStripStatusLabel toolStripStatusLabel8;

        private void InitializeComponent()
        {
            this.components = new System.ComponentModel.Container();
            this.kryptonManager1 = new KryptonManager();
            this.kryptonBorderEdge1 = new KryptonBorderEdge();
            this.kryptonPanel1 = new KryptonPanel();
            this.kryptonPanel2 = new KryptonPanel();
            this.kryptonPanel3 = new KryptonPanel();
            this.kryptonPanel4 = new KryptonPanel();
            this.kryptonPanel5 = new KryptonPanel();
            this.kryptonPanel6 = new KryptonPanel();
            this.kryptonPanel7 = new KryptonPanel();
            this.kryptonPanel8 = new KryptonPanel();
            this.kryptonGroupBox1 = new KryptonGroupBox();
            this.kryptonGroupBox2 = new KryptonGroupBox();
            this.kryptonGroupBox3 = new KryptonGroupBox();
            this.tableLayoutPanel2 = new TableLayoutPanel();
            this.tableLayoutPanel3 = new TableLayoutPanel();
            this.kryptonLabel1 = new KryptonLabel();
            this.kryptonLabel2 = new KryptonLabel();
            this.kryptonLabel3 = new KryptonLabel();
            this.kryptonLabel4 = new KryptonLabel();
            this.kryptonLabel5 = new KryptonLabel();
            this.kryptonLabel6 = new KryptonLabel();
            this.comEngine = new KryptonComboBox();
            this.comLanguage = new KryptonComboBox();
            this.comSocial = new KryptonComboBox();
            this.nudMaxNum = new KryptonNumericUpDown();
            this.nudDelay = new KryptonNumericUpDown();
            this.rbPerson = new RadioButton();
            this.rbBusiness = new RadioButton();
            this.txtEmail = new KryptonTextBox();
            this.txtKeyword = new KryptonTextBox();
            this.btnStart = new KryptonButton();
            this.btnStop = new KryptonButton();
            this.btnMap = new KryptonButton();
            this.btnClear = new KryptonButton();
            this.btnExport = new KryptonButton();
            this.btnAbout = new KryptonButton();
            this.pictureBox1 = new PictureBox();
            this.pictureBox2 = new PictureBox();
            this.pictureBox3 = new PictureBox();
            this.labUrl = new KryptonLabel();
            this.labEmail = new KryptonLabel();
            this.labCheck = new KryptonLabel();
            this.label1 = new Label();
            this.dgvList = new KryptonDataGridView();
            this.Column1 = new DataGridViewTextBoxColumn();
            this.Column2 = new DataGridViewTextBoxColumn();
            this.Column3 = new DataGridViewTextBoxColumn();
            this.Column4 = new DataGridViewTextBoxColumn();
            this.panelCheck = new Panel();
            this.panelWait = new Panel();
            this.linkLabel1 = new LinkLabel();
            this.linkLabel3 = new LinkLabel();
            this.linkLabel4 = new LinkLabel();
            this.statusStrip1 = new StatusStrip();
            this.toolStripStatusLabel3 = new ToolStripStatusLabel();
            this.toolStripStatusLabel5 = new ToolStripStatusLabel();
            this.toolStripStatusLabel8 = new ToolStripStatusLabel();
            ((System.ComponentModel.ISupportInitialize)this.nudMaxNum).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.nudDelay).BeginInit();
            ((System.ComponentModel.ISupportInitialize)this.dgvList).BeginInit();
            this.SuspendLayout();
            //
            // settings: engine, country, social, maximum, delay
            //
            this.kryptonLabel1.Text = "Engine";
            this.kryptonLabel2.Text = "Country";
            this.kryptonLabel3.Text = "Social";
            this.kryptonLabel4.Text = "Maximum";
            this.kryptonLabel5.Text = "Delay (s)";
            this.nudMaxNum.Maximum = 1000;
            this.nudMaxNum.Minimum = 1;
            this.nudMaxNum.Value = 10;
            this.nudDelay.Maximum = 60;
            this.nudDelay.Value = 1;
            this.tableLayoutPanel2.ColumnCount = 4;
            this.tableLayoutPanel2.Dock = DockStyle.Fill;
            this.tableLayoutPanel2.Controls.Add(this.kryptonLabel1, 0, 0);
            this.tableLayoutPanel2.Controls.Add(this.comEngine, 1, 0);
            this.tableLayoutPanel2.Controls.Add(this.kryptonLabel4, 2, 0);
            this.tableLayoutPanel2.Controls.Add(this.nudMaxNum, 3, 0);
            this.tableLayoutPanel2.Controls.Add(this.kryptonLabel2, 0, 1);
            this.tableLayoutPanel2.Controls.Add(this.comLanguage, 1, 1);
            this.tableLayoutPanel2.Controls.Add(this.kryptonLabel5, 2, 1);
            this.tableLayoutPanel2.Controls.Add(this.nudDelay, 3, 1);
            this.tableLayoutPanel2.Controls.Add(this.kryptonLabel3, 0, 2);
            this.tableLayoutPanel2.Controls.Add(this.comSocial, 1, 2);
            this.kryptonGroupBox1.Text = "Settings";
            this.kryptonGroupBox1.Dock = DockStyle.Left;
            this.kryptonGroupBox1.Width = 420;
            this.kryptonGroupBox1.Controls.Add(this.tableLayoutPanel2);
            //
            // mode and addresses
            //
            this.kryptonLabel6.Text = "Mode";
            this.rbPerson.Text = "Person";
            this.rbPerson.Checked = true;
            this.rbPerson.CheckedChanged += new System.EventHandler(this.rbPerson_CheckedChanged);
            this.rbBusiness.Text = "Business";
            this.rbBusiness.CheckedChanged += new System.EventHandler(this.rbBusiness_CheckedChanged);
            this.txtEmail.Multiline = true;
            this.txtEmail.ScrollBars = ScrollBars.Vertical;
            this.txtEmail.Dock = DockStyle.Fill;
            this.tableLayoutPanel3.ColumnCount = 3;
            this.tableLayoutPanel3.RowCount = 2;
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Absolute, 30F));
            this.tableLayoutPanel3.RowStyles.Add(new RowStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel3.Dock = DockStyle.Fill;
            this.tableLayoutPanel3.Controls.Add(this.kryptonLabel6, 0, 0);
            this.tableLayoutPanel3.Controls.Add(this.rbPerson, 1, 0);
            this.tableLayoutPanel3.Controls.Add(this.rbBusiness, 2, 0);
            this.tableLayoutPanel3.Controls.Add(this.txtEmail, 0, 1);
            this.tableLayoutPanel3.SetColumnSpan(this.txtEmail, 3);
            this.kryptonGroupBox2.Text = "E-mail addresses";
            this.kryptonGroupBox2.Dock = DockStyle.Fill;
            this.kryptonGroupBox2.Controls.Add(this.tableLayoutPanel3);
            this.txtKeyword.Dock = DockStyle.Top;
            this.kryptonGroupBox3.Text = "Keyword";
            this.kryptonGroupBox3.Dock = DockStyle.Right;
            this.kryptonGroupBox3.Width = 260;
            this.kryptonGroupBox3.Controls.Add(this.txtKeyword);
            this.kryptonPanel1.Dock = DockStyle.Top;
            this.kryptonPanel1.Height = 150;
            this.kryptonPanel1.Controls.Add(this.kryptonGroupBox2);
            this.kryptonPanel1.Controls.Add(this.kryptonGroupBox3);
            this.kryptonPanel1.Controls.Add(this.kryptonGroupBox1);
            //
            // buttons and counters
            //
            this.btnStart.Text = "Start";
            this.btnStart.Click += new System.EventHandler(this.btnStart_Click);
            this.btnStop.Text = "Stop";
            this.btnStop.Click += new System.EventHandler(this.btnStop_Click);
            this.btnMap.Text = "Map";
            this.btnMap.Tag = "https://www.google.com/maps";
            this.btnMap.Click += new System.EventHandler(this.btnMap_Click);
            this.btnClear.Text = "Clear";
            this.btnClear.Click += new System.EventHandler(this.btnClear_Click);
            this.btnExport.Text = "Export";
            this.btnExport.Click += new System.EventHandler(this.btnExport_Click);
            this.btnAbout.Text = "About";
            this.btnAbout.Click += new System.EventHandler(this.btnAbout_Click);
            this.kryptonPanel6.Dock = DockStyle.Left;
            this.kryptonPanel6.Width = 170;
            this.kryptonPanel6.Controls.AddRange(new Control[] { this.btnStart, this.btnStop });
            this.btnStart.Location = new Point(5, 8);
            this.btnStop.Location = new Point(85, 8);
            this.kryptonPanel7.Dock = DockStyle.Left;
            this.kryptonPanel7.Width = 330;
            this.kryptonPanel7.Controls.AddRange(new Control[] { this.btnMap, this.btnClear, this.btnExport, this.btnAbout });
            this.btnMap.Location = new Point(5, 8);
            this.btnClear.Location = new Point(85, 8);
            this.btnExport.Location = new Point(165, 8);
            this.btnAbout.Location = new Point(245, 8);
            this.pictureBox1.Size = this.pictureBox2.Size = new Size(16, 16);
            this.pictureBox1.BackColor = Color.SteelBlue;
            this.pictureBox2.BackColor = Color.SeaGreen;
            this.pictureBox1.Location = new Point(10, 14);
            this.labUrl.Location = new Point(30, 14);
            this.pictureBox2.Location = new Point(110, 14);
            this.labEmail.Location = new Point(130, 14);
            this.kryptonPanel5.Dock = DockStyle.Fill;
            this.kryptonPanel5.Controls.AddRange(new Control[] { this.pictureBox1, this.labUrl, this.pictureBox2, this.labEmail });
            this.kryptonPanel2.Dock = DockStyle.Top;
            this.kryptonPanel2.Height = 44;
            this.kryptonPanel2.Controls.Add(this.kryptonPanel5);
            this.kryptonPanel2.Controls.Add(this.kryptonPanel7);
            this.kryptonPanel2.Controls.Add(this.kryptonPanel6);
            this.kryptonBorderEdge1.Dock = DockStyle.Top;
            //
            // the grid, with the check and wait panels over it
            //
            this.Column1.HeaderText = "Name";
            this.Column1.DataPropertyName = "gwpgSC4l";
            this.Column2.HeaderText = "Url";
            this.Column2.DataPropertyName = "gwpgSC8o";
            this.Column3.HeaderText = "Social";
            this.Column3.DataPropertyName = "gwpgSC8j";
            this.Column4.HeaderText = "Email";
            this.Column4.DataPropertyName = "gwpgSC8n";
            this.dgvList.AutoGenerateColumns = false;
            this.dgvList.AllowUserToAddRows = false;
            this.dgvList.ReadOnly = true;
            this.dgvList.AutoSizeColumnsMode = DataGridViewAutoSizeColumnsMode.Fill;
            this.dgvList.Columns.AddRange(new DataGridViewColumn[] { this.Column1, this.Column2, this.Column3, this.Column4 });
            this.dgvList.Dock = DockStyle.Fill;
            this.pictureBox3.Size = new Size(16, 16);
            this.pictureBox3.BackColor = Color.Orange;
            this.pictureBox3.Location = new Point(10, 12);
            this.labCheck.Text = "Waiting for the check page";
            this.labCheck.Location = new Point(30, 12);
            this.panelCheck.Size = new Size(300, 40);
            this.panelCheck.Location = new Point(300, 100);
            this.panelCheck.Visible = false;
            this.panelCheck.Controls.AddRange(new Control[] { this.pictureBox3, this.labCheck });
            this.label1.Text = "Please wait...";
            this.label1.Location = new Point(10, 12);
            this.panelWait.Size = new Size(300, 40);
            this.panelWait.Location = new Point(300, 150);
            this.panelWait.Visible = false;
            this.panelWait.Controls.Add(this.label1);
            this.kryptonPanel3.Dock = DockStyle.Fill;
            this.kryptonPanel3.Controls.Add(this.panelCheck);
            this.kryptonPanel3.Controls.Add(this.panelWait);
            this.kryptonPanel3.Controls.Add(this.dgvList);
            //
            // links and status bar
            //
            this.linkLabel1.Text = "0";
            this.linkLabel1.Tag = 0;
            this.linkLabel1.AutoSize = true;
            this.linkLabel1.Location = new Point(10, 6);
            this.linkLabel3.Text = "Site";
            this.linkLabel3.AutoSize = true;
            this.linkLabel3.Location = new Point(120, 6);
            this.linkLabel3.Click += new System.EventHandler(this.btnMap_Click);
            this.linkLabel4.Text = "Web";
            this.linkLabel4.AutoSize = true;
            this.linkLabel4.Location = new Point(200, 6);
            this.linkLabel4.Click += new System.EventHandler(this.btnMap_Click);
            this.kryptonPanel8.Dock = DockStyle.Fill;
            this.kryptonPanel8.Controls.AddRange(new Control[] { this.linkLabel1, this.linkLabel3, this.linkLabel4 });
            this.kryptonPanel4.Dock = DockStyle.Bottom;
            this.kryptonPanel4.Height = 28;
            this.kryptonPanel4.Controls.Add(this.kryptonPanel8);
            this.toolStripStatusLabel3.Text = "Emails: 0";
            this.statusStrip1.Items.AddRange(new ToolStripItem[] { this.toolStripStatusLabel3, this.toolStripStatusLabel5, this.toolStripStatusLabel8 });
            //
            // FrmMain
            //
            this.ClientSize = new Size(1000, 640);
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Controls.Add(this.kryptonPanel3);
            this.Controls.Add(this.kryptonBorderEdge1);
            this.Controls.Add(this.kryptonPanel2);
            this.Controls.Add(this.kryptonPanel1);
            this.Controls.Add(this.kryptonPanel4);
            this.Controls.Add(this.statusStrip1);
            this.Load += new System.EventHandler(this.FrmMain_Load);
            this.FormClosing += new FormClosingEventHandler(this.FrmMain_FormClosing);
            this.FormClosed += new FormClosedEventHandler(this.FrmMain_FormClosed);
            ((System.ComponentModel.ISupportInitialize)this.nudMaxNum).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.nudDelay).EndInit();
            ((System.ComponentModel.ISupportInitialize)this.dgvList).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();
        }
    }
}
