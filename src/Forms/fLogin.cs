using Auto_Golike.VHelper;
using Newtonsoft.Json.Linq;
using System;
using System.ComponentModel;
using System.Drawing;
using System.Threading;
using System.Windows.Forms;

namespace Auto_Golike.Forms
{
    public class fLogin : Form
    {
        private JsonHelper authenJsonHelper;
        private ProgressBar progressAuthen;
        private IContainer components;
        private TextBox txbUsername;
        private Label label1;
        private Panel panel2;
        private Button btnLogin;
        private Panel panel3;
        private TextBox txbPassword;
        private Label label2;
        private PictureBox btnCloseWindow;
        private PictureBox pictureBox1;
        private Label label3;
        private Label label4;
        private Panel panelTop;
        private GroupBox formAuthen;
        private CheckBox checkSaveLogin;
        private LinkLabel linkRegister;
        private LinkLabel linkWebsiteAuto;
        private Panel panel1;
        private Label label5;

        public fLogin()
        {
            InitializeComponent();
            authenJsonHelper = new JsonHelper("data/authen.json");
        }

        private void InitializeComponent()
        {
            this.panelTop = new Panel();
            this.label3 = new Label();
            this.btnCloseWindow = new PictureBox();
            this.formAuthen = new GroupBox();
            this.txbUsername = new TextBox();
            this.txbPassword = new TextBox();
            this.checkSaveLogin = new CheckBox();
            this.btnLogin = new Button();
            this.progressAuthen = new ProgressBar();
            this.linkRegister = new LinkLabel();
            this.linkWebsiteAuto = new LinkLabel();
            this.panelTop.BackColor = Color.SteelBlue;
            this.panelTop.Controls.Add(this.label3);
            this.panelTop.Controls.Add(this.btnCloseWindow);
            this.panelTop.Dock = DockStyle.Top;
            this.panelTop.Size = new Size(320, 32);
            this.panelTop.MouseDown += this.MoveForm;
            this.label3.AutoSize = true;
            this.label3.ForeColor = Color.White;
            this.label3.Location = new Point(8, 9);
            this.label3.Text = "Đăng nhập";
            this.label3.MouseDown += this.MoveForm;
            this.btnCloseWindow.BackColor = Color.IndianRed;
            this.btnCloseWindow.Location = new Point(292, 6);
            this.btnCloseWindow.Size = new Size(20, 20);
            this.btnCloseWindow.Click += this.btnCloseWindow_Click;
            this.formAuthen.Controls.Add(this.txbUsername);
            this.formAuthen.Controls.Add(this.txbPassword);
            this.formAuthen.Controls.Add(this.checkSaveLogin);
            this.formAuthen.Controls.Add(this.btnLogin);
            this.formAuthen.Controls.Add(this.progressAuthen);
            this.formAuthen.Controls.Add(this.linkRegister);
            this.formAuthen.Controls.Add(this.linkWebsiteAuto);
            this.formAuthen.Location = new Point(12, 44);
            this.formAuthen.Size = new Size(296, 200);
            this.formAuthen.Text = "Tài khoản / Mật khẩu";
            this.txbUsername.Location = new Point(16, 28);
            this.txbUsername.Size = new Size(264, 20);
            this.txbUsername.KeyDown += this.InputSubmit;
            this.txbPassword.Location = new Point(16, 60);
            this.txbPassword.PasswordChar = '*';
            this.txbPassword.Size = new Size(264, 20);
            this.txbPassword.KeyDown += this.InputSubmit;
            this.checkSaveLogin.AutoSize = true;
            this.checkSaveLogin.Location = new Point(16, 90);
            this.checkSaveLogin.Text = "Lưu đăng nhập";
            this.btnLogin.Location = new Point(16, 120);
            this.btnLogin.Size = new Size(264, 30);
            this.btnLogin.Text = "Đăng nhập";
            this.btnLogin.Click += (sender, e) => new Thread(LoginThread) { IsBackground = true }.Start();
            this.progressAuthen.Location = new Point(16, 120);
            this.progressAuthen.Size = new Size(264, 30);
            this.progressAuthen.Style = ProgressBarStyle.Marquee;
            this.progressAuthen.Visible = false;
            this.linkRegister.AutoSize = true;
            this.linkRegister.Location = new Point(16, 168);
            this.linkRegister.Text = "Đăng ký";
            this.linkRegister.LinkClicked += this.linkRegister_LinkClicked;
            this.linkWebsiteAuto.AutoSize = true;
            this.linkWebsiteAuto.Location = new Point(220, 168);
            this.linkWebsiteAuto.Text = "Website";
            this.linkWebsiteAuto.LinkClicked += this.linkWebsiteAuto_LinkClicked;
            this.ClientSize = new Size(320, 256);
            this.Controls.Add(this.formAuthen);
            this.Controls.Add(this.panelTop);
            this.FormBorderStyle = FormBorderStyle.None;
            this.StartPosition = FormStartPosition.CenterScreen;
            this.Load += this.fLogin_Load;
        }

