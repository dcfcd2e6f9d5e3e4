/*
 * A user of the program, signed in through the sign-in service's login call.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using Newtonsoft.Json.Linq;

namespace Auto_Golike;

public class User
{
	private static readonly HttpClient client = new HttpClient();

	public readonly string Username;

	private readonly string password;

	public User(string username, string password)
	{
		Username = username;
		this.password = password;
	}

	// Returns the service's answer, {"success": bool, "message": string}, or a refusal naming the error.
	public JObject Login()
	{
		var values = new Dictionary<string, string> { ["username"] = Username, ["password"] = password };
		try
		{
			return JObject.Parse(httpClientMethods.Post(client, "http://localhost:3000/api/login", values).GetAwaiter().GetResult());
		}
		catch (Exception ex)
		{
			return new JObject { ["success"] = false, ["message"] = ex.Message };
		}
	}
}
