using UnityEngine;

/// <summary>
/// Applies the quality setting to what is already on screen.
/// </summary>
public class ShaderHelper
{
	private static ShaderHelper _inst;

	public static ShaderHelper inst
	{
		get
		{
			if (_inst == null)
			{
				_inst = new ShaderHelper();
			}
			return _inst;
		}
	}

	/// <summary>
	/// With quality off the fog goes off at once; scenes loaded later read the setting themselves.
	/// </summary>
	public void onQualityChange()
	{
		if (!Session.userSettings.qualityOn)
		{
			RenderSettings.fog = false;
		}
	}
}
