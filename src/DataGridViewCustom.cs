/*
 * Reports whether a grid row's action cell holds one fixed status text.
 */
using System.Windows.Forms;

namespace Auto_Golike;

public static class DataGridViewCustom
{
	public static bool IsRunning(this DataGridViewRow row)
	{
		return fMain.remote.GetCellAccount(row, "action") == "Kết thúc";
	}
}
