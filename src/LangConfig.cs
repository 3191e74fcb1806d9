/// <summary>
/// The languages the game ships texts for; LangManager.getLangName gives each one's file name.
/// </summary>
public class LangConfig
{
	public enum LangType
	{
		l_en,
		l_zh,
		l_zhtw
	}
}
