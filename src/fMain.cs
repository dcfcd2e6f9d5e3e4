/*
 * Shows the signed-in user's accounts from data/accounts.json in a read-only grid, one row per
 * account, with the account's job history on the row's Tag. Double-clicking a row opens its
 * overview. SetCellAccount, reachable through the static remote, changes one cell and rewrites the
 * whole file from the grid.
 */
using System;
using System.Collections.Generic;
using System.Drawing;
using System.IO;
using System.Windows.Forms;
using Auto_Golike.Forms;
using Auto_Golike.Model;
using Newtonsoft.Json.Linq;

namespace Auto_Golike
{
    public class fMain : Form
    {
        /// <summary>
        /// Set by each constructor, so it refers to the most recently created window.
        /// </summary>
        public static fMain remote;

        private const string accountsPath = "data/accounts.json";
        private DataGridView dtgvAccount;

        public fMain(User user)
        {
            InitializeComponent();
            remote = this;
            Text = user.Username;
        }

        private void InitializeComponent()
        {
            this.dtgvAccount = new DataGridView();
            this.dtgvAccount.AllowUserToAddRows = false;
            foreach (string name in new[] { "facebook", "name", "pass", "cookie", "_2fa", "uid", "mail", "pass_mail", "birthday", "golike", "pass_golike", "proxy", "user_agent", "note", "action" })
                this.dtgvAccount.Columns.Add(name, name);
            this.dtgvAccount.Dock = DockStyle.Fill;
            this.dtgvAccount.ReadOnly = true;
            this.dtgvAccount.CellDoubleClick += this.dtgvAccount_CellDoubleClick;
            this.ClientSize = new Size(960, 480);
            this.Controls.Add(this.dtgvAccount);
            this.Load += this.fMain_Load;
        }

        private void fMain_Load(object sender, EventArgs e)
        {
            // Without the file the grid stays empty.
            if (!File.Exists(accountsPath)) return;
            foreach (JObject account in JArray.Parse(File.ReadAllText(accountsPath)))
            {
                DataGridViewRow row = dtgvAccount.Rows[dtgvAccount.Rows.Add()];
                // A key the account lacks leaves its cell null, which GetCellAccount reads back as
                // an empty string.
                foreach (DataGridViewColumn column in dtgvAccount.Columns) row.Cells[column.Index].Value = (string)account[column.Name];
                // An account without history gets an empty list, so the overview and
                // SetCellAccount find a list on every loaded row.
                row.Tag = account["history"]?.ToObject<List<Job>>() ?? new List<Job>();
            }
        }

        private void dtgvAccount_CellDoubleClick(object sender, DataGridViewCellEventArgs e)
        {
            // Row index -1 is the column header.
            if (e.RowIndex < 0) return;
            DataGridViewRow row = dtgvAccount.Rows[e.RowIndex];
            new fOverviewAccount(row, (List<Job>)row.Tag).ShowDialog();
        }

        public string GetCellAccount(DataGridViewRow row, string column)
        {
            return row.Cells[column].Value?.ToString() ?? "";
        }

        // Sets the cell, then writes every account back to data/accounts.json, history included.
        public void SetCellAccount(DataGridViewRow row, string column, string value)
        {
            row.Cells[column].Value = value;
            var accounts = new JArray();
            foreach (DataGridViewRow accountRow in dtgvAccount.Rows)
            {
                var account = new JObject();
                foreach (DataGridViewColumn accountColumn in dtgvAccount.Columns) account[accountColumn.Name] = GetCellAccount(accountRow, accountColumn.Name);
                account["history"] = JArray.FromObject(accountRow.Tag);
                accounts.Add(account);
            }
            File.WriteAllText(accountsPath, accounts.ToString());
        }
    }
}
