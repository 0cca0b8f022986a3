// Stand-in for Unity's asset types (Texture, Texture2D, RenderTexture, Sprite, Font, TextAsset): called members only. No art ships: these are blank placeholders keeping what they are given.
using System;
using System.Text;

namespace UnityEngine
{
    public enum TextureFormat
    {
        Alpha8 = 1,
        RGB24 = 3,
        RGBA32 = 4,
        ARGB32 = 5
    }

    public class Texture : Object
    {
        protected int mWidth;
        protected int mHeight;

        public virtual int width { get { return mWidth; } set { mWidth = value; } }
        public virtual int height { get { return mHeight; } set { mHeight = value; } }
    }

    public sealed class Texture2D : Texture
    {
        private byte[] mData;

        public Texture2D(int width, int height)
        {
            mWidth = width;
            mHeight = height;
        }

        public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height)
        {
            this.format = format;
        }

        internal Texture2D() : this(2, 2)
        {
        }

        public TextureFormat format { get; private set; }

        public static Texture2D whiteTexture
        {
            get { return new Texture2D(4, 4); }
        }

        // Keeps the bytes; reads the size from a PNG header.
        public bool LoadImage(byte[] data)
        {
            mData = data;
            // Only bytes 1 to 3 are checked and nothing is decoded, unlike Unity. The size comes
            // from the big-endian IHDR fields, so bytes 16 to 19 of 0,0,1,0 give a width of 256.
            // Non-PNG data keeps the old size, and any non-empty array returns true.
            if (data != null && data.Length >= 24 && data[1] == (byte)'P' && data[2] == (byte)'N' && data[3] == (byte)'G')
            {
                mWidth = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
                mHeight = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
            }
            return data != null && data.Length > 0;
        }

        public byte[] EncodeToPNG()
        {
            // This gives back the loaded bytes unchanged, not an encoding of the pixels as in
            // Unity, and EncodeToJPG does the same.
            return mData ?? new byte[0];
        }

        public byte[] EncodeToJPG()
        {
            return mData ?? new byte[0];
        }

        public void Apply()
        {
        }

        public void SetPixel(int x, int y, Color color)
        {
        }

        public Color GetPixel(int x, int y)
        {
            return Color.white;
        }

        public void ReadPixels(Rect source, int destX, int destY)
        {
        }

        public void ReadPixels(Rect source, int destX, int destY, bool recalculateMipMaps)
        {
        }

        public bool Resize(int width, int height)
        {
            mWidth = width;
            mHeight = height;
            return true;
        }
    }

    public sealed class RenderTexture : Texture
    {
        public RenderTexture(int width, int height, int depth)
        {
            mWidth = width;
            mHeight = height;
        }

        public static RenderTexture active { get; set; }

        public void Release()
        {
        }
    }

    public sealed class Sprite : Object
    {
        private Texture2D mTexture;
        private Rect mRect;
        private Vector2 mPivot;

        internal Sprite()
        {
        }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot)
        {
            return Create(texture, rect, pivot, 100f);
        }

        public static Sprite Create(Texture2D texture, Rect rect, Vector2 pivot, float pixelsPerUnit)
        {
            Sprite s = new Sprite();
            s.mTexture = texture;
            s.mRect = rect;
            s.mPivot = pivot;
            s.name = texture == null ? "" : texture.name;
            return s;
        }

        public Texture2D texture { get { return mTexture; } }
        public Rect rect { get { return mRect; } }
        public Rect textureRect { get { return mRect; } }
        public Vector2 pivot { get { return mPivot; } }
        public Bounds bounds { get { return new Bounds(Vector3.zero, new Vector3(mRect.width / 100f, mRect.height / 100f, 0f)); } }
        public Vector4 border { get { return Vector4.zero; } }
        /// <summary>
        /// This is always 100, ignoring the value given to Create, which Unity keeps, and bounds
        /// assumes 100 too.
        /// </summary>
        public float pixelsPerUnit { get { return 100f; } }
    }

    public sealed class Font : Object
    {
        public Font()
        {
        }

        public Font(string name)
        {
            this.name = name;
        }

        public int fontSize { get { return 14; } }
        public bool dynamic { get { return true; } }

        public bool HasCharacter(char c)
        {
            return true;
        }

        public void RequestCharactersInTexture(string characters)
        {
        }

        public void RequestCharactersInTexture(string characters, int size)
        {
        }

        public void RequestCharactersInTexture(string characters, int size, FontStyle style)
        {
        }
    }

    public class TextAsset : Object
    {
        private byte[] mBytes;

        public TextAsset()
        {
            mBytes = new byte[0];
        }

        public TextAsset(string text)
        {
            mBytes = Encoding.UTF8.GetBytes(text ?? "");
        }

        internal TextAsset(byte[] bytes)
        {
            mBytes = bytes ?? new byte[0];
        }

        public string text
        {
            get { return Encoding.UTF8.GetString(mBytes); }
        }

        public byte[] bytes
        {
            get { return mBytes; }
        }

        public override string ToString()
        {
            return text;
        }
    }
}
