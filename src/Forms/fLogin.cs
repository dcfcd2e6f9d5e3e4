using Auto_Golike.VHelper;
using Newtonsoft.Json.Linq;
using System;
using System.ComponentModel;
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

        private void ev()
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
