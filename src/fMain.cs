using System.Windows.Forms;

namespace Auto_Golike
{
    public class fMain : Form
    {
        public static fMain remote;

        public fMain(User user)
        {
            remote = this;
            Text = user.Username;
        }

        public string GetCellAccount(DataGridViewRow row, string column)
        {
            return row.Cells[column].Value?.ToString() ?? "";
        }

        public void SetCellAccount(DataGridViewRow row, string column, string value)
        {
            row.Cells[column].Value = value;
        }
    }
}
