/*
 * Sends GET or form-encoded POST requests through a caller's HttpClient and returns the body text
 * or the Location header.
 */
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;

namespace Auto_Golike;

internal static class httpClientMethods
{
	public static async Task<string> Get(HttpClient client, string url)
	{
		HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url);
		using HttpResponseMessage response = await client.SendAsync(request).ConfigureAwait(false);
		// Any status outside 200–299 throws HttpRequestException before the body is read.
		response.EnsureSuccessStatusCode();
		return await response.Content.ReadAsStringAsync();
	}

	public static async Task<string> GetReturnLocation(HttpClient client, string url)
	{
		HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Get, url);
		using HttpResponseMessage response = await client.SendAsync(request).ConfigureAwait(false);
		// A redirect (3xx) is the answer sought here, so only an error status throws.
		if ((int)response.StatusCode >= 400) response.EnsureSuccessStatusCode();
		// The address is the redirect's Location header, or where the client went if it followed it.
		return (response.Headers.Location ?? response.RequestMessage.RequestUri).ToString();
	}

	public static async Task<string> Post(HttpClient client, string url, Dictionary<string, string> values)
	{
		HttpRequestMessage request = new HttpRequestMessage(HttpMethod.Post, url);
		// Encodes the dictionary as application/x-www-form-urlencoded key=value pairs.
		request.Content = new FormUrlEncodedContent(values);
		using HttpResponseMessage response = await client.SendAsync(request).ConfigureAwait(false);
		response.EnsureSuccessStatusCode();
		return await response.Content.ReadAsStringAsync();
	}
}
