// Stand-in for Unity: renderers, materials, textures and sprites (nothing is drawn; they keep what the code sets)
using System;
using System.Collections.Generic;
using System.IO;
using System.IO.Compression;

namespace UnityEngine
{
	public class Renderer : Component
	{
		Material mMaterial;
		internal MaterialPropertyBlock mBlock;
		public bool enabled { get; set; } = true;
		/// <summary>
		/// This stub's getter returns the shared material itself, so changes reach sharedMaterial;
		/// Unity's material getter instead gives this renderer its own copy.
		/// </summary>
		public Material material { get { return sharedMaterial; } set { mMaterial = value; } }
		public Material sharedMaterial { get { return mMaterial ?? (mMaterial = new Material()); } set { mMaterial = value; } }
		public void SetPropertyBlock(MaterialPropertyBlock properties) { mBlock = properties; }
	}

	public class MeshRenderer : Renderer { }

	public class SpriteRenderer : Renderer
	{
		public Sprite sprite { get; set; }
		public Color color { get; set; } = Color.white;
	}

	public class LineRenderer : Renderer
	{
		internal Vector3[] mPositions = new Vector3[2];
		internal Color mStartColor = Color.white, mEndColor = Color.white;
		internal float mStartWidth = 1f, mEndWidth = 1f;
		public void SetPosition(int index, Vector3 position) { mPositions[index] = position; }
		public void SetColors(Color start, Color end) { mStartColor = start; mEndColor = end; }
		public void SetWidth(float start, float end) { mStartWidth = start; mEndWidth = end; }
	}

	public class Material : Object
	{
		internal readonly Dictionary<string, float> mFloats = new Dictionary<string, float>();
		public Color color { get; set; } = Color.white;
		public void SetFloat(string name, float value) { mFloats[name] = value; }
	}

	public sealed class MaterialPropertyBlock
	{
		internal readonly Dictionary<string, Texture> mTextures = new Dictionary<string, Texture>();
		public void AddTexture(string name, Texture value) { mTextures[name] = value; }
	}

	public enum TextureFormat { Alpha8 = 1, ARGB4444 = 2, RGB24 = 3, RGBA32 = 4, ARGB32 = 5 }
	public enum TextureWrapMode { Repeat = 0, Clamp = 1 }

	public class Texture : Object
	{
		public int width { get; protected set; }
		public int height { get; protected set; }
		public TextureWrapMode wrapMode { get; set; }
	}

	public class Texture2D : Texture
	{
		Color32[] mPixels;
		public Texture2D() : this(0, 0) { }
		public Texture2D(int width, int height) { this.width = width; this.height = height; mPixels = new Color32[width * height]; }
		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) { }
		public void SetPixel(int x, int y, Color color) { mPixels[y * width + x] = color; }
		public void SetPixels32(Color32[] colors) { Array.Copy(colors, mPixels, mPixels.Length); }
		public void Apply() { }

		/// <summary>PNG of the pixels (RGBA, 8 bits, unfiltered rows), top row first.</summary>
		public byte[] EncodeToPNG()
		{
			var raw = new MemoryStream();
			for (int y = height - 1; y >= 0; y--)
			{
				raw.WriteByte(0);
				for (int x = 0; x < width; x++) { Color32 c = mPixels[y * width + x]; raw.Write(new[] { c.r, c.g, c.b, c.a }, 0, 4); }
			}
			var data = new MemoryStream();
			using (var z = new ZLibStream(data, CompressionLevel.Optimal, true)) raw.WriteTo(z);
			var png = new MemoryStream();
			png.Write(new byte[] { 137, 80, 78, 71, 13, 10, 26, 10 }, 0, 8);
			var head = new byte[13];
			BigEndian(head, 0, (uint)width); BigEndian(head, 4, (uint)height); head[8] = 8; head[9] = 6;
			Chunk(png, "IHDR", head); Chunk(png, "IDAT", data.ToArray()); Chunk(png, "IEND", new byte[0]);
			return png.ToArray();
		}

		static void BigEndian(byte[] b, int at, uint v) { b[at] = (byte)(v >> 24); b[at + 1] = (byte)(v >> 16); b[at + 2] = (byte)(v >> 8); b[at + 3] = (byte)v; }

		static void Chunk(Stream s, string type, byte[] body)
		{
			var b = new byte[12 + body.Length];
			BigEndian(b, 0, (uint)body.Length);
			for (int i = 0; i < 4; i++) b[4 + i] = (byte)type[i];
			body.CopyTo(b, 8);
			uint crc = 0xFFFFFFFF;
			for (int i = 4; i < 8 + body.Length; i++)
			{
				crc ^= b[i];
				for (int k = 0; k < 8; k++) crc = (crc & 1) != 0 ? 0xEDB88320 ^ (crc >> 1) : crc >> 1;
			}
			BigEndian(b, 8 + body.Length, ~crc);
			s.Write(b, 0, b.Length);
		}
	}

	public class Sprite : Object
	{
		/// <summary>
		/// This stub lets the texture be set, while Unity's Sprite.texture is read-only and fixed
		/// when the sprite is created.
		/// </summary>
		public Texture2D texture { get; set; }
	}
}
