/*
 * Holds one JSON file's object in memory: reads it on creation (empty when the file is missing),
 * updates and reads its keys, and writes it back on Save.
 */
using System.IO;
using Newtonsoft.Json.Linq;

namespace Auto_Golike.VHelper;

public class JsonHelper
{
	private readonly string path;

	private readonly JObject json;

	public JsonHelper(string path)
	{
		this.path = path;
		json = File.Exists(path) ? JObject.Parse(File.ReadAllText(path)) : new JObject();
	}

	public void Update(string key, JToken value)
	{
		json[key] = value;
	}

	public void Save()
	{
		File.WriteAllText(path, json.ToString());
	}

	public bool GetValueBool(string key)
	{
		return (bool?)json[key] ?? false;
	}
}
