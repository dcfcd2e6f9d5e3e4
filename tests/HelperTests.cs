/*
 * The download dialog, the two timers and the HTTP and number helpers, against a server on
 * localhost.
 */
using System;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Http;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Auto_Golike;
using Auto_Golike.Forms;
using Xunit;

namespace Tests;

// Answers every request with the Location /next; GET /404 with 404, other GETs with Text, POSTs with their body.
public class LocalServer
{
	public static readonly string Text = string.Concat(Enumerable.Repeat("0123456789", 30000));

	public readonly string Url;

	private readonly HttpListener listener = new HttpListener();

	public LocalServer()
	{
		var port = new TcpListener(IPAddress.Loopback, 0);
		port.Start();
		Url = $"http://localhost:{((IPEndPoint)port.LocalEndpoint).Port}/";
		port.Stop();
		listener.Prefixes.Add(Url);
		listener.Start();
		new Thread(() =>
		{
			while (listener.IsListening)
			{
				HttpListenerContext context = listener.GetContext();
				HttpListenerRequest request = context.Request;
				byte[] body = Encoding.UTF8.GetBytes(request.HttpMethod == "POST" ? new StreamReader(request.InputStream).ReadToEnd() : Text);
				context.Response.StatusCode = request.Url.AbsolutePath == "/404" ? 404 : 200;
				context.Response.AddHeader("Location", "/next");
				context.Response.ContentLength64 = body.Length;
				context.Response.OutputStream.Write(body, 0, body.Length);
				context.Response.Close();
			}
		}) { IsBackground = true }.Start();
	}
}

public class HelperTests : IClassFixture<LocalServer>
{
	private readonly string url;

	public HelperTests(LocalServer server)
	{
		url = server.Url;
	}

	[Fact]
	public void DownloadDialogSavesTheWholeFileRunsTheCallbackAndCloses()
	{
		bool called = false;
		fProgress.progressCompletedCallback = () => called = true;
		using var form = new fProgress { downloadUrl = url + "file", fileName = Path.GetFullPath("download.txt"), titleDownloading = "get", titleDownloaded = "got" };
		form.ShowDialog();
		Assert.True(called);
		Assert.Equal("100%", Ui.Field<Label>(form, "lblPercent").Text);
		Assert.Equal(LocalServer.Text, File.ReadAllText("download.txt"));
	}

	[Fact]
	public void ClockRaisesNewDayOnItsFirstTick()
	{
		using var raised = new ManualResetEventSlim();
		new Clock(50).NewDay += (sender, e) => raised.Set();
		Assert.True(raised.Wait(5000));
	}

	[Fact]
	public void TimerActionRunsOnceWhenDueAndNotAgainBeforeHoursWait()
	{
		int runs = 0;
		new TimerAction(DateTime.Now, 1).Handler += (sender, e) => Interlocked.Increment(ref runs);
		new TimerAction(DateTime.Now.AddHours(1), 1).Handler += (sender, e) => Interlocked.Increment(ref runs);
		Thread.Sleep(3500);
		Assert.Equal(1, runs);
	}

	[Fact]
	public void HttpHelpersReturnTheBodyOrLocationAndThrowOnAFailureStatus()
	{
		var client = new HttpClient();
		Assert.Equal(LocalServer.Text, httpClientMethods.Get(client, url).Result);
		Assert.Equal("/next", httpClientMethods.GetReturnLocation(client, url).Result);
		Assert.Equal("a=1&b=x+y", httpClientMethods.Post(client, url, new Dictionary<string, string> { ["a"] = "1", ["b"] = "x y" }).Result);
		Assert.IsType<HttpRequestException>(Assert.Throws<AggregateException>(() => httpClientMethods.Get(client, url + "404").Result).InnerException);
	}

	[Fact]
	public void FormatWithDotGroupsThousandsWithDots()
	{
		Assert.Equal("1.234.567", 1234567.FormatWithDot());
	}
}
