using System.Collections;
using UnityEngine;

/// <summary>
/// Fades the screen to a colour, loads a level and fades back. The fading object is kept across
/// the load and removes itself at the end; a call while a fade runs is ignored.
/// </summary>
public class AutoFade : MonoBehaviour
{
	private static AutoFade m_Instance;
	private Texture2D m_Texture;
	private Color m_Color;
	private float m_Alpha;

	public static void LoadLevel (string aLevelName, float aFadeOutTime, float aFadeInTime, Color aColor)
	{
		StartFade(aLevelName, aFadeOutTime, aFadeInTime, aColor);
	}

	public static void LoadLevel (int aLevelIndex, float aFadeOutTime, float aFadeInTime, Color aColor)
	{
		StartFade(aLevelIndex, aFadeOutTime, aFadeInTime, aColor);
	}

	private static void StartFade (object aLevel, float aFadeOutTime, float aFadeInTime, Color aColor)
	{
		if(m_Instance)
		{
			return;
		}
		m_Instance = new GameObject("AutoFade").AddComponent<AutoFade>();
		DontDestroyOnLoad(m_Instance.gameObject);
		m_Instance.m_Texture = new Texture2D(1, 1);
		m_Instance.m_Color = aColor;
		m_Instance.StartCoroutine(m_Instance.Fade(aLevel, aFadeOutTime, aFadeInTime));
	}

	/// <summary>
	/// Runs on the unscaled clock, so a paused game still fades.
	/// </summary>
	private IEnumerator Fade (object aLevel, float aFadeOutTime, float aFadeInTime)
	{
		float start = Time.realtimeSinceStartup;
		while(m_Alpha < 1f)
		{
			yield return null;
			m_Alpha = aFadeOutTime > 0f ? Mathf.Clamp01((Time.realtimeSinceStartup - start) / aFadeOutTime) : 1f;
		}
		if(aLevel is string)
		{
			Application.LoadLevel((string)aLevel);
		}
		else
		{
			Application.LoadLevel((int)aLevel);
		}
		yield return null;
		start = Time.realtimeSinceStartup;
		while(m_Alpha > 0f)
		{
			yield return null;
			m_Alpha = aFadeInTime > 0f ? 1f - Mathf.Clamp01((Time.realtimeSinceStartup - start) / aFadeInTime) : 0f;
		}
		Destroy(gameObject);
	}

	void OnGUI ()
	{
		GUI.color = new Color(m_Color.r, m_Color.g, m_Color.b, m_Alpha);
		GUI.DrawTexture(new Rect(0, 0, Screen.width, Screen.height), m_Texture);
	}
}
