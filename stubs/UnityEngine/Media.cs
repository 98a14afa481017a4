// Stand-in for the Unity engine, not Unity's code: immediate-mode GUI, textures, sound, downloads,
// JSON and maths, with only the members that the game's scripts, the start and the tests call.
// Nothing is rendered and no sound is played.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;
using System.Linq;
using System.Net.Http;
using System.Reflection;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization.Metadata;
using System.Threading.Tasks;

namespace UnityEngine
{
	public static class GUI
	{
		public static Matrix4x4 matrix = Matrix4x4.identity;
		/// <summary>What this frame's OnGUI drew, for the host to read: each label's text, each texture's name.</summary>
		public static readonly List<(Rect rect, string content)> drawn = new List<(Rect, string)>();

		public static void Label(Rect position, string text, GUIStyle style)
		{
			drawn.Add((position, text));
		}

		public static void DrawTexture(Rect position, Texture image)
		{
			drawn.Add((position, image ? image.name : ""));
		}

		/// <summary>True once when the host has clicked inside the button.</summary>
		public static bool Button(Rect position, string text, GUIStyle style)
		{
			if (Engine.click is Vector2 point && position.Contains(matrix.ScreenToGUI(point)))
			{
				Engine.click = null;
				return true;
			}
			return false;
		}
	}

	public class GUISkin : Object
	{
		public GUIStyle[] customStyles;
	}

	[Serializable]
	public class GUIStyle
	{
	}

	public class GUITexture : Component
	{
		public Texture texture;
	}

	public class Texture : Object
	{
		public int width { get; internal set; }
		public int height { get; internal set; }
	}

	public class Texture2D : Texture
	{
		public Texture2D(int width, int height)
		{
			this.width = width;
			this.height = height;
		}
	}

	public class Sprite : Object
	{
		public Texture2D texture { get; private set; }

		public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit) => new Sprite { texture = texture };
	}

	public class AudioClip : Object
	{
	}

	public class AudioSource : Component
	{
		public bool isPlaying { get; private set; }

		public void Play()
		{
			isPlaying = true;
		}

		public void Stop()
		{
			isPlaying = false;
		}
	}

	public static class AudioListener
	{
		public static bool pause;
	}

	/// <summary>A real download: http(s) through HttpClient, file:// from disk.</summary>
	public class WWW
	{
		static readonly HttpClient http = new HttpClient();
		readonly Task<byte[]> download;

		public WWW(string url)
		{
			download = Task.Run(async () => url.StartsWith("file://") ? File.ReadAllBytes(new Uri(url).LocalPath) : await http.GetByteArrayAsync(url));
		}

		public bool isDone => download.IsCompleted;
		public byte[] bytes => download.IsCompletedSuccessfully ? download.Result : new byte[0];
		public string text => Encoding.UTF8.GetString(bytes);
		public string error => download.IsFaulted ? download.Exception.GetBaseException().Message : null;

		/// <summary>Sizes the texture from the PNG header of what was downloaded; pixels are not kept.</summary>
		public void LoadImageIntoTexture(Texture2D texture)
		{
			byte[] png = bytes;
			if (png.Length >= 24 && Encoding.ASCII.GetString(png, 1, 3) == "PNG")
			{
				texture.width = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(16));
				texture.height = BinaryPrimitives.ReadInt32BigEndian(png.AsSpan(20));
			}
		}
	}

	/// <summary>Public fields only, as Unity serializes them, handed on to System.Text.Json.</summary>
	public static class JsonUtility
	{
		static readonly JsonSerializerOptions options = new JsonSerializerOptions
		{
			IncludeFields = true,
			TypeInfoResolver = new DefaultJsonTypeInfoResolver { Modifiers = { PublicFieldsOnly } },
		};

		static void PublicFieldsOnly(JsonTypeInfo info)
		{
			foreach (JsonPropertyInfo property in info.Properties.Where(p => !(p.AttributeProvider is FieldInfo)).ToList())
			{
				info.Properties.Remove(property);
			}
		}

		public static T FromJson<T>(string json) => JsonSerializer.Deserialize<T>(json, options);

		public static string ToJson(object obj) => JsonSerializer.Serialize(obj, obj.GetType(), options);
	}

	public static class Mathf
	{
		public static float Clamp(float value, float min, float max) => value < min ? min : value > max ? max : value;

		public static float Lerp(float a, float b, float t) => a + (b - a) * Clamp(t, 0, 1);

		public static float MoveTowards(float current, float target, float maxDelta) =>
			Math.Abs(target - current) <= maxDelta ? target : current + Math.Sign(target - current) * maxDelta;
	}

	public struct Rect
	{
		public float x, y, width, height;

		public Rect(float x, float y, float width, float height)
		{
			this.x = x;
			this.y = y;
			this.width = width;
			this.height = height;
		}

		public bool Contains(Vector2 point) => point.x >= x && point.x < x + width && point.y >= y && point.y < y + height;
	}

	public struct Vector2
	{
		public float x, y;

		public Vector2(float x, float y)
		{
			this.x = x;
			this.y = y;
		}
	}

	public struct Vector3
	{
		public float x, y, z;

		public Vector3(float x, float y, float z)
		{
			this.x = x;
			this.y = y;
			this.z = z;
		}
	}

	public struct Quaternion
	{
		public static Quaternion identity => new Quaternion();
	}

	/// <summary>Translation and scale only: no script rotates the GUI.</summary>
	public struct Matrix4x4
	{
		Vector3 position, scale;

		public static Matrix4x4 identity => TRS(new Vector3(), Quaternion.identity, new Vector3(1, 1, 1));

		public static Matrix4x4 TRS(Vector3 pos, Quaternion q, Vector3 s) => new Matrix4x4 { position = pos, scale = s };

		internal Vector2 ScreenToGUI(Vector2 point) => new Vector2((point.x - position.x) / scale.x, (point.y - position.y) / scale.y);
	}
}
