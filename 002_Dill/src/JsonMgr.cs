/*
 * Keeps the player's group name and turns a remote-config JSON document into stored values and
 * static GameMethod settings. Init restores or picks the group. ReadyJsonTimeOut then parses the
 * JSON, fills a JsonInfo from its default_config object, stores this group's value and sets the
 * GameMethod fields through SaveJToken, reports the group, and runs the callback. Init must run
 * first, because the saved key, the chosen config entry and the settings all depend on the group
 * name it sets.
 */
using System;
using System.Collections.Generic;
using Newtonsoft.Json.Linq;
using UnityEngine;

public class JsonMgr : Singleton<JsonMgr>
{
	private string JOIN_ABT_NAME_KEY;

	private string m_abtName;

	private JsonInfo jsonInfo;

	private const string CUR_KEY = "CurKey";

	public bool IsJsonRead { get; private set; }

	public string JoinABTName
	{
		get
		{
			return this.m_abtName;
		}
		set
		{
			// Appends rather than replaces. Init clears both fields first, so a single assignment
			// leaves each one equal to the group, for example "b_c".
			this.JOIN_ABT_NAME_KEY += value;
			this.m_abtName += value;
			GameMethod.JoinAbtName = this.JOIN_ABT_NAME_KEY;
		}
	}

	private Action callback;

	/// <summary>
	/// The fifteen groups. A group's position here matches the number SaveABTValue appends to
	/// "value": a_a gives value0 and e_c gives value14.
	/// </summary>
	private static readonly string[] ABT_GROUPS = { "a_a", "a_b", "a_c", "b_a", "b_b", "b_c", "c_a", "c_b", "c_c", "d_a", "d_b", "d_c", "e_a", "e_b", "e_c" };

	private const string ABT_GROUP_KEY = "ABTGroup";

	/// <summary>
	/// The player's group is chosen once and kept; the callback runs when the config is read.
	/// </summary>
	public void Init(Action _callback)
	{
		this.IsJsonRead = false;
		this.callback = _callback;
		this.JOIN_ABT_NAME_KEY = null;
		this.m_abtName = null;
		// A saved group is reused, so the player stays in the same group across launches.
		string group = PlayerPrefs.GetString(ABT_GROUP_KEY, string.Empty);
		if (group == string.Empty)
		{
			// Random.Range with int bounds excludes the upper bound, so any of the 15 groups can
			// be drawn.
			group = ABT_GROUPS[UnityEngine.Random.Range(0, ABT_GROUPS.Length)];
			PlayerPrefs.SetString(ABT_GROUP_KEY, group);
		}
		this.JoinABTName = group;
	}

	public JsonInfo GetJsonInfo()
	{
		return this.jsonInfo;
	}

	private void InitData(string key, string defaultValue)
	{
		this.CoverData(key, defaultValue);
	}

	public string GetValue(string key)
	{
		return PlayerPrefs.GetString(this.GetSaveKey(key), string.Empty);
	}

	private void CoverData(string key, string value)
	{
		PlayerPrefs.SetString(this.GetSaveKey(key), value);
	}

	/// <summary>
	/// For example, group d_b and key value10 give "ABT_d_b_value10". GetValue reads back what
	/// CoverData stored under this key.
	/// </summary>
	private string GetSaveKey(string key)
	{
		return "ABT_" + this.m_abtName + "_" + key;
	}

	/// <summary>
	/// Sets only the parsed document and the read flag. Unlike ReadyJsonTimeOut, it stores no
	/// values and does not run the callback.
	/// </summary>
	public void ReadyJson(string json)
	{
		this.jsonInfo = new JsonInfo();
		this.jsonInfo.json = JObject.Parse(json);
		this.IsJsonRead = true;
	}

