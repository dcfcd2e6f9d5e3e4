using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Linq;
using System.Windows.Forms;
using System.Drawing;
using Auto_Golike.Model;

namespace Auto_Golike.Forms
{
    public class fOverviewAccount : Form
    {
        private DataGridViewRow row;
        private List<Job> historyJobs;
        private IContainer components;
        private TabControl tabControl1;
        private TabPage tabPage2;
        private Panel panel3;
        private DataGridView dtgvHisJob;
        private DataGridViewTextBoxColumn stt;
        private DataGridViewTextBoxColumn type;
        private DataGridViewTextBoxColumn price;
        private DataGridViewTextBoxColumn status;
        private DataGridViewTextBoxColumn message;
        private DataGridViewTextBoxColumn link;
        private DataGridViewTextBoxColumn working_date;
        private Panel panel2;
        private ToolStrip toolStrip1;
        private ToolStripLabel lbTotal;
        private ToolStripLabel lbDone;
        private ToolStripLabel lbError;
        private Panel panel1;
        private Label label14;
        private ComboBox job_filter;
        private Label lbl_name;
        private Label label15;
        private Label lbl_uid;
        private TabControl tabControl2;
        private TabPage tabPage1;
        private TableLayoutPanel tableLayoutPanel1;
        private Button btnSubmit;
        private Button btnCancel;
        private TextBox txbProxy;
        private Label label11;
        private TextBox txbNote;
        private Label label12;
        private TextBox txbUserAgent;
        private Label label13;
        private TextBox txbBirthday;
        private Label label10;
        private TextBox txbPassGolike;
        private Label label8;
        private TextBox txbGolike;
        private Label label9;
        private TextBox txbUid;
        private Label label7;
        private TextBox txbPassMail;
        private Label label6;
        private TextBox txbMail;
        private Label label3;
        private TextBox txb2fa;
        private Label label5;
        private RichTextBox txbCookie;
        private Label label4;
        private TextBox txbPass;
        private Label label2;
        private TextBox txbFacebook;
        private Label label1;
        private TabPage tabPage3;
        private Panel panel4;
        private DataGridView dataGridView1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn1;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn2;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn3;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn4;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn5;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn6;
        private DataGridViewTextBoxColumn dataGridViewTextBoxColumn7;
        private Panel panel5;
        private ToolStrip toolStrip2;
        private ToolStripLabel toolStripLabel1;
        private ToolStripLabel toolStripLabel2;
        private ToolStripLabel toolStripLabel3;
        private Panel panel6;
        private Label label16;
        private ComboBox comboBox1;
        private Label label17;
        private Label label18;
        private Label label19;

        public fOverviewAccount(DataGridViewRow row, List<Job> historyJobs)
        {
            InitializeComponent();
            this.row = row;
            this.historyJobs = historyJobs;
        }

