// Reads the commands of a run and does the device's part: frames, touches, native messages, saved data.
//   wait SECONDS              run frames of 1/60 s
//   tap X Y                   press and release at a point (world units; the screen's centre is 0 0)
//   swipe X1 Y1 X2 Y2         press at the first point, move, release at the second
//   send OBJECT METHOD [TEXT] a native or plug-in message to a scene object
//   pref KEY VALUE            saved data (a whole number is saved as an int, anything else as a string);
//                             given before any other command, it is there when the scene loads
//   show [NAME]               the scene, score, hearts, time scale and texts shown; or one object
//   show pref KEY             one saved value
// The other phone's and the user's part in versus play:
//   bt on|off                 the user turns this phone's Bluetooth on or off
//   bt pick NAME              the user picks a device from the shown list
//   bt join NAME              another phone joins this phone's game (while it listens)
//   bt leave                  the other phone leaves: the link drops
//   gpg receive TEXT          a message from the other player in the Google Play room
//   global FIELD VALUE        sets a GlobalData field as code outside this project would (the menu's
//                             versus choices, the sign-in's name and image address, the opponent's values
//                             the versus exchange brings), or a board count a short run can't reach
using System;
using System.Globalization;
using System.Linq;
using UnityEngine;

public class Host
{
	public const float FrameSeconds = 1f / 60f;
	Vector3 pointer = new Vector3(Screen.width / 2f, Screen.height / 2f, 0);

	string scene;

	public Host(string scene) { this.scene = scene; }

	/// <summary>Loads the start scene once: before the first command that is not `pref`, or when the input ends.</summary>
	public void Load()
	{
		if (scene == null) return;
		Engine.LoadScene(scene);
		scene = null;
	}

	public void Run(string line)
	{
		string[] w = line.Trim().Split((char[])null, StringSplitOptions.RemoveEmptyEntries);
		if (w.Length == 0 || w[0].StartsWith("#")) return;
		if (w[0] != "pref") Load();
		switch (w[0])
		{
			case "wait": Wait(Num(w[1])); break;
			case "tap": Press(Num(w[1]), Num(w[2])); Release(); break;
			case "swipe": Press(Num(w[1]), Num(w[2])); Move(Num(w[3]), Num(w[4])); Release(); break;
			case "send": Send(w[1], w[2], w.Length > 3 ? string.Join(" ", w.Skip(3)) : null); break;
			case "pref": Pref(w[1], string.Join(" ", w.Skip(2))); break;
			case "show": Console.WriteLine(w.Length > 2 && w[1] == "pref" ? Show.Pref(w[2]) : w.Length > 1 ? Show.Object(string.Join(" ", w.Skip(1))) : Show.Scene()); break;
			case "bt": Bluetooth(w); break;
			case "gpg" when w.Length > 1 && w[1] == "receive": GPGMultiplayerManager.Receive("other", System.Text.Encoding.UTF8.GetBytes(string.Join(" ", w.Skip(2)))); break;
			case "global": Global(w[1], string.Join(" ", w.Skip(2))); break;
			default: Console.WriteLine("unknown command: " + w[0]); break;
		}
	}

	static float Num(string s) { return float.Parse(s, CultureInfo.InvariantCulture); }

	public void Wait(float seconds)
	{
		for (int i = 0, n = (int)Math.Round(seconds / FrameSeconds); i < n && !Engine.QuitRequested; i++) Frame(false);
	}

	void Frame(bool down)
	{
		Input.SetPointer(pointer, down);
		Engine.Frame(FrameSeconds);
	}

	static Vector3 ToScreen(float x, float y) { return new Vector3(x + Screen.width / 2f, y + Screen.height / 2f, 0); }

	void Press(float x, float y) { pointer = ToScreen(x, y); Frame(true); }
	void Move(float x, float y) { pointer = ToScreen(x, y); Frame(true); }
	void Release() { if (!Engine.QuitRequested) Frame(false); }

	static void Send(string name, string method, string text)
	{
		GameObject go = GameObject.Find(name);
		if (go == null) Console.WriteLine("no object " + name);
		else go.SendMessage(method, text);
	}

	static void Bluetooth(string[] w)
	{
		if (w[1] == "on" || w[1] == "off") BluetoothMultiplayerAndroid.SetAdapter(w[1] == "on");
		else if (w[1] == "pick") BluetoothMultiplayerAndroid.PickDevice(w[2]);
		else if (w[1] == "join") BluetoothMultiplayerAndroid.ClientJoins(w[2]);
		else if (w[1] == "leave") BluetoothMultiplayerAndroid.PeerLeaves();
	}

	static void Global(string name, string value)
	{
		var f = typeof(GlobalData).GetField(name);
		f.SetValue(f.IsStatic ? null : GlobalData.GetInstance(), Convert.ChangeType(value, f.FieldType, CultureInfo.InvariantCulture));
	}

	static void Pref(string key, string value)
	{
		int n;
		if (int.TryParse(value, out n)) PlayerPrefs.SetInt(key, n);
		else PlayerPrefs.SetString(key, value);
	}
}
