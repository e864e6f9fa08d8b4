/*
 * Extension helpers for Unity objects. They get or add a component, set text, one axis of position
 * or rotation, alpha or color, and sprites loaded from atlases through a shared name cache. They
 * also add or remove EventTrigger listeners by event type.
 */
using DG.Tweening;
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

public static class Util
{
    /// <summary>
    /// Keyed by atlas and sprite name, and shared by the Image and SpriteRenderer setters. Nothing
    /// here removes an entry.
    /// </summary>
    static Dictionary<string, Sprite> spriteDic = new Dictionary<string, Sprite>();

  public static T AddMissingComponent<T>(this GameObject go) where T : Component
  {
    T comp = go.GetComponent<T>();
    // Unity's == treats a destroyed component as null, so in that case a new one is added.
    if (comp == null)
      comp = go.AddComponent<T>();
    return comp;
  }

  public static T AddMissingComponent<T>(this Component _comp) where T : Component
  {
    return _comp.gameObject.AddMissingComponent<T>();
  }

  public static void SetText(this Text text, string str, params object[] objs)
  {
    // Formats only when arguments are given, so text holding braces but no arguments is set as is
    // instead of throwing.
    text.text = objs.Length > 0 ? string.Format(str, objs) : str;
  }

  public static void SetText(this Text text, float str)
  {
    text.text = str.ToString();
  }

  public static void SetText(this Text text, DateTime str)
  {
    text.text = str.ToString();
  }

  public static T GetChildControl<T>(this GameObject _obj, string _target) where T : Component
  {
    Transform child = _obj.transform.Find(_target);
    // Find takes a path relative to this object, such as "A/B". Returns null when there is no such
    // child or it has no T.
    return child == null ? null : child.GetComponent<T>();
  }

  public static void SetPosY(this Transform trans, float y)
  {
    Vector3 pos = trans.position;
    trans.position = new Vector3(pos.x, y, pos.z);
  }

  public static void SetPosX(this Transform trans, float x)
  {
    Vector3 pos = trans.position;
    trans.position = new Vector3(x, pos.y, pos.z);
  }

  public static void SetPosZ(this Transform trans, float z)
  {
    Vector3 pos = trans.position;
    trans.position = new Vector3(pos.x, pos.y, z);
  }

  public static void SetRotX(this GameObject go, float angle)
  {
    // Local Euler angles come back as Unity stores them, so a kept axis may read in an equal form,
    // such as -10 as 350.
    Vector3 rot = go.transform.localEulerAngles;
    go.transform.localEulerAngles = new Vector3(angle, rot.y, rot.z);
  }

  public static void SetRotY(this GameObject go, float angle)
  {
    Vector3 rot = go.transform.localEulerAngles;
    go.transform.localEulerAngles = new Vector3(rot.x, angle, rot.z);
  }

  public static void SetRotZ(this GameObject go, float angle)
  {
    Vector3 rot = go.transform.localEulerAngles;
    go.transform.localEulerAngles = new Vector3(rot.x, rot.y, angle);
  }

  public static void SetSprite(this Image image, string spriteName, string atlasName = "UI", bool setNative = false)
  {
    image.sprite = GetSprite(spriteName, atlasName);
    if (setNative)
      image.SetNativeSize();
  }

  public static void SetSprite(this SpriteRenderer sr, string spriteName, string atlasName = "UI")
  {
    sr.sprite = GetSprite(spriteName, atlasName);
  }

  /// <summary>
  /// Loads a sprite from its atlas once and keeps it in spriteDic.
  /// </summary>
  static Sprite GetSprite(string spriteName, string atlasName)
  {
    string key = atlasName + "/" + spriteName;
    // A null result from the atlas is cached too, so a missing sprite is not looked up again.
    if (!spriteDic.TryGetValue(key, out Sprite sprite))
    {
      sprite = UIManager.Instance._AtlasHelper.GetSprite(atlasName, spriteName);
      spriteDic[key] = sprite;
    }
    return sprite;
  }

  public static void SetAlpha(this Image img, float a)
  {
    Color c = img.color;
    img.color = new Color(c.r, c.g, c.b, a);
  }

  public static void SetAlpha(this Text txt, float a)
  {
    Color c = txt.color;
    txt.color = new Color(c.r, c.g, c.b, a);
  }

  public static void SetAlpha(this RawImage img, float a)
  {
    Color c = img.color;
    img.color = new Color(c.r, c.g, c.b, a);
  }

  public static void SetRGB(this Image img, Color color)
  {
    // Keeps the current alpha, so a change of color doesn't undo a fade.
    img.color = new Color(color.r, color.g, color.b, img.color.a);
  }

  public static void SetRGB(this Text txt, Color color)
  {
    txt.color = new Color(color.r, color.g, color.b, txt.color.a);
  }

  public static void SetScale(this Transform trans, float scale)
  {
    trans.localScale = Vector3.one * scale;
  }

  public static void AddListener(
    this EventTrigger eventTrigger,
    EventTriggerType eventType,
    UnityEngine.Events.UnityAction<BaseEventData> action)
  {
    // Reuses the first entry for this event type, so repeated calls add to one entry instead of
    // adding new entries.
    EventTrigger.Entry entry = eventTrigger.triggers.Find(e => e.eventID == eventType);
    if (entry == null)
    {
      entry = new EventTrigger.Entry { eventID = eventType };
      eventTrigger.triggers.Add(entry);
    }
    entry.callback.AddListener(action);
  }

  public static void RemoveListener(
    this EventTrigger eventTrigger,
    EventTriggerType eventType,
    UnityEngine.Events.UnityAction<BaseEventData> action)
  {
    EventTrigger.Entry entry = eventTrigger.triggers.Find(e => e.eventID == eventType);
    if (entry != null)
      entry.callback.RemoveListener(action);
  }

  public static bool TryFloatParse(this string str, out float value)
  {
    // Uses the current culture's number format, so "1.5" can fail where the decimal mark is a
    // comma.
    bool flag = float.TryParse(str, out value);
    return flag;
  }

  public static void SetActiveExpend(this GameObject go, bool active)
  {
    // Compares activeSelf, so an object under an inactive parent still counts as active.
    if (go.activeSelf != active)
      go.SetActive(active);
  }

  public static void SetActiveExpend(this Transform go, bool active)
  {
    go.gameObject.SetActiveExpend(active);
  }
}
