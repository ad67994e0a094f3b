// What `show` prints: the state a player would see, or one object's state.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using UnityEngine;

public static class Show
{
	public static string Scene()
	{
		GlobalData data = GlobalData.GetInstance();
		var lines = new List<string>
		{
			"scene " + Application.loadedLevelName,
			"score " + data.mTotalScore,
			"hearts " + data.mHeartCnt,
			"timescale " + Time.timeScale.ToString(CultureInfo.InvariantCulture),
			"starhearts " + data.mStarHeart,
		};
		if (GlobalData.mBluetoothCheck)
			lines.Add("bluetooth " + BluetoothMultiplayerAndroid.CurrentMode() + (BluetoothMultiplayerAndroid.adapterEnabled ? "" : ", adapter off")
				+ (BluetoothMultiplayerAndroid.deviceListShown ? ", device list shown" : "") + (Network.isServer ? ", network server" : Network.isClient ? ", network client" : ""));
		var menu = GameObject.Find("MainMenuMgr");
		if (GlobalData.mGoogleMultiCheck || !GPGMultiplayer.inRoom)
			lines.Add("google " + (GlobalData.mGoogleMultiCheck ? "versus" : "idle") + (GPGMultiplayer.inRoom ? "" : ", left room") + (data.mGoogleGameInProgress ? ", game in progress" : "")
				+ (menu != null && menu.GetComponent<MainMenuMgr>().mGoogleInvite != null ? ", invite " + menu.GetComponent<MainMenuMgr>().mGoogleInvite : "")
				+ string.Concat(GPGMultiplayer.sent.GroupBy(m => System.Text.Encoding.UTF8.GetString(m)).Select(g => ", sent " + g.Key + " x" + g.Count())));
		if (GameObject.Find("Tutorial") != null) lines.Add("tutorial " + GlobalData.mTutorialCnt);
		else if (PlayerPrefs.GetInt("TutorialClear") >= 1) lines.Add("tutorial cleared");
		foreach (GameObject go in Engine.Alive())
		{
			if (!go.activeInHierarchy) continue;
			string text = TextOf(go);
			if (go.renderer != null && (!go.renderer.enabled || go.renderer.material.color.a <= 0)) continue;
			if (text != null && text.Length > 0) lines.Add("text " + go.name + ": " + text.Replace("\n", "\\n"));
		}
		return string.Join("\n", lines);
	}

	public static string Object(string name)
	{
		GameObject go = Engine.Alive().FirstOrDefault(g => g.name == name && g.activeInHierarchy) ?? Engine.Alive().FirstOrDefault(g => g.name == name);
		if (go == null) return "no object " + name;
		Transform t = go.transform;
		var parts = new List<string>
		{
			"object " + go.name,
			"active " + go.activeInHierarchy,
			"position " + t.position,
			"scale " + t.localScale,
			"angle " + t.eulerAngles.z.ToString("0.##", CultureInfo.InvariantCulture),
		};
		if (go.renderer != null) parts.Add("visible " + go.renderer.enabled + " color " + go.renderer.material.color);
		if (go.renderer != null && !go.renderer.material.GetColor("_TintColor").Equals(Color.white)) parts.Add("tint " + go.renderer.material.GetColor("_TintColor"));
		string text = TextOf(go);
		if (text != null) parts.Add("text " + text.Replace("\n", "\\n"));
		if (go.GetComponent<SpriteText>() != null) parts.Add("text color " + go.GetComponent<SpriteText>().color);
		if (t.childCount > 0) parts.Add("children " + string.Join(", ", Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i).name)));
		return string.Join("\n", parts);
	}

	public static string Pref(string key)
	{
		return "pref " + key + " " + (PlayerPrefs.HasKey(key) ? PlayerPrefs.GetString(key, null) ?? PlayerPrefs.GetInt(key).ToString() : "(none)");
	}

	static string TextOf(GameObject go)
	{
		var sprite = go.GetComponent<SpriteText>();
		if (sprite != null) return sprite.Text;
		var sys = go.GetComponent<SysFontText>();
		return sys != null ? sys.Text : null;
	}
}
