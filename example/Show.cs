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
		};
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
		string text = TextOf(go);
		if (text != null) parts.Add("text " + text.Replace("\n", "\\n"));
		if (t.childCount > 0) parts.Add("children " + string.Join(", ", Enumerable.Range(0, t.childCount).Select(i => t.GetChild(i).name)));
		return string.Join("\n", parts);
	}

	static string TextOf(GameObject go)
	{
		var sprite = go.GetComponent<SpriteText>();
		if (sprite != null) return sprite.Text;
		var sys = go.GetComponent<SysFontText>();
		return sys != null ? sys.Text : null;
	}
}
