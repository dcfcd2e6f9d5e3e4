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
using System.Reflection;
using System.Text;
using System.Threading;
using System.Windows.Forms;
using Auto_Golike;
using Auto_Golike.Forms;
using Xunit;

namespace Tests;

// Answers GET /302 with a redirect to /next, GET /404 with 404, other GETs with Text, POSTs with their body.
public class LocalServer
{
	public static readonly string Text = string.Concat(Enumerable.Repeat("0123456789", 30000));

	public readonly string Url;

	private readonly HttpListener listener = new HttpListener();

	public LocalServer()
	{
		// Port 0 makes the system pick a free port; the TCP listener is stopped at once so
		// HttpListener can take that port.
		var port = new TcpListener(IPAddress.Loopback, 0);
		port.Start();
		Url = $"http://localhost:{((IPEndPoint)port.LocalEndpoint).Port}/";
		port.Stop();
		listener.Prefixes.Add(Url);
		listener.Start();
		// Serves requests one at a time on a background thread.
		new Thread(() =>
		{
			while (listener.IsListening)
			{
				HttpListenerContext context = listener.GetContext();
				HttpListenerRequest request = context.Request;
				// POST bodies are echoed, so the Post test can see exactly how its form was
				// encoded.
				byte[] body = Encoding.UTF8.GetBytes(request.HttpMethod == "POST" ? new StreamReader(request.InputStream).ReadToEnd() : Text);
				context.Response.StatusCode = request.Url.AbsolutePath == "/404" ? 404 : 200;
				// Redirect replaces the 200 with a 302 and a Location of /next.
				if (request.Url.AbsolutePath == "/302") context.Response.Redirect("/next");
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
	public void DownloadDialogSavesTheWholeFileRunsTheCallbackAndClosesOrShowsAFailureWithoutIt()
	{
		bool called = false;
		fProgress.progressCompletedCallback = () => called = true;
		// The callback is static, so it is still set for the 404 download below, where it must not
		// run.
		using var form = new fProgress { downloadUrl = url + "file", fileName = Path.GetFullPath("download.txt"), titleDownloading = "get", titleDownloaded = "got" };
		form.ShowDialog();
		Assert.True(called);
		Assert.Equal("100%", Ui.Field<Label>(form, "lblPercent").Text);
		Assert.Equal(LocalServer.Text, File.ReadAllText("download.txt"));
		called = false;
		// Queues an OK for the message box that the failed download is expected to show.
		Ui.Answer(DialogResult.OK);
		using var failed = new fProgress { downloadUrl = url + "404", fileName = Path.GetFullPath("download.txt") };
		failed.ShowDialog();
		Assert.False(called);
	}

	[Fact]
	public void ClockRaisesNewDayOnceWhenTheDayHasChanged()
	{
		int raised = 0;
		var clock = new Clock(50);
		// Backdating the private _yesturday field makes the next check see a changed day;
		// expecting exactly one NewDay over the following second means later checks must not raise
		// it again.
		clock.GetType().GetField("_yesturday", BindingFlags.NonPublic | BindingFlags.Instance).SetValue(clock, DateTime.Now.AddDays(-1));
		clock.NewDay += (sender, e) => Interlocked.Increment(ref raised);
		Thread.Sleep(1000);
		Assert.Equal(1, raised);
	}

	[Fact]
	public void TimerActionRunsOnceWhenDueAndNotAgainBeforeHoursWait()
	{
		int runs = 0;
		// One timer is due now and the other in an hour; over 3.5 seconds only the first may fire,
		// and only once.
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
		// Without auto-redirect the Location header comes back as sent; the default client follows
		// the redirect and returns the final URL.
		Assert.Equal("/next", httpClientMethods.GetReturnLocation(new HttpClient(new HttpClientHandler { AllowAutoRedirect = false }), url + "302").Result);
		Assert.Equal(url + "next", httpClientMethods.GetReturnLocation(client, url + "302").Result);
		// The echo shows the dictionary form-url-encoded, with the space as a plus sign.
		Assert.Equal("a=1&b=x+y", httpClientMethods.Post(client, url, new Dictionary<string, string> { ["a"] = "1", ["b"] = "x y" }).Result);
		// The 404 faults the task with HttpRequestException, which Result wraps in an
		// AggregateException.
		Assert.IsType<HttpRequestException>(Assert.Throws<AggregateException>(() => httpClientMethods.Get(client, url + "404").Result).InnerException);
	}

	[Fact]
	public void FormatWithDotGroupsThousandsWithDots()
	{
		Assert.Equal("1.234.567", 1234567.FormatWithDot());
	}
}
