/*
 * Every helper resolves its path from the target's transform; the typed ones go through GetTUI,
 * while GetTGameObject and GetTTransform stop at the found Transform. Text, Button, InputField and
 * Slider have both Component and GameObject overloads, Image and RawImage have only the Component
 * one, and setText hands its arguments to LM.
 */
using UnityEngine;
using UnityEngine.UI;

/// <summary>
/// Finds the UI parts of a view by their path below it: each call is
/// transform.Find(path).GetComponent of the wanted type.
/// </summary>
public static class TExtensionMethods
{
	public static T GetTUI<T>(this Component target, string path) where T : Component
	{
		// Find takes a slash-separated path such as "Panel/mask/list". If nothing matches it
		// returns null and the chained call throws; a found object without T gives null.
		return target.transform.Find(path).GetComponent<T>();
	}

	public static T GetTUI<T>(this GameObject target, string path) where T : Component
	{
		return target.transform.Find(path).GetComponent<T>();
	}

	public static Text GetTText(this Component target, string path)
	{
		return target.GetTUI<Text>(path);
	}

	public static Text GetTText(this GameObject target, string path)
	{
		return target.GetTUI<Text>(path);
	}

	public static Image GetTImage(this Component target, string path)
	{
		return target.GetTUI<Image>(path);
	}

	public static Button GetTButton(this Component target, string path)
	{
		return target.GetTUI<Button>(path);
	}

	public static Button GetTButton(this GameObject target, string path)
	{
		return target.GetTUI<Button>(path);
	}

	public static InputField GetTInputField(this Component target, string path)
	{
		return target.GetTUI<InputField>(path);
	}

	public static InputField GetTInputField(this GameObject target, string path)
	{
		return target.GetTUI<InputField>(path);
	}

	public static Slider GetTSlider(this Component target, string path)
	{
		return target.GetTUI<Slider>(path);
	}

	public static Slider GetTSlider(this GameObject target, string path)
	{
		return target.GetTUI<Slider>(path);
	}

	public static RawImage GetTRawImage(this Component target, string path)
	{
		return target.GetTUI<RawImage>(path);
	}

	public static GameObject GetTGameObject(this Component target, string path)
	{
		return target.transform.Find(path).gameObject;
	}

	public static GameObject GetTGameObject(this GameObject target, string path)
	{
		return target.transform.Find(path).gameObject;
	}

	public static Transform GetTTransform(this Component target, string path)
	{
		// Unlike the others this gives null instead of throwing when the path matches nothing.
		return target.transform.Find(path);
	}

	/// <summary>
	/// Sets the localised text of a language key, as LM.setText does.
	/// </summary>
	public static void setText(this Text text, string key)
	{
		LM.setText(text, key);
	}

	/// <summary>
	/// param1 reaches LM.setText unchanged alongside the key.
	/// </summary>
	public static void setText(this Text text, string key, object param1)
	{
		LM.setText(text, key, param1);
	}
}
