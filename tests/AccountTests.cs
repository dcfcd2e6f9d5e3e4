/*
 * The main window's accounts: the overview that a double-click opens, edits written back to
 * data/accounts.json, and the running check on a row.
 */
using System.Collections.Generic;
using System.IO;
using System.Windows.Forms;
using Auto_Golike;
using Auto_Golike.Forms;
using Auto_Golike.Model;
using Xunit;

namespace Tests;

public class AccountTests
{
	/// <summary>
	/// Writes the JSON to data/accounts.json unless it is null, in which case the last written file
	/// is reused. It then shows a new main window so its Load handler fills the grid.
	/// </summary>
	private static DataGridView OpenMain(string accounts)
	{
		Directory.CreateDirectory("data");
		if (accounts != null) File.WriteAllText("data/accounts.json", accounts);
		var main = new fMain(new User("demo", ""));
		main.Show();
		return Ui.Field<DataGridView>(main, "dtgvAccount");
	}

	/// <summary>
	/// The first account has three jobs, two of them successful; the second has only a facebook
	/// key, so its other cells load empty.
	/// </summary>
	private const string Accounts = "[{'facebook':'fb.one','name':'A','note':'first','action':'Kết thúc','history':[{'Type':'like','Success':true},"
		+ "{'Type':'follow','Success':false},{'Type':'share','Success':true}]},{'facebook':'fb.two'}]";

	private static string Overview(DataGridView grid, int row)
	{
		string seen = null;
		// The overview is modal, so the checks run from a timer tick inside its message loop and
		// close the form when done.
		Ui.OnOpen(form => form is fOverviewAccount, form =>
		{
			string Counts() => Ui.Field<ToolStripLabel>(form, "lbTotal").Text + " " + Ui.Field<ToolStripLabel>(form, "lbDone").Text + " " + Ui.Field<ToolStripLabel>(form, "lbError").Text;
			DataGridView jobs = Ui.Field<DataGridView>(form, "dtgvHisJob");
			seen = Ui.Field<Label>(form, "lbl_uid").Text + " " + Ui.Field<Label>(form, "lbl_name").Text + " " + Ui.Field<TextBox>(form, "txbNote").Text + " " + Counts();
			// Column 1 of the first two job rows: the expected share is the list's last job, shown
			// in green for success, followed by the failed follow in red.
			if (jobs.RowCount > 0) seen += " " + jobs[1, 0].Value + " " + jobs[1, 0].Style.ForeColor.Name + " " + jobs[1, 1].Style.ForeColor.Name;
			// Filters 1 and 2 are expected to count only successful and only failed jobs.
			foreach (int filter in new[] { 1, 2 })
			{
				Ui.Field<ComboBox>(form, "job_filter").SelectedIndex = filter;
				seen += " | " + Counts();
			}
			form.Close();
		});
		Ui.Call(grid.FindForm(), "dtgvAccount_CellDoubleClick", grid, new DataGridViewCellEventArgs(0, row));
		return seen;
	}

	[Fact]
	public void DoubleClickOpensTheOverviewWithTheHistoryNewestFirst()
	{
		using DataGridView grid = OpenMain(Accounts);
		Assert.Equal(2, grid.RowCount);
		Assert.Equal("fb.one A first Total: 3 Done: 2 Error: 1 share LightGreen Red | Total: 2 Done: 2 Error: 0 | Total: 1 Done: 0 Error: 1", Overview(grid, 0));
		Assert.Equal("fb.two   Total: 0 Done: 0 Error: 0 | Total: 0 Done: 0 Error: 0 | Total: 0 Done: 0 Error: 0", Overview(grid, 1));
	}

	[Fact]
	public void SubmitWritesOnlyConfirmedEditsBack()
	{
		DataGridView grid = OpenMain(Accounts);
		using var overview = new fOverviewAccount(grid.Rows[0], (List<Job>)grid.Rows[0].Tag);
		overview.Show();
		Ui.Field<TextBox>(overview, "txbNote").Text = "second";
		Ui.Field<TextBox>(overview, "txbProxy").Text = "localhost:8080";
		// A No to the confirmation must leave the grid unchanged.
		Ui.Answer(DialogResult.No);
		Ui.Call(overview, "btnSubmit_Click", null, null);
		Assert.Equal("first", fMain.remote.GetCellAccount(grid.Rows[0], "note"));
		Ui.Answer(DialogResult.Yes);
		Ui.Call(overview, "btnSubmit_Click", null, null);
		// A new window rereads the file, so the checks see what was saved, history included.
		grid = OpenMain(null);
		Assert.Equal("second localhost:8080 3", fMain.remote.GetCellAccount(grid.Rows[0], "note") + " " + fMain.remote.GetCellAccount(grid.Rows[0], "proxy") + " " + ((List<Job>)grid.Rows[0].Tag).Count);
	}

	[Fact]
	public void IsRunningReadsTheActionCell()
	{
		DataGridView grid = OpenMain(Accounts);
		// Only the first row has an action value.
		Assert.True(grid.Rows[0].IsRunning());
		Assert.False(grid.Rows[1].IsRunning());
	}
}
