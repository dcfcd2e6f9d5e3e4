using System;
using System.ComponentModel;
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
                    double bytesIn = double.Parse(e.BytesReceived.ToString());
                    double totalBytes = double.Parse(e.TotalBytesToReceive.ToString());
                    double percentage = bytesIn / totalBytes * 100;
                    int progress = int.Parse(Math.Truncate(percentage).ToString());
                    lblPercent.Text = progress.ToString() + "%";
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
                SetTitle(titleDownloaded);
                progressCompletedCallback();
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
