/*
 * Static helpers for the editor's IMGUI layer and scene objects: click and modifier-key checks,
 * outlined or shadowed labels, adding colliders and RESelectableObject components across a
 * hierarchy, bounds and triangle counts, and a nested JSONParsing class for SimpleJSON values.
 * Vectors are stored as a quoted "x,y,z" string, so Vec3ToJSON and JSONToVec3 must stay in step.
 * ApplyMouseSelectorsToGameObject only reaches existing colliders, so mesh colliders from
 * ApplyMeshCollidersToGameObject are covered only when that runs first.
 */
using System;
using System.Globalization;
using System.Text;
using SimpleJSON;
using UnityEngine;
using TappyPlane;

public class REUtility
{ 
    public static int DrawCalls = 0;
    
    /// <summary>
    /// True while either Command or either Control key is down, so one check serves macOS and
    /// Windows shortcuts.
    /// </summary>
    public static bool CommandControlHeld()
    {
        return Input.GetKey(KeyCode.LeftCommand) 
            || Input.GetKey(KeyCode.RightCommand) 
            || Input.GetKey(KeyCode.LeftControl) 
            || Input.GetKey(KeyCode.RightControl);
    }

    public static bool ShiftHeld()
    {
        return Input.GetKey(KeyCode.LeftShift) || Input.GetKey(KeyCode.RightShift);
    }

    /// <summary>
    /// Call it right after the GUILayout element it tests, since it reads that element's rect. act
    /// runs once for each of the three mouse buttons pressed this frame, so it can run more than
    /// once; a null act is ignored.
    /// </summary>
    public static void CheckLastGUIObjectMouseDown(Action act)
    {
        var lastRect = GUILayoutUtility.GetLastRect();
        if (lastRect.Contains(Event.current.mousePosition))
        {
            for (var i = 0; i < 3; i++)
            {
                if (Input.GetMouseButtonDown(i) && act != null)
                {
                    act();
                }
            }
        }
    }
    
     /// <summary>
     /// Draws text with a one-pixel black outline: the layout label reserves the space, four black
     /// copies are offset diagonally, and the text is drawn again on top in the caller's colour.
     /// </summary>
     public static void Label(string text, params GUILayoutOption[] options)
    {
        GUILayout.Label(text, options);
        var oldColour = GUI.color;
        GUI.color = Color.black;
        var lRect = GUILayoutUtility.GetLastRect();
        GUI.Label(Add(lRect, new Vector2(1, 1)), text);
        GUI.Label(Add(lRect, new Vector2(-1, -1)), text);
        GUI.Label(Add(lRect, new Vector2(-1, 1)), text);
        GUI.Label(Add(lRect, new Vector2(1, -1)), text);
        GUI.color = oldColour;
        GUI.Label(lRect, text);
    }

    /// <summary>
    /// Returns a copy of src moved by offset with its size unchanged; (10,10,50,20) plus (1,1)
    /// gives (11,11,50,20).
    /// </summary>
    public static Rect Add(Rect src, Vector2 offset)
    {
        var dst = new Rect(src);
        dst.center += offset;
        return dst;
    }

    /// <summary>
    /// Draws a drop-shadowed label: the layout call paints the black shadow at the reserved
    /// position, then the text is drawn in the caller's colour one pixel up and left.
    /// </summary>
    public static void Label(string text, GUIStyle style, params GUILayoutOption[] options)
    {
        var oldColour = GUI.color;
        GUI.color = Color.black;
        GUILayout.Label(text, style, options);
        GUI.color = oldColour;
        Rect lRect = GUILayoutUtility.GetLastRect();
        lRect.center -= new Vector2(1, 1);
        GUI.Label(lRect, text, style);
    }

    

    /// <summary>
    /// Gives each MeshFilter object under go, go included, a MeshCollider using its mesh, skipping
    /// objects that already have one. An exception is logged and swallowed, so filters after the
    /// failing one get no collider.
    /// </summary>
    public static void ApplyMeshCollidersToGameObject(GameObject go)
    {
        try
        {
            MeshFilter[] filters = go.GetComponentsInChildren<MeshFilter>();
            if (filters != null)
            {
                foreach (MeshFilter mf in filters)
                {
                    Collider col = mf.gameObject.GetComponent<MeshCollider>();
                    if (col == null)
                    {
                        MeshCollider mCol = mf.gameObject.AddComponent<MeshCollider>();
                        mCol.sharedMesh = mf.mesh;

                        col = mCol;
                    }
                }
            }
        }
        catch (NullReferenceException)
        {
            AVDebug.Log("NullRef: ApplyMeshCollidersToGameObject");
        }
        catch (Exception)
        {
            AVDebug.Log("Exception: ApplyMeshCollidersToGameObject");
        }
    }

    /// <summary>
    /// Attaches an RESelectableObject pointing at obj to each object under go that has a collider.
    /// Objects that already have one keep it and its existing REObject; exceptions are logged and
    /// end the loop.
    /// </summary>
    public static void ApplyMouseSelectorsToGameObject(GameObject go, REBaseInstance obj)
    {
        try
        {
            Collider[] cols = go.GetComponentsInChildren<Collider>();
            if (cols != null)
            {
                foreach (Collider col in cols)
                {
                    if (col.gameObject.GetComponent<RESelectableObject>() == null)
                    {
                        var mouseSelector = col.gameObject.AddComponent<RESelectableObject>();
                        mouseSelector.REObject = obj;
                    }
                }
            }
        }
        catch (NullReferenceException)
        {
            AVDebug.Log("NullRef: ApplyMouseSelectorsToGameObject");
        }
        catch (Exception)
        {
            AVDebug.Log("Exception: ApplyMouseSelectorsToGameObject");
        }
    }

