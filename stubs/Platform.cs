// Stand-in for what the scripts use of Unity's storage, files and textures (PlayerPrefs, Application,
// WWW, Texture, Texture2D) and of the game's Android side (AndroidJavaObject, AndroidJavaClass), which
// is not here: a call to it is printed and kept in AndroidJavaObject.calls.
using System;
using System.Buffers.Binary;
using System.Collections.Generic;
using System.IO;

namespace UnityEngine
{
    public static class PlayerPrefs
    {
        private static readonly Dictionary<string, int> ints = new Dictionary<string, int>();

        public static int GetInt(string key)
        {
            return ints.GetValueOrDefault(key);
        }

        public static void SetInt(string key, int value)
        {
            ints[key] = value;
            Console.WriteLine($"PlayerPrefs: {key} = {value}");
        }
    }

    public static class Application
    {
        public static string streamingAssetsPath => Path.Combine(AppContext.BaseDirectory, "StreamingAssets");
    }

    // Reads the file at once, so the request is done as soon as it is made.
    public class WWW
    {
        public readonly bool isDone = true;
        public readonly Texture2D texture = new Texture2D(2, 2);

        public WWW(string url)
        {
            texture.LoadImage(File.ReadAllBytes(url));
        }
    }

    public class Texture
    {
        public int width { get; protected set; }
        public int height { get; protected set; }
    }

    public class Texture2D : Texture
    {
        public Texture2D(int width, int height)
        {
            this.width = width;
            this.height = height;
        }

        // Takes the size from the PNG header: width and height, big-endian, at bytes 16 and 20.
        public bool LoadImage(byte[] data)
        {
            width = BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(16));
            height = BinaryPrimitives.ReadInt32BigEndian(data.AsSpan(20));
            return true;
        }
    }

    public class AndroidJavaObject : IDisposable
    {
        public static readonly List<string> calls = new List<string>();
        private readonly string className;
        private string text;

        public AndroidJavaObject(string className)
        {
            this.className = className;
        }

        public void CallStatic(string methodName, params object[] args)
        {
            string call = $"Android: {className}.{methodName}()";
            calls.Add(call);
            Console.WriteLine(call);
        }

        // Enough for a package name: getPackageName gives a java.lang.String holding the program's
        // name, and its toString the text.
        public T Call<T>(string methodName, params object[] args)
        {
            return (T)(methodName == "toString" ? text : (object)new AndroidJavaObject("java.lang.String") { text = AppDomain.CurrentDomain.FriendlyName });
        }

        // No Java reference is held here, so there is nothing to release.
        public void Dispose()
        {
        }
    }

    public class AndroidJavaClass : AndroidJavaObject
    {
        public AndroidJavaClass(string className) : base(className)
        {
        }

        // The only static field read is UnityPlayer.currentActivity.
        public T GetStatic<T>(string fieldName)
        {
            return (T)(object)new AndroidJavaObject("android.app.Activity");
        }
    }
}
