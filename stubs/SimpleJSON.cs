// Stand-in for SimpleJSON (not on NuGet): the calls Database_Mgr makes, handed on to System.Text.Json.
using System.Text.Json;

namespace SimpleJSON
{
	public class JSONNode
	{
		readonly JsonElement element;
		readonly bool present;

		internal JSONNode(JsonElement element, bool present = true) { this.element = element; this.present = present; }

		public JSONNode this[string key]
		{
			get
			{
				// A missing key gives a node that is not null, while SimpleJSON's node for it
				// compares equal to null.
				return present && element.ValueKind == JsonValueKind.Object && element.TryGetProperty(key, out JsonElement v)
					? new JSONNode(v) : new JSONNode(default, false);
			}
		}

		public JSONNode this[int index]
		{
			get
			{
				return present && element.ValueKind == JsonValueKind.Array && index < element.GetArrayLength()
					? new JSONNode(element[index]) : new JSONNode(default, false);
			}
		}

		public int Count
		{
			get
			{
				if (!present) return 0;
				if (element.ValueKind == JsonValueKind.Array) return element.GetArrayLength();
				int n = 0;
				if (element.ValueKind == JsonValueKind.Object) foreach (JsonProperty p in element.EnumerateObject()) n++;
				return n;
			}
		}

		public int AsInt
		{
			get
			{
				if (!present) return 0;
				if (element.ValueKind == JsonValueKind.Number) return (int)element.GetDouble();
				return element.ValueKind == JsonValueKind.String && double.TryParse(element.GetString(), out double d) ? (int)d : 0;
			}
		}

		/// <summary>The node as JSON; a string keeps its quotes and its characters unescaped.</summary>
		public override string ToString()
		{
			if (!present) return "";
			return element.ValueKind == JsonValueKind.String ? "\"" + element.GetString() + "\"" : element.GetRawText();
		}
	}

	public static class JSON
	{
		public static JSONNode Parse(string json)
		{
			using (JsonDocument doc = JsonDocument.Parse(json)) return new JSONNode(doc.RootElement.Clone());
		}
	}
}