    /// <summary>
    /// Combines the world-space bounds of all colliders under go, starting from the first one's, so
    /// one collider spanning (2,2,2)-(4,4,4) gives exactly that. With no colliders, both ends stay
    /// zero.
    /// </summary>
    public static void CalculateColliderBounds(GameObject go, out Vector3 minBounds, out Vector3 maxBounds)
    {
        minBounds = Vector3.zero;
        maxBounds = Vector3.zero;
        
        Collider[] cols = go.GetComponentsInChildren<Collider>();
        if (cols != null)
        {
            if (cols.Length > 0)
            {
                minBounds = cols[0].bounds.min;
                maxBounds = cols[0].bounds.max;
            }
            foreach (Collider col in cols)
            {
                minBounds = Vector3.Min(minBounds, col.bounds.min);
                maxBounds = Vector3.Max(maxBounds, col.bounds.max);
            }
        }
    }
    
    
    /// <summary>
    /// Calculates the triangle count of an entire repository object (including any children)
    /// </summary>
    public static int CalculateObjectTriangleCount(GameObject go)
    {
        int triCount = 0;
        MeshFilter[] filters = go.GetComponentsInChildren<MeshFilter>();
        if (filters != null)
        {
            foreach (var mf in filters)
            {
                // triangles holds three vertex indices per triangle, so a cube mesh with 36
                // indices counts as 12.
                triCount += mf.mesh.triangles.Length / 3;
            }
        }

        return triCount;
    }

    public static class JSONParsing
    {
        /// <summary>
        /// Each SafeParse returns defaultValue only when node is null or node[key] compares equal
        /// to null; a present key with an unconvertible value yields SimpleJSON's conversion result
        /// instead.
        /// </summary>
        public static bool SafeParse(JSONNode node, string key, bool defaultValue)
        {
            if (node != null && node[key] != null)
            {
                return node[key].AsBool;
            }
            return defaultValue;
        }
        public static int SafeParse(JSONNode node, string key, int defaultValue)
        {
            if (node != null && node[key] != null)
            {
                return node[key].AsInt;
            }
            return defaultValue;
        }

        public static float SafeParse(JSONNode node, string key, float defaultValue)
        {
            if (node != null && node[key] != null)
            {
                return node[key].AsFloat;
            }
            return defaultValue;
        }

        /// <summary>
        /// Expects the unquoted "x,y,z" string that Vec3ToJSON writes; a malformed string throws
        /// from JSONToVec3 rather than falling back to defaultValue.
        /// </summary>
        public static Vector3 SafeParse(JSONNode node, string key, Vector3 defaultValue)
        {
            if (node != null && node[key] != null)
            {
                return JSONToVec3(node[key].Value);    
            }
            return defaultValue;
        }

        /// <summary>
        /// Writes "key":"value" with no braces or separating comma, so the caller adds those
        /// between pairs.
        /// </summary>
        public static void AppendKeyValueJSONPair(string key, string value, StringBuilder builder)
        {
            builder.Append("\"");
            builder.Append(key);
            builder.Append("\":\"");
            builder.Append(value);
            builder.Append("\"");
        }

        public static void AppendKeyValueJSONPair(string key, int value, StringBuilder builder)
        {
            builder.Append("\"");
            builder.Append(key);
            builder.Append("\":");
            builder.Append(value);
        }

        /// <summary>
        /// Invariant culture keeps the decimal separator a dot, so 1.5 is written as 1.5 and never
        /// 1,5.
        /// </summary>
        public static void AppendKeyValueJSONPair(string key, float value, StringBuilder builder)
        {
            builder.Append("\"");
            builder.Append(key);
            builder.Append("\":");
            builder.Append(value.ToString(CultureInfo.InvariantCulture));
        }

        public static void AppendKeyValueJSONPair(string key, Vector3 value, StringBuilder builder)
        {
            builder.Append("\"");
            builder.Append(key);
            builder.Append("\":");
            builder.Append(Vec3ToJSON(value));
        }

        /// <summary>
        /// The bool is quoted and written through StringBuilder.Append, giving "True" or "False"
        /// with a capital letter.
        /// </summary>
        public static void AppendKeyValueJSONPair(string key, bool value, StringBuilder builder)
        {
            builder.Append("\"");
            builder.Append(key);
            builder.Append("\":\"");
            builder.Append(value);
            builder.Append("\"");
        }

        /// <summary>
        /// Keeps two decimals per axis, so precision below 0.01 is lost; (1, 2.5, -3) becomes
        /// "1.00,2.50,-3.00" including the quotes.
        /// </summary>
        public static string Vec3ToJSON(Vector3 vec)
        {
            return "\"" + vec.x.ToString("F2", CultureInfo.InvariantCulture) + "," + vec.y.ToString("F2", CultureInfo.InvariantCulture) + "," + vec.z.ToString("F2", CultureInfo.InvariantCulture) + "\"";
        }

        /// <summary>
        /// Parses the first three comma-separated parts with the invariant culture; extra parts are
        /// ignored, fewer than three throw IndexOutOfRangeException and a non-number throws
        /// FormatException.
        /// </summary>
        public static Vector3 JSONToVec3(string jsonString)
        {
            var components = jsonString.Split(',');
            return new Vector3(
                    float.Parse(components[0], CultureInfo.InvariantCulture), 
                    float.Parse(components[1], CultureInfo.InvariantCulture),
                    float.Parse(components[2], CultureInfo.InvariantCulture)
                );
        }
    }

    
}
