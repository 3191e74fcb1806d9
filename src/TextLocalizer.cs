/*
 * Fills a UI Text on the same object from a localization id. Awake splits the id on ':' and shows
 * the first part with no arguments. LocalizeWith then re-renders the text, and with a two-part id
 * its first argument picks which part to use.
 */
using UnityEngine.UI;

public class TextLocalizer : UnityEngine.MonoBehaviour
{
	public string textLocalizationId;

	private string[] splittedLocalizationIds;

	private UnityEngine.UI.Text _targetText;

	private void Awake()
	{
		if (string.IsNullOrEmpty(textLocalizationId))
		{
			return;
		}
		splittedLocalizationIds = textLocalizationId.Split(':');
		_targetText = transform.GetComponent<UnityEngine.UI.Text>();
		if (_targetText != null)
		{
			SetText(_targetText, LangManager.inst.getText(splittedLocalizationIds[0], new object[0]));
		}
	}

	public void LocalizeWith(params object[] args)
	{
		if (_targetText == null)
		{
			return;
		}
		if (splittedLocalizationIds.Length == 1)
		{
			SetText(_targetText, LangManager.inst.getText(splittedLocalizationIds[0], args));
		}
		else
		{
			// For an id like A:B, true or a nonzero int picks A and anything else picks B; the
			// remaining arguments go to getText.
			bool condition = IsTrue(args[0]);
			string localizationId = condition ? splittedLocalizationIds[0] : splittedLocalizationIds[1];
			object[] restArgs = new object[args.Length - 1];
			System.Array.Copy(args, 1, restArgs, 0, args.Length - 1);
			SetText(_targetText, LangManager.inst.getText(localizationId, restArgs));
		}
	}

	private void SetText(UnityEngine.UI.Text targetText, string text)
	{
		_targetText.text = text;
		// Text starting with TID. enables best fit, which stays on afterwards.
		if (text.StartsWith("TID."))
		{
			_targetText.resizeTextForBestFit = true;
		}
	}

	private bool IsTrue(object arg)
	{
		if (arg is bool)
		{
			return (bool)arg;
		}
		return arg is int && (int)arg != 0;
	}
}
