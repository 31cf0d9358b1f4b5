// Replacement for the JSONObject asset, on System.Text.Json: the members the game calls.
using System.Text.Json.Nodes;

public class JSONObject
{
	private readonly JsonNode node;

	public JSONObject(string text) : this(JsonNode.Parse(text))
	{
	}

	private JSONObject(JsonNode node)
	{
		this.node = node;
	}

	public JSONObject this[int index] => new JSONObject(node[index]);
	public JSONObject GetField(string name) => new JSONObject(node[name]);
	public string str => node is JsonValue value && value.TryGetValue(out string s) ? s : null;
}
