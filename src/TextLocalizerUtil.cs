/*
 * Lets a Text forward arguments to its own TextLocalizer; without one, the call does nothing.
 */
using UnityEngine.UI;

public static class TextLocalizerUtil
{
	public static void LocalizeWith(this UnityEngine.UI.Text targetText, params object[] args)
	{
		TextLocalizer localizer = targetText.transform.GetComponent<TextLocalizer>();
		if (localizer != null)
		{
			localizer.LocalizeWith(args);
		}
	}
}