        private void MoveForm(object sender, MouseEventArgs e)
        {
            Win32.ReleaseWindowCapture(e, this);
        }

        private void btnCloseWindow_Click(object sender, EventArgs e)
        {
            Close();
        }

        private bool HandleLogin()
        {
            Invoke((MethodInvoker)delegate
            {
                formAuthen.Enabled = false;
                btnLogin.Visible = false;
                progressAuthen.Visible = true;
            });

            string username = txbUsername.Text, password = txbPassword.Text;
            User user = new User(username, password);
            JObject response = user.Login();

            Invoke((MethodInvoker)delegate
            {
                progressAuthen.Visible = false;
                btnLogin.Visible = true;
                btnLogin.Enabled = false;
            });

            if (!(bool)response["success"])
            {
                MsgBoxHelper.Show((string)response["message"], MsgBoxType.error);
                Invoke((MethodInvoker)delegate
                {
                    formAuthen.Enabled = true;
                    btnLogin.Enabled = true;
                });
                return false;
            }
            else
            {
                MsgBoxHelper.Show((string)response["message"], MsgBoxType.success);
                var saveLogin = checkSaveLogin.Checked;
                authenJsonHelper.Update("save_login", saveLogin);
                if (saveLogin)
                {
                    authenJsonHelper.Update("username", username);
                    authenJsonHelper.Update("password", Md5.Encrypt(password));
                }
                authenJsonHelper.Save();

                Invoke((MethodInvoker)delegate
                {
                    formAuthen.Enabled = true;
                    btnLogin.Enabled = true;
                    progressAuthen.Visible = false;
                });

                Invoke((MethodInvoker)delegate
                {
                    Hide();
                    new fMain(user).ShowDialog();
                    Environment.Exit(0);
                });
                return true;
            }
        }

        private void LoginThread()
        {
            HandleLogin();
        }

        private void InputSubmit(object sender, KeyEventArgs e)
        {
            if (e.KeyData == Keys.Enter) HandleLogin();
        }

        private void fLogin_Load(object sender, EventArgs e)
        {
            if (!TimeZoneInfo.Local.DisplayName.Contains("Bangkok"))
            {
                MessageBox.Show("Hãy chỉnh múi giờ về +07:00 Bangkok, Hanoi, Jakarta", "Lỗi", MessageBoxButtons.OK, MessageBoxIcon.Hand);
                Environment.Exit(0);
            }
            MCommon.SetupFolder.StartApplication();
            checkSaveLogin.Checked = authenJsonHelper.GetValueBool("save_login");
        }

        private void linkWebsiteAuto_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://localhost:3000");
        }

        private void linkRegister_LinkClicked(object sender, LinkLabelLinkClickedEventArgs e)
        {
            System.Diagnostics.Process.Start("http://localhost:3000/register");
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && components != null) components.Dispose();
            base.Dispose(disposing);
        }
    }
}
