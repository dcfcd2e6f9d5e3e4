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
                str = (row.Cells[column].Value).ToString();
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
                lbError.Text = "Error: " + ((jobs.Count) - doneJobCount);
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
            if (MsgBoxHelper.Show($"Dữ liệu {message}" + "sẽ thay đổi!\nBạn có chắc chắn muốn cập nhật?", MsgBoxType.question) == DialogResult.Yes)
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
