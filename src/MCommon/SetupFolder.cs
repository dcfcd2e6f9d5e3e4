/*
 * Prepares the folders that the program keeps its files in.
 */
using System.IO;

namespace Auto_Golike.MCommon;

public static class SetupFolder
{
	public static void StartApplication()
	{
		Directory.CreateDirectory("data");
	}
}
