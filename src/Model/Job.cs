/*
 * One job that an account has worked, as its history lists it.
 */
namespace Auto_Golike.Model;

public class Job
{
	public string Type { get; set; }

	public int Price { get; set; }

	public bool Success { get; set; }

	public string Message { get; set; }

	public string Link { get; set; }

	public string WorkingDate { get; set; }
}
