// Stand-in for the SimpleJSON library, which no registry here serves: the members that ReadData
// calls, handed on to System.Text.Json.Nodes. A missing key, and an empty text, give an empty node.
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.Json.Nodes;

namespace SimpleJSON
{
	public class JSONNode : IEnumerable<JSONNode>
	{
		readonly JsonNode node;

		internal JSONNode(JsonNode node)
		{
			this.node = node;
		}

		public JSONNode this[string key] => new JSONNode(node is JsonObject obj && obj.TryGetPropertyValue(key, out JsonNode value) ? value : null);

		public bool IsArray => node is JsonArray;

		public string Value => node is JsonValue value ? (value.TryGetValue(out string text) ? text : value.ToJsonString()) : "";

		public IEnumerator<JSONNode> GetEnumerator() => (node as JsonArray ?? new JsonArray()).Select(item => new JSONNode(item)).GetEnumerator();

		IEnumerator IEnumerable.GetEnumerator() => GetEnumerator();
	}

	public static class JSON
	{
		public static JSONNode Parse(string json) => new JSONNode(string.IsNullOrWhiteSpace(json) ? null : JsonNode.Parse(json));
	}
}
