// Stand-in for the Unity engine (UnityEngine): application, time, input, saved data, resources,
// logging, legacy networking and the Android bridge. Plain state the host sets; no device here.
using System;
using System.Collections.Generic;
using System.IO;
using System.Threading.Tasks;

namespace UnityEngine
{
	public enum RuntimePlatform { WindowsPlayer, OSXPlayer, LinuxPlayer, IPhonePlayer, Android }

	public enum SystemLanguage { Arabic, Chinese, ChineseTraditional, English, French, German, Japanese, Korean, Spanish, Unknown }

	public static class Application
	{
		/// <summary>The device's platform and language: settings of the host (default: not Android, English).</summary>
		public static RuntimePlatform platform { get; set; } = RuntimePlatform.LinuxPlayer;
		public static SystemLanguage systemLanguage { get; set; } = SystemLanguage.English;
		public static string loadedLevelName { get; internal set; } = "";

		/// <summary>Swaps the scene at the end of this frame.</summary>
		public static void LoadLevel(string name) { Engine.pendingLevel = name; }
		public static void Quit()
		{
			if (!Engine.QuitRequested) Engine.Print("quit");
			Engine.QuitRequested = true;
		}
	}

	public static class Time
	{
		public static float deltaTime { get; internal set; }
		public static float timeScale = 1f;
	}

	/// <summary>One pointer (mouse or first touch) that the host sets before each frame.</summary>
	public static class Input
	{
		static bool pressed, wasPressed;

		public static Vector3 mousePosition { get; private set; }
		public static int touchCount { get { return pressed ? 1 : 0; } }

		/// <summary>Host side: where the pointer is (screen pixels) and whether it is down during the coming frame.</summary>
		public static void SetPointer(Vector3 screen, bool down) { mousePosition = screen; pressed = down; }
		internal static void EndFrame() { wasPressed = pressed; }

		public static bool GetMouseButton(int button) { return button == 0 && pressed; }
		public static bool GetMouseButtonDown(int button) { return button == 0 && pressed && !wasPressed; }
		public static bool GetMouseButtonUp(int button) { return button == 0 && !pressed && wasPressed; }
	}

	/// <summary>Saved data, kept in memory for the run.</summary>
	public static class PlayerPrefs
	{
		static readonly Dictionary<string, object> values = new Dictionary<string, object>();

		public static int GetInt(string key, int defaultValue) { object v; return values.TryGetValue(key, out v) && v is int ? (int)v : defaultValue; }
		public static int GetInt(string key) { return GetInt(key, 0); }
		public static string GetString(string key, string defaultValue) { object v; return values.TryGetValue(key, out v) && v is string ? (string)v : defaultValue; }
		public static string GetString(string key) { return GetString(key, ""); }
		public static void SetInt(string key, int value) { values[key] = value; }
		public static void SetString(string key, string value) { values[key] = value; }
		public static bool HasKey(string key) { return values.ContainsKey(key); }
		public static void DeleteAll() { values.Clear(); }
	}

	public class TextAsset : Object
	{
		public string text { get; internal set; }
	}

	public static class Resources
	{
		/// <summary>Reads Resources/PATH.* beside the program; null when there is no such file.</summary>
		public static Object Load(string path, Type type)
		{
			string dir = Path.Combine(AppContext.BaseDirectory, "Resources", Path.GetDirectoryName(path) ?? "");
			if (!Directory.Exists(dir)) return null;
			foreach (string file in Directory.GetFiles(dir, Path.GetFileName(path) + ".*"))
				if (type == typeof(TextAsset)) return new TextAsset { name = Path.GetFileName(path), text = File.ReadAllText(file) };
			return null;
		}
	}

	public static class Debug
	{
		public static void Log(object message) { Engine.Print("log " + message); }
	}

	public class Texture2D : Object
	{
		public int width, height;
		internal byte[] data;
		public Texture2D(int width, int height) { this.width = width; this.height = height; }
	}

	/// <summary>A web request, fetched in the background; done when the answer (or the failure) is in.</summary>
	public class WWW
	{
		static readonly System.Net.Http.HttpClient http = new System.Net.Http.HttpClient { Timeout = TimeSpan.FromSeconds(10) };
		readonly Task<byte[]> task;

		public WWW(string url) { task = http.GetByteArrayAsync(url); }

		public bool isDone { get { return task.IsCompleted; } }
		public void LoadImageIntoTexture(Texture2D texture) { if (task.IsCompletedSuccessfully) texture.data = task.Result; }
	}

	public struct NetworkPlayer
	{
		public int id;
	}

	public enum NetworkConnectionError { NoError, ConnectionFailed }

	/// <summary>
	/// Legacy Unity networking, in-process: this phone's server or client side. The other phone is the
	/// host's part (PeerJoined, PeerLeft). Its messages reach the scripts at the end of the frame.
	/// </summary>
	public static class Network
	{
		public static bool isServer { get; private set; }
		public static bool isClient { get; private set; }

		public static NetworkConnectionError InitializeServer(int connections, int listenPort, bool useNat)
		{
			isServer = true;
			Engine.Post(() => Engine.Broadcast("OnServerInitialized"));
			return NetworkConnectionError.NoError;
		}

		/// <summary>The server is reached through the plug-in's link, so the named address is never dialled.</summary>
		public static NetworkConnectionError Connect(string ip, int port)
		{
			isClient = true;
			Engine.Post(() => Engine.Broadcast("OnConnectedToServer"));
			return NetworkConnectionError.NoError;
		}

		public static void Disconnect()
		{
			if (!isServer && !isClient) return;
			isServer = isClient = false;
			Engine.Post(() => Engine.Broadcast("OnDisconnectedFromServer"));
		}

		public static Object Instantiate(Object prefab, Vector3 position, Quaternion rotation, int group) { return Object.Instantiate(prefab, position, rotation); }
		public static void RemoveRPCs(NetworkPlayer player) { }
		public static void DestroyPlayerObjects(NetworkPlayer player) { }

		/// <summary>Host side: the other phone joins this server.</summary>
		public static void PeerJoined() { if (isServer) Engine.Post(() => Engine.Broadcast("OnPlayerConnected", new NetworkPlayer { id = 1 })); }
		/// <summary>Host side: the other phone leaves; a client loses its server.</summary>
		public static void PeerLeft()
		{
			if (isServer) Engine.Post(() => Engine.Broadcast("OnPlayerDisconnected", new NetworkPlayer { id = 1 }));
			else if (isClient) { isClient = false; Engine.Post(() => Engine.Broadcast("OnDisconnectedFromServer")); }
		}
	}

	/// <summary>There is no Android runtime here: calls reach nothing, and native answers come only as the host's messages.</summary>
	public class AndroidJavaObject : IDisposable
	{
		public readonly string className;
		public AndroidJavaObject(string className, params object[] args) { this.className = className; }
		public void CallStatic(string method, params object[] args) { }
		public T GetStatic<T>(string field) { return default(T); }
		public void Dispose() { }
	}

	public class AndroidJavaClass : AndroidJavaObject
	{
		public AndroidJavaClass(string className) : base(className) { }
	}
}

namespace UnityEngine.SceneManagement
{
	/// <summary>Named by a using directive only; the scripts load scenes through Application.LoadLevel.</summary>
	public static class SceneManager { }
}
