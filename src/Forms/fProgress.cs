using System;
using System.ComponentModel;
using System.Drawing;
using System.Net;
using System.Windows.Forms;

namespace Auto_Golike.Forms
{
    public partial class fProgress : Form
    {
        public static fProgress remote;
        public static ProgressCompletedCallback progressCompletedCallback;

        public string downloadUrl;
        public string fileName;
        public string titleDownloading;
        public string titleDownloaded;
        private IContainer components;
        private Panel panel1;
        private Label lblTitle;
        private ProgressBar progressBar;
        private Label label1;
        private Label lblPercent;

        public fProgress()
        {
            InitializeComponent();
            remote = this;
        }

        private void InitializeComponent()
        {
            this.panel1 = new Panel();
            this.lblTitle = new Label();
            this.progressBar = new ProgressBar();
            this.label1 = new Label();
            this.lblPercent = new Label();
            this.panel1.BackColor = Color.SteelBlue;
            this.panel1.Controls.Add(this.lblTitle);
            this.panel1.Dock = DockStyle.Top;
            this.panel1.Size = new Size(400, 32);
            this.lblTitle.AutoSize = true;
            this.lblTitle.ForeColor = Color.White;
            this.lblTitle.Location = new Point(8, 9);
            this.progressBar.Location = new Point(12, 48);
            this.progressBar.Size = new Size(376, 24);
            this.label1.AutoSize = true;
            this.label1.Location = new Point(12, 84);
            this.label1.Text = "Tiến độ:";
            this.lblPercent.AutoSize = true;
            this.lblPercent.Location = new Point(80, 84);
            this.lblPercent.Text = "0%";
            this.ClientSize = new Size(400, 112);
            this.Controls.Add(this.lblPercent);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.progressBar);
            this.Controls.Add(this.panel1);
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += this.fProgress_Load;
        }

        private void startDownload()
        {
            SetTitle(titleDownloading);
            WebClient client = new WebClient();
            client.DownloadProgressChanged += client_DownloadProgressChanged;
            client.DownloadFileCompleted += client_DownloadFileCompleted;
            client.DownloadFileAsync(new Uri(downloadUrl), fileName);
        }

        private void fProgress_Load(object sender, EventArgs e)
        {
            startDownload();
        }

        public void SetTitle(string content)
        {
            Invoke((MethodInvoker)(() => lblTitle.Text = "Auto Golike - " + content));
        }

        private void client_DownloadProgressChanged(object sender, DownloadProgressChangedEventArgs e)
        {
            BeginInvoke((MethodInvoker)(() =>
            {
                try
                {
                    // Calculate percent
                    double bytesIn = e.BytesReceived;
                    double totalBytes = e.TotalBytesToReceive;
                    double percentage = bytesIn / totalBytes * 100;
                    int progress = Convert.ToInt32(Math.Truncate(percentage));
                    lblPercent.Text = progress + "%";
                    progressBar.Value = progress;
                }
                catch (Exception)
                {
                }
            }));
        }

        private void client_DownloadFileCompleted(object sender, AsyncCompletedEventArgs e)
        {
            BeginInvoke((MethodInvoker)(() =>
            {
                if (e.Error != null) MsgBoxHelper.Show(e.Error.Message, MsgBoxType.error);
                else if (!e.Cancelled)
                {
                    SetTitle(titleDownloaded);
                    progressCompletedCallback();
                }
                Close();
            }));
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }

        public delegate void ProgressCompletedCallback();
    }
}
