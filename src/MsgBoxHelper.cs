/*
 * Shows a message box whose buttons and icon follow the kind of message.
 */
using System.Windows.Forms;

namespace Auto_Golike;

public enum MsgBoxType
{
	error,
	success,
	question
}

public static class MsgBoxHelper
{
	public static DialogResult Show(string message, MsgBoxType type)
	{
		return type switch
		{
			MsgBoxType.error => MessageBox.Show(message, "Lỗi", MessageBoxButtons.OK, MessageBoxIcon.Hand),
			MsgBoxType.success => MessageBox.Show(message, "Thông báo", MessageBoxButtons.OK, MessageBoxIcon.Asterisk),
			_ => MessageBox.Show(message, "Xác nhận", MessageBoxButtons.YesNo, MessageBoxIcon.Question)
		};
	}
}