	public void ReadyJsonTimeOut(string json)
	{
		this.jsonInfo = new JsonInfo();
		this.jsonInfo.json = JObject.Parse(json);
		// Copies the default_config object onto the JsonInfo fields whose names match.
		Newtonsoft.Json.JsonConvert.PopulateObject(this.jsonInfo.json["default_config"].ToString(), this.jsonInfo);
		this.IsJsonRead = true;
		this.SaveJToken(this.jsonInfo.json);
		FirebaseMgr.Instance.LogEvent("ABTdefault", "value", this.m_abtName);
		// The reported identity is the group name followed by the saved CurKey value, which is "0"
		// when none is saved, for example "a_c0".
		string text = PlayerPrefs.GetString("CurKey", "0");
		string text2 = string.Concat(PlayerPrefs.GetInt("AD_WIN_NEW_USER", 0));
		AnalyticsUtils.Identify(this.m_abtName + text, new AnalyticsUserProperties().Add("ABT", this.m_abtName + text).Add("NEWUSER", text2));
		this.callback?.Invoke();
	}

	public void ABTGroup(JToken jToken)
	{
		// Every flag starts at "1" and GroupPlayCount at 5, and then the group's branch changes a
		// few of them. Newemoji becomes the group's position plus one. Rounds follows the last
		// letter: a gives 1500, b gives 1000, c gives 500. One flag becomes "0". The e groups also
		// set GroupPlayCount to 4 and one flag to "2". A name outside the list leaves Newemoji,
		// Rounds and zd_coin unchanged.
		GameMethod.ABT_VALUE_2 = "1";
		GameMethod.ABT_VALUE_5 = "1";
		GameMethod.ABT_VALUE_6 = "1";
		GameMethod.ABT_VALUE_7 = "1";
		GameMethod.ABT_VALUE_11 = "1";
		GameMethod.ABT_VALUE_12 = "1";
		GameMethod.ABT_VALUE_13 = "1";
		GameMethod.ABT_VALUE_15 = "1";
		GameMethod.ABT_VALUE_16 = "1";
		GameMethod.ABT_VALUE_17 = "1";
		GameMethod.ABT_VALUE_18 = "1";
		GameMethod.ABT_VALUE_25 = "1";
		GameMethod.ABT_VALUE_26 = "1";
		GameMethod.ABT_VALUE_27 = "1";
		GameMethod.ABT_VALUE_38 = "1";
		GameMethod.ABT_VALUE_39 = "1";
		GameMethod.ABT_VALUE_40 = "1";
		GameMethod.ABT_VALUE_41 = "1";
		GameMethod.GroupPlayCount = 5;
		if (this.m_abtName == "a_a")
		{
			GameMethod.Newemoji = "1";
			GameMethod.ABT_VALUE_2 = "0";
			GameMethod.zd_coin = "0";
			GameMethod.Rounds = "1500";
		}
		else if (this.m_abtName == "a_b")
		{
			GameMethod.Newemoji = "2";
			GameMethod.ABT_VALUE_5 = "0";
			GameMethod.Rounds = "1000";
		}
		else if (this.m_abtName == "a_c")
		{
			GameMethod.Newemoji = "3";
			GameMethod.ABT_VALUE_6 = "0";
			GameMethod.Rounds = "500";
		}
		else if (this.m_abtName == "b_a")
		{
			GameMethod.Newemoji = "4";
			GameMethod.ABT_VALUE_7 = "0";
			GameMethod.Rounds = "1500";
		}
		else if (this.m_abtName == "b_b")
		{
			GameMethod.Newemoji = "5";
			GameMethod.Rounds = "1000";
			GameMethod.ABT_VALUE_11 = "0";
		}
		else if (this.m_abtName == "b_c")
		{
			GameMethod.Newemoji = "6";
			GameMethod.Rounds = "500";
			GameMethod.ABT_VALUE_12 = "0";
		}
		else if (this.m_abtName == "c_a")
		{
			GameMethod.Newemoji = "7";
			GameMethod.Rounds = "1500";
			GameMethod.ABT_VALUE_13 = "0";
		}
		else if (this.m_abtName == "c_b")
		{
			GameMethod.Newemoji = "8";
			GameMethod.Rounds = "1000";
			GameMethod.ABT_VALUE_15 = "0";
		}
		else if (this.m_abtName == "c_c")
		{
			GameMethod.Newemoji = "9";
			GameMethod.Rounds = "500";
			GameMethod.ABT_VALUE_16 = "0";
		}
		else if (this.m_abtName == "d_a")
		{
			GameMethod.Newemoji = "10";
			GameMethod.Rounds = "1500";
			GameMethod.ABT_VALUE_17 = "0";
		}
		else if (this.m_abtName == "d_b")
		{
			GameMethod.Newemoji = "11";
			GameMethod.Rounds = "1000";
			GameMethod.ABT_VALUE_18 = "0";
		}
		else if (this.m_abtName == "d_c")
		{
			GameMethod.Newemoji = "12";
			GameMethod.Rounds = "500";
			GameMethod.ABT_VALUE_38 = "0";
		}
		else if (this.m_abtName == "e_a")
		{
			GameMethod.Newemoji = "13";
			GameMethod.Rounds = "1500";
			GameMethod.ABT_VALUE_25 = "0";
			GameMethod.GroupPlayCount = 4;
			GameMethod.ABT_VALUE_39 = "2";
		}
		else if (this.m_abtName == "e_b")
		{
			GameMethod.Newemoji = "14";
			GameMethod.Rounds = "1000";
			GameMethod.ABT_VALUE_26 = "0";
			GameMethod.GroupPlayCount = 4;
			GameMethod.ABT_VALUE_40 = "2";
		}
		else if (this.m_abtName == "e_c")
		{
			GameMethod.Newemoji = "15";
			GameMethod.Rounds = "500";
			GameMethod.ABT_VALUE_27 = "0";
			GameMethod.GroupPlayCount = 4;
			GameMethod.ABT_VALUE_41 = "2";
		}
	}

