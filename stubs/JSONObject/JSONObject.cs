// Stand-in for the JSONObject library (global namespace): a JSON document with the members the profile (Player) uses; parsing and writing by System.Text.Json.
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Nodes;

public class JSONObject
{
    /// <summary>
    /// The value when this is a number, else 0.
    /// </summary>
    public float n;

    JsonNode node;

    /// <summary>
    /// Parses the JSON text; an empty string gives an empty object.
    /// </summary>
    public JSONObject(string str)
    {
        if (string.IsNullOrWhiteSpace(str))
            node = new JsonObject();
        else
            node = JsonNode.Parse(str) ?? new JsonObject();
        ReadNumber();
    }

    JSONObject(JsonNode node)
    {
        this.node = node;
        ReadNumber();
    }

    void ReadNumber()
    {
        if (node is JsonValue && node.GetValueKind() == JsonValueKind.Number)
            n = float.Parse(node.ToJsonString(), CultureInfo.InvariantCulture);
    }

    /// <summary>
    /// The field's value, or null when there is no such field.
    /// </summary>
    public JSONObject this[string index]
    {
        get
        {
            JsonObject obj = node as JsonObject;
            JsonNode child;
            if (obj == null || !obj.TryGetPropertyValue(index, out child) || child == null)
                return null;
            return new JSONObject(child);
        }
    }

    public bool HasField(string name)
    {
        JsonObject obj = node as JsonObject;
        return obj != null && obj.ContainsKey(name);
    }

    public void AddField(string name, int val)
    {
        SetField(name, val);
    }

    public void AddField(string name, bool val)
    {
        ((JsonObject)node)[name] = val;
    }

    public void SetField(string name, int val)
    {
        ((JsonObject)node)[name] = val;
    }

    public override string ToString()
    {
        return node.ToJsonString();
    }
}
