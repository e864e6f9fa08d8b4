using DG.Tweening;
using System;
using System.Collections.Generic;
using TMPro;
using UnityEngine;
using UnityEngine.EventSystems;
using UnityEngine.UI;

/// <summary>
/// Extension helpers for Unity components. Each member extends the type of its first parameter, so
/// callers write it as an instance call.
/// </summary>
public static class Util
{
    /// <summary>
    /// Static, so the cache is shared by every caller and outlives scene loads for as long as the
    /// app runs.
    /// </summary>
    static Dictionary<string, Sprite> spriteDic = new Dictionary<string, Sprite>();

  public static T AddMissingComponent<T>(this GameObject go) where T : Component
  {
    return default(T);
  }

  public static T AddMissingComponent<T>(this Component _comp) where T : Component
  {
    return default(T);
  }

  public static void SetText(this Text text, string str, params object[] objs)
  {
  }

  public static void SetText(this Text text, float str)
  {
  }

  public static void SetText(this Text text, DateTime str)
  {
  }

  public static T GetChildControl<T>(this GameObject _obj, string _target) where T : Component
  {
    return default(T);
  }

  public static void SetPosY(this Transform trans, float y)
  {
  }

  public static void SetPosX(this Transform trans, float x)
  {
  }

  public static void SetPosZ(this Transform trans, float z)
  {
  }

  public static void SetRotX(this GameObject go, float angle)
  {
  }

  public static void SetRotY(this GameObject go, float angle)
  {
  }

  public static void SetRotZ(this GameObject go, float angle)
  {
  }

  /// <summary>
  /// Callers passing only a sprite name get the "UI" atlas, and setNative stays off unless asked
  /// for.
  /// </summary>
  public static void SetSprite(this Image image, string spriteName, string atlasName = "UI", bool setNative = false)
  {
  }

  public static void SetSprite(this SpriteRenderer sr, string spriteName, string atlasName = "UI")
  {
  }

  public static void SetAlpha(this Image img, float a)
  {
  }

  public static void SetAlpha(this Text txt, float a)
  {
  }

  public static void SetAlpha(this RawImage img, float a)
  {
  }

  public static void SetRGB(this Image img, Color color)
  {
  }

  public static void SetRGB(this Text txt, Color color)
  {
  }

  public static void SetScale(this Transform trans, float scale)
  {
  }

  public static void AddListener(
    this EventTrigger eventTrigger,
    EventTriggerType eventType,
    UnityEngine.Events.UnityAction<BaseEventData> action)
  {
  }

  public static void RemoveListener(
    this EventTrigger eventTrigger,
    EventTriggerType eventType,
    UnityEngine.Events.UnityAction<BaseEventData> action)
  {
  }

  public static bool TryFloatParse(this string str, out float value)
  {
    bool flag = false;
    value = 0.0f;
    return flag;
  }

  public static void SetActiveExpend(this GameObject go, bool active)
  {
  }

  public static void SetActiveExpend(this Transform go, bool active)
  {
  }
}