	public void SaveJToken(JToken jToken)
	{
		this.SaveABTValue(jToken);
		this.ABTGroup(jToken);
	}

	public void SaveABTValue(JToken jToken)
	{
		// Builds "value" followed by the group's index, so b_b gives "value4". An unknown group
		// leaves just "value".
		string text = "value";
		if (this.m_abtName == "a_a")
		{
			text += "0";
		}
		else if (this.m_abtName == "a_b")
		{
			text += "1";
		}
		else if (this.m_abtName == "a_c")
		{
			text += "2";
		}
		else if (this.m_abtName == "b_a")
		{
			text += "3";
		}
		else if (this.m_abtName == "b_b")
		{
			text += "4";
		}
		else if (this.m_abtName == "b_c")
		{
			text += "5";
		}
		else if (this.m_abtName == "c_a")
		{
			text += "6";
		}
		else if (this.m_abtName == "c_b")
		{
			text += "7";
		}
		else if (this.m_abtName == "c_c")
		{
			text += "8";
		}
		else if (this.m_abtName == "d_a")
		{
			text += "9";
		}
		else if (this.m_abtName == "d_b")
		{
			text += "10";
		}
		else if (this.m_abtName == "d_c")
		{
			text += "11";
		}
		else if (this.m_abtName == "e_a")
		{
			text += "12";
		}
		else if (this.m_abtName == "e_b")
		{
			text += "13";
		}
		else if (this.m_abtName == "e_c")
		{
			text += "14";
		}
		string value = "";
		// A key under preprod wins over one under default_config, and if neither holds the key an
		// empty string is stored. Both objects must be present in the document.
		if (jToken.Value<JObject>("preprod").ContainsKey(text))
		{
			value = jToken["preprod"].Value<string>(text);
		}
		else if (jToken.Value<JObject>("default_config").ContainsKey(text))
		{
			value = jToken["default_config"].Value<string>(text);
		}
		JsonMgr.Instance.InitData(text, value);
	}

	public void CheckJToken(string name, JToken token, Action<JToken> doneCallBack)
	{
		// If the token has its own entry, the result is an even random pick between that entry and
		// the default_config entry. Otherwise the default_config entry is used.
		if (token[name] != null)
		{
			doneCallBack(this.RandomAB(new List<JToken>
			{
				token[name],
				token["default_config"][name]
			}));
			return;
		}
		doneCallBack(token["default_config"][name]);
	}

	/// <summary>
	/// Picks uniformly from the list. The list must not be empty, because reading index 0 of an
	/// empty list throws.
	/// </summary>
	public JToken RandomAB(List<JToken> list)
	{
		return list[UnityEngine.Random.Range(0, list.Count)];
	}
}
