/*
 * Signing in through the login window against the sign-in stand-in, and a refusal when the
 * service can't be reached.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Net.Sockets;
using System.Threading;
using System.Windows.Forms;
using Auto_Golike;
using Auto_Golike.Forms;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Tests;

public class SigninService : IDisposable
{
	private readonly Process process;

	public SigninService()
	{
		// Walks up from the test binaries' folder until stubs/signin.py is found.
		string dir = AppDomain.CurrentDomain.BaseDirectory;
		while (!File.Exists(Path.Combine(dir, "stubs/signin.py"))) dir = Path.GetDirectoryName(dir);
		process = Process.Start(new ProcessStartInfo("python3", Path.Combine(dir, "stubs/signin.py")) { UseShellExecute = false });
		// Polls port 3000, where User.Login posts, every 100 ms; after 50 failures the filter lets
		// the SocketException escape and the fixture fails.
		for (int i = 0; ; i++)
		{
			try
			{
				new TcpClient("localhost", 3000).Dispose();
				return;
			}
			catch (SocketException) when (i < 50)
			{
				Thread.Sleep(100);
			}
		}
	}

	public void Dispose()
	{
		// Stopping the service once this class finishes leaves port 3000 closed for
		// LoginWithoutServiceTests; with parallelization off, the classes don't run at once.
		process.Kill();
		process.WaitForExit();
	}
}

public class LoginTests : IClassFixture<SigninService>
{
	[Fact]
	public void WrongPasswordIsRefusedAndTheFormCanBeUsedAgain()
	{
		using var form = new fLogin();
		// Reading Handle creates the window without showing it.
		_ = form.Handle;
		Ui.Field<TextBox>(form, "txbUsername").Text = "demo";
		Ui.Field<TextBox>(form, "txbPassword").Text = "wrong";
		// Queues an OK for the refusal message box expected during HandleLogin.
		Ui.Answer(DialogResult.OK);
		Assert.False((bool)Ui.Call(form, "HandleLogin"));
		Assert.True(Ui.Field<GroupBox>(form, "formAuthen").Enabled);
		Assert.True(Ui.Field<Button>(form, "btnLogin").Enabled);
	}

	[Fact]
	public void RightPasswordSignsIn()
	{
		Assert.True((bool)new User("demo", "demo123").Login()["success"]);
	}
}

/// <summary>
/// There is no fixture here, so Login cannot connect and its catch turns the error into a refusal.
/// </summary>
public class LoginWithoutServiceTests
{
	[Fact]
	public void UnreachableServiceIsARefusalNamingTheError()
	{
		var response = new User("demo", "demo123").Login();
		Assert.False((bool)response["success"]);
		Assert.NotEmpty((string)response["message"]);
	}
}
