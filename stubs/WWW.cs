// Stand-in for Unity's WWW, Texture2D and JsonUtility, part of the engine stand-in. They do the real
// work: a GET over http(s) through HttpClient or a file:// read, images decoded and encoded through
// SkiaSharp, JSON read through System.Text.Json.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using SkiaSharp;

namespace UnityEngine
{
    /// <summary>The request is done when the constructor returns; error is null on success.</summary>
    public class WWW
    {
        static readonly HttpClient http = new HttpClient { Timeout = TimeSpan.FromSeconds(30) };
        readonly byte[] bytes = new byte[0];
        public string error;

        public WWW(string url)
        {
            try
            {
                var uri = new Uri(url);
                bytes = uri.IsFile ? File.ReadAllBytes(uri.LocalPath) : http.GetByteArrayAsync(uri).GetAwaiter().GetResult();
            }
            catch (Exception e)
            {
                error = e.Message;
            }
        }

        public string text { get { return Encoding.UTF8.GetString(bytes); } }

        public Texture2D texture
        {
            get
            {
                var texture = new Texture2D(8, 8);
                texture.LoadImage(bytes);
                return texture;
            }
        }
    }

    public class Texture2D : Texture
    {
        SKBitmap bitmap;

        public Texture2D(int width, int height)
        {
            bitmap = new SKBitmap(width, height);
            this.width = width;
            this.height = height;
        }

        /// <summary>Decodes a PNG or JPG; on failure the texture stays as it was.</summary>
        public bool LoadImage(byte[] data)
        {
            SKBitmap decoded = SKBitmap.Decode(data);
            if (decoded == null)
                return false;
            bitmap = decoded;
            width = decoded.Width;
            height = decoded.Height;
            return true;
        }

        public byte[] EncodeToJPG()
        {
            using (SKImage image = SKImage.FromBitmap(bitmap))
                return image.Encode(SKEncodedImageFormat.Jpeg, 75).ToArray();
        }
    }

    public static class JsonUtility
    {
        /// <summary>Fills the public fields of T.</summary>
        public static T FromJson<T>(string json)
        {
            return JsonSerializer.Deserialize<T>(json, new JsonSerializerOptions { IncludeFields = true });
        }
    }
}