        private void InitializeComponent()
        {
            this.tabControl1 = new TabControl();
            this.tabPage1 = new TabPage();
            this.tableLayoutPanel1 = new TableLayoutPanel();
            this.label1 = new Label();
            this.txbFacebook = new TextBox();
            this.label2 = new Label();
            this.txbPass = new TextBox();
            this.label4 = new Label();
            this.txbCookie = new RichTextBox();
            this.label5 = new Label();
            this.txb2fa = new TextBox();
            this.label7 = new Label();
            this.txbUid = new TextBox();
            this.label3 = new Label();
            this.txbMail = new TextBox();
            this.label6 = new Label();
            this.txbPassMail = new TextBox();
            this.label10 = new Label();
            this.txbBirthday = new TextBox();
            this.label9 = new Label();
            this.txbGolike = new TextBox();
            this.label8 = new Label();
            this.txbPassGolike = new TextBox();
            this.label11 = new Label();
            this.txbProxy = new TextBox();
            this.label13 = new Label();
            this.txbUserAgent = new TextBox();
            this.label12 = new Label();
            this.txbNote = new TextBox();
            this.btnSubmit = new Button();
            this.btnCancel = new Button();
            this.tabPage2 = new TabPage();
            this.panel1 = new Panel();
            this.lbl_uid = new Label();
            this.lbl_name = new Label();
            this.job_filter = new ComboBox();
            this.toolStrip1 = new ToolStrip();
            this.lbTotal = new ToolStripLabel();
            this.lbDone = new ToolStripLabel();
            this.lbError = new ToolStripLabel();
            this.dtgvHisJob = new DataGridView();
            this.stt = new DataGridViewTextBoxColumn();
            this.type = new DataGridViewTextBoxColumn();
            this.price = new DataGridViewTextBoxColumn();
            this.status = new DataGridViewTextBoxColumn();
            this.message = new DataGridViewTextBoxColumn();
            this.link = new DataGridViewTextBoxColumn();
            this.working_date = new DataGridViewTextBoxColumn();
            this.tabControl1.Controls.Add(this.tabPage1);
            this.tabControl1.Controls.Add(this.tabPage2);
            this.tabControl1.Dock = DockStyle.Fill;
            this.tabPage1.Controls.Add(this.tableLayoutPanel1);
            this.tabPage1.Text = "Thông tin";
            this.tableLayoutPanel1.AutoScroll = true;
            this.tableLayoutPanel1.ColumnCount = 2;
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Absolute, 100F));
            this.tableLayoutPanel1.ColumnStyles.Add(new ColumnStyle(SizeType.Percent, 100F));
            this.tableLayoutPanel1.Controls.AddRange(new Control[] { this.label1, this.txbFacebook, this.label2, this.txbPass, this.label4, this.txbCookie, this.label5, this.txb2fa, this.label7, this.txbUid, this.label3, this.txbMail, this.label6, this.txbPassMail, this.label10, this.txbBirthday, this.label9, this.txbGolike, this.label8, this.txbPassGolike, this.label11, this.txbProxy, this.label13, this.txbUserAgent, this.label12, this.txbNote, this.btnSubmit, this.btnCancel });
            this.tableLayoutPanel1.Dock = DockStyle.Fill;
            this.label1.Text = "Facebook";
            this.txbFacebook.Dock = DockStyle.Fill;
            this.label2.Text = "Pass";
            this.txbPass.Dock = DockStyle.Fill;
            this.label4.Text = "Cookie";
            this.txbCookie.Dock = DockStyle.Fill;
            this.label5.Text = "2FA";
            this.txb2fa.Dock = DockStyle.Fill;
            this.label7.Text = "UID";
            this.txbUid.Dock = DockStyle.Fill;
            this.label3.Text = "Mail";
            this.txbMail.Dock = DockStyle.Fill;
            this.label6.Text = "Pass mail";
            this.txbPassMail.Dock = DockStyle.Fill;
            this.label10.Text = "Birthday";
            this.txbBirthday.Dock = DockStyle.Fill;
            this.label9.Text = "Golike";
            this.txbGolike.Dock = DockStyle.Fill;
            this.label8.Text = "Pass golike";
            this.txbPassGolike.Dock = DockStyle.Fill;
            this.label11.Text = "Proxy";
            this.txbProxy.Dock = DockStyle.Fill;
            this.label13.Text = "User agent";
            this.txbUserAgent.Dock = DockStyle.Fill;
            this.label12.Text = "Note";
            this.txbNote.Dock = DockStyle.Fill;
            this.txbCookie.Height = 60;
            this.btnSubmit.Text = "Cập nhật";
            this.btnSubmit.Click += this.btnSubmit_Click;
            this.btnCancel.Text = "Hủy";
            this.btnCancel.Click += this.btnCancel_Click;
            this.tabPage2.Controls.Add(this.dtgvHisJob);
            this.tabPage2.Controls.Add(this.toolStrip1);
            this.tabPage2.Controls.Add(this.panel1);
            this.tabPage2.Text = "Lịch sử job";
            this.panel1.Controls.AddRange(new Control[] { this.lbl_uid, this.lbl_name, this.job_filter });
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Height = 32;
            this.lbl_uid.AutoSize = true;
            this.lbl_uid.Location = new Point(8, 8);
            this.lbl_name.AutoSize = true;
            this.lbl_name.Location = new Point(160, 8);
            this.job_filter.DropDownStyle = ComboBoxStyle.DropDownList;
            this.job_filter.Items.AddRange(new object[] { "Tất cả", "Done", "Error" });
            this.job_filter.Location = new Point(400, 4);
            this.job_filter.SelectedIndexChanged += this.job_filter_SelectedIndexChanged;
            this.toolStrip1.Items.AddRange(new ToolStripItem[] { this.lbTotal, this.lbDone, this.lbError });
            this.dtgvHisJob.AllowUserToAddRows = false;
            this.dtgvHisJob.Columns.AddRange(this.stt, this.type, this.price, this.status, this.message, this.link, this.working_date);
            this.dtgvHisJob.Dock = DockStyle.Fill;
            this.dtgvHisJob.ReadOnly = true;
            this.stt.HeaderText = "#";
            this.type.HeaderText = "Type";
            this.price.HeaderText = "Price";
            this.status.HeaderText = "Status";
            this.message.HeaderText = "Message";
            this.link.HeaderText = "Link";
            this.working_date.HeaderText = "Working date";
            this.ClientSize = new Size(600, 480);
            this.Controls.Add(this.tabControl1);
            this.StartPosition = FormStartPosition.CenterParent;
            this.Text = "Tổng quan tài khoản";
            this.Load += this.fOverviewAccount_Load;
        }

        private void fOverviewAccount_Load(object sender, EventArgs e)
        {
            string user_fb = GetCellAccount("facebook");
            string name_fb = GetCellAccount("name");
            txbFacebook.Text = user_fb;
            txbPass.Text = GetCellAccount("pass");
            txbCookie.Text = GetCellAccount("cookie");
            txb2fa.Text = GetCellAccount("_2fa");
            txbUid.Text = GetCellAccount("uid");
            txbMail.Text = GetCellAccount("mail");
            txbPassMail.Text = GetCellAccount("pass_mail");
            txbBirthday.Text = GetCellAccount("birthday");
            txbGolike.Text = GetCellAccount("golike");
            txbPassGolike.Text = GetCellAccount("pass_golike");
            txbProxy.Text = GetCellAccount("proxy");
            txbUserAgent.Text = GetCellAccount("user_agent");
            txbNote.Text = GetCellAccount("note");
            Invoke((MethodInvoker)delegate
            {
                lbl_uid.Text = user_fb;
                lbl_name.Text = name_fb;
                job_filter.SelectedIndex = 0;
            });
            HandleAddHistoryJob(historyJobs);
            dtgvHisJob.ClearSelection();
        }

        public string GetCellAccount(string column)
        {
            var str = "";
            try
            {
                str = row.Cells[column].Value.ToString();
            }
            catch (Exception)
            {
            }
            return str ?? "";
        }

        private void HandleAddHistoryJob(List<Job> jobs)
        {
            dtgvHisJob.Rows.Clear();
            int doneJobCount = 0;
            for (int i = jobs.Count - 1; i >= 0; i--)
            {
                var job = jobs[i];
                var index = dtgvHisJob.Rows.Add(dtgvHisJob.RowCount, job.Type, job.Price, job.Success ? "Done" : "Error", job.Message, job.Link, job.WorkingDate);
                if (job.Success) doneJobCount++;
                SetColorRow(index, job.Success);
            }

            // hien so job
            Invoke((MethodInvoker)delegate
            {
                lbTotal.Text = "Total: " + jobs.Count;
                lbDone.Text = "Done: " + doneJobCount;
                lbError.Text = "Error: " + (jobs.Count - doneJobCount);
            });
        }

        private void SetColorRow(int indexRow, bool job_success)
        {
            var color = job_success ? Color.LightGreen : Color.Red;
            for (int i = 0; i < dtgvHisJob.ColumnCount; i++) dtgvHisJob.Rows[indexRow].Cells[i].Style.ForeColor = color;
        }

        private void job_filter_SelectedIndexChanged(object sender, EventArgs e)
        {
            if (job_filter.SelectedIndex == 0)
            {
                HandleAddHistoryJob(historyJobs);
            }
            else
            {
                HandleAddHistoryJob(historyJobs.Where(job => job.Success == (job_filter.SelectedIndex == 1)).ToList());
            }
        }

        private void btnSubmit_Click(object sender, EventArgs e)
        {
            var changeValues = new Dictionary<string, string>();
            if (txbFacebook.Text != GetCellAccount("facebook")) changeValues.Add("facebook", txbFacebook.Text);
            if (txbPass.Text != GetCellAccount("pass")) changeValues.Add("pass", txbPass.Text);
            if (txbCookie.Text != GetCellAccount("cookie")) changeValues.Add("cookie", txbCookie.Text);
            if (txb2fa.Text != GetCellAccount("_2fa")) changeValues.Add("_2fa", txb2fa.Text);
            if (txbUid.Text != GetCellAccount("uid")) changeValues.Add("uid", txbUid.Text);
            if (txbMail.Text != GetCellAccount("mail")) changeValues.Add("mail", txbMail.Text);
            if (txbPassMail.Text != GetCellAccount("pass_mail")) changeValues.Add("pass_mail", txbPassMail.Text);
            if (txbBirthday.Text != GetCellAccount("birthday")) changeValues.Add("birthday", txbBirthday.Text);
            if (txbGolike.Text != GetCellAccount("golike")) changeValues.Add("golike", txbGolike.Text);
            if (txbPassGolike.Text != GetCellAccount("pass_golike")) changeValues.Add("pass_golike", txbPassGolike.Text);
            if (txbProxy.Text != GetCellAccount("proxy")) changeValues.Add("proxy", txbProxy.Text);
            if (txbUserAgent.Text != GetCellAccount("user_agent")) changeValues.Add("user_agent", txbUserAgent.Text);
            if (txbNote.Text != GetCellAccount("note")) changeValues.Add("note", txbNote.Text);
            var message = "";
            foreach (string key in changeValues.Keys) message += "[" + CultureInfo.CurrentCulture.TextInfo.ToTitleCase(key.Replace("_", " ").Trim().ToLower()) + "] ";
            if (MsgBoxHelper.Show($"Dữ liệu {message}sẽ thay đổi!\nBạn có chắc chắn muốn cập nhật?", MsgBoxType.question) == DialogResult.Yes)
            {
                foreach (KeyValuePair<string, string> entry in changeValues)
                {
                    fMain.remote.SetCellAccount(row, entry.Key, entry.Value);
                }
                Close();
            }
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            Close();
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }
    }
}
