// Stand-in for the Unity engine (not Unity's code): assets, renderers, meshes and colliders, which hold
// plain data here (nothing is drawn), Resources (no assets: Load finds nothing) and WWW (real HTTP).
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Text;

namespace UnityEngine
{
    public class Texture : Object { }

    public class Texture2D : Texture
    {
        /// <summary>
        /// Width and height are not kept, unlike Unity, where the new texture has this size.
        /// </summary>
        public Texture2D(int width, int height) { }
    }

    public class Font : Object { }
    public class AudioClip : Object { }

    public class Shader : Object
    {
        /// <summary>
        /// Any name gives a new shader with that name, unlike Unity, which gives null when no
        /// shader of that name exists.
        /// </summary>
        public static Shader Find(string name) { return new Shader { name = name }; }
    }

    public class Material : Object
    {
        readonly Dictionary<string, Texture> m_Textures = new Dictionary<string, Texture>();

        public Shader shader;

        public Material(Shader shader) { this.shader = shader; }
        /// <summary>Made from shader source: the shader takes the name the source gives it.</summary>
        public Material(string contents) { shader = Shader.Find(contents.Split('"')[1]); }

        public Texture mainTexture { get { return GetTexture("_MainTex"); } set { SetTexture("_MainTex", value); } }
        public void SetTexture(string propertyName, Texture texture) { m_Textures[propertyName] = texture; }
        public Texture GetTexture(string propertyName)
        {
            Texture texture;
            return m_Textures.TryGetValue(propertyName, out texture) ? texture : null;
        }
    }

    public class Mesh : Object
    {
        public Vector3[] vertices = new Vector3[0];
        public int[] triangles = new int[0];
    }

    public class Renderer : Component
    {
        Material m_Material;

        public Material material
        {
            get { return m_Material ?? (m_Material = new Material(Shader.Find("Diffuse"))); }
            set { m_Material = value; }
        }
    }

    public class MeshRenderer : Renderer { }

    public class MeshFilter : Component
    {
        public Mesh mesh;
    }

    public class Collider : Component
    {
        public virtual Bounds bounds { get { return new Bounds { min = transform.position, max = transform.position }; } }
    }

    public class MeshCollider : Collider
    {
        public Mesh sharedMesh;

        /// <summary>The mesh's vertices, scaled and moved as the transform is.</summary>
        public override Bounds bounds
        {
            get
            {
                if (sharedMesh == null || sharedMesh.vertices.Length == 0)
                    return base.bounds;
                var first = transform.position + Vector3.Scale(transform.lossyScale, sharedMesh.vertices[0]);
                var result = new Bounds { min = first, max = first };
                foreach (var v in sharedMesh.vertices)
                {
                    // Only scale and position are applied here, not rotation, unlike Unity, whose
                    // bounds enclose the rotated mesh.
                    var world = transform.position + Vector3.Scale(transform.lossyScale, v);
                    result.min = Vector3.Min(result.min, world);
                    result.max = Vector3.Max(result.max, world);
                }
                return result;
            }
        }
    }

    /// <summary>No sound device: nothing is heard.</summary>
    public class AudioSource : Behaviour
    {
        public void PlayOneShot(AudioClip clip) { }
    }

    public static class Resources
    {
        public static Object Load(string path) { return null; }
    }

    public sealed class WWWForm
    {
        readonly StringBuilder m_Data = new StringBuilder();

        public void AddField(string fieldName, string value)
        {
            if (m_Data.Length > 0)
                m_Data.Append('&');
            m_Data.Append(WWW.EscapeURL(fieldName)).Append('=').Append(WWW.EscapeURL(value));
        }

        public void AddField(string fieldName, int value) { AddField(fieldName, value.ToString()); }

        public byte[] data { get { return Encoding.UTF8.GetBytes(m_Data.ToString()); } }
    }

    /// <summary>A real HTTP request, made when it is created: a coroutine that yields it goes on next frame.</summary>
    public sealed class WWW : YieldInstruction
    {
        static readonly HttpClient s_Client = new HttpClient { Timeout = TimeSpan.FromSeconds(10) };

        public string error;

        /// <summary>
        /// The request runs to its end, or to the ten-second timeout, before the constructor
        /// returns, unlike Unity, where it returns at once and the download goes on.
        /// </summary>
        public WWW(string url, WWWForm form)
        {
            try
            {
                var request = new HttpRequestMessage(HttpMethod.Post, url);
                request.Content = new ByteArrayContent(form.data) { Headers = { { "Content-Type", "application/x-www-form-urlencoded" } } };
                using (var response = s_Client.Send(request))
                {
                    if (!response.IsSuccessStatusCode)
                        error = (int)response.StatusCode + " " + response.ReasonPhrase;
                }
            }
            catch (Exception e)
            {
                error = e.GetBaseException().Message;
            }
        }

        /// <summary>Escapes for a URL, writing a space as '+'.</summary>
        public static string EscapeURL(string s) { return Uri.EscapeDataString(s).Replace("%20", "+"); }
    }
}
