// Stand-in for the SimpleJSON plug-in: JSON.Parse and JSONNode, the parsing handed to System.Text.Json.
using System;
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Nodes;

namespace SimpleJSON
{
	public static class JSON
	{
		// Text that is empty or not JSON gives an empty node, as a missing key does.
		public static JSONNode Parse(string text)
		{
			if (string.IsNullOrWhiteSpace(text))
			{
				return new JSONNode(null);
			}
			try
			{
				JsonDocumentOptions options = new JsonDocumentOptions { AllowTrailingCommas = true, CommentHandling = JsonCommentHandling.Skip };
				return new JSONNode(JsonNode.Parse(text, null, options));
			}
			catch (JsonException)
			{
				return new JSONNode(null);
			}
		}
	}

	// A node of the parsed tree. A missing key or index gives an empty node: Value "", AsInt 0, Count 0.
	public class JSONNode
	{
		readonly JsonNode node;

		internal JSONNode(JsonNode node)
		{
			this.node = node;
		}

		public JSONNode this[string key]
		{
			get
			{
				JsonNode child = null;
				if (node is JsonObject obj && key != null)
				{
					obj.TryGetPropertyValue(key, out child);
				}
				return new JSONNode(child);
			}
		}

		public JSONNode this[int index]
		{
			get
			{
				JsonNode child = null;
				if (node is JsonArray array && index >= 0 && index < array.Count)
				{
					child = array[index];
				}
				else if (node is JsonObject obj && index >= 0 && index < obj.Count)
				{
					child = obj.GetAt(index).Value;
				}
				return new JSONNode(child);
			}
		}

		public int Count
		{
			get
			{
				if (node is JsonArray array)
				{
					return array.Count;
				}
				if (node is JsonObject obj)
				{
					return obj.Count;
				}
				return 0;
			}
		}

		// Strings give their text, numbers and booleans their JSON text, objects and arrays their JSON.
		public string Value
		{
			get
			{
				if (node == null)
				{
					return "";
				}
				if (node is JsonValue value && value.GetValueKind() == JsonValueKind.String)
				{
					return value.GetValue<string>();
				}
				if (node.GetValueKind() == JsonValueKind.Null)
				{
					return "";
				}
				return node.ToJsonString();
			}
		}

		// Numbers written as strings ("12") count as numbers; anything else gives 0.
		public int AsInt
		{
			get
			{
				string text = Value.Trim();
				int i;
				if (int.TryParse(text, NumberStyles.Integer, CultureInfo.InvariantCulture, out i))
				{
					return i;
				}
				double d;
				if (double.TryParse(text, NumberStyles.Float, CultureInfo.InvariantCulture, out d) && d > int.MinValue && d < int.MaxValue)
				{
					return (int)d;
				}
				return 0;
			}
		}

		public float AsFloat
		{
			get
			{
				float f;
				if (float.TryParse(Value.Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out f))
				{
					return f;
				}
				return 0f;
			}
		}
	}
}
