// Replacement of SimpleJSON (outside code, not its source): parsing JSON text into nodes with what the
// editor's data code calls. The parsing itself is handed on to System.Text.Json.
using System.Collections.Generic;
using System.Linq;
using System.Text.Json;

namespace SimpleJSON
{
    public static class JSON
    {
        public static JSONNode Parse(string text)
        {
            using (var document = JsonDocument.Parse(text))
                return new JSONNode(document.RootElement.Clone());
        }
    }

    public class JSONNode
    {
        readonly JsonElement m_Element;

        internal JSONNode(JsonElement element) { m_Element = element; }

        /// <summary>The member of an object, or null where it is absent.</summary>
        public JSONNode this[string key]
        {
            get
            {
                JsonElement member;
                return m_Element.ValueKind == JsonValueKind.Object && m_Element.TryGetProperty(key, out member) ? new JSONNode(member) : null;
            }
        }

        /// <summary>The items of an array (none for anything else).</summary>
        public IEnumerable<JSONNode> Childs
        {
            get
            {
                return m_Element.ValueKind == JsonValueKind.Array
                    ? m_Element.EnumerateArray().Select(e => new JSONNode(e)).ToList()
                    : new List<JSONNode>();
            }
        }

        public string Value
        {
            get { return m_Element.ValueKind == JsonValueKind.String ? m_Element.GetString() : m_Element.GetRawText(); }
        }

        public bool AsBool
        {
            get
            {
                bool value;
                return bool.TryParse(Value, out value) && value;
            }
        }

        public int AsInt
        {
            get
            {
                int value;
                return int.TryParse(Value, out value) ? value : 0;
            }
        }

        public float AsFloat
        {
            get
            {
                float value;
                return float.TryParse(Value, System.Globalization.NumberStyles.Float, System.Globalization.CultureInfo.InvariantCulture, out value) ? value : 0f;
            }
        }
    }
}
