/// <summary>
/// Text keys shown by the account and billing dialogs; LocalizeWith looks a key up in LangManager.
/// </summary>
public static class Strings
{
	public const string BILLING_PURCHASE_INVALID = "BILLING_PURCHASE_INVALID";
	public const string BTN_SURE = "BTN_SURE";
	public const string LINK_ACCOUNT_FAILED = "LINK_ACCOUNT_FAILED";
	public const string LOGIN_ACCOUNT_FAILED = "LOGIN_ACCOUNT_FAILED";
	public const string LOGIN_ACCOUNT_WARNING_OVERWRITTEN = "LOGIN_ACCOUNT_WARNING_OVERWRITTEN";
	public const string TITLE_WARNING = "TITLE_WARNING";

	public static string LocalizeWith(this string key, params object[] args)
	{
		return LangManager.inst.getText(key, args);
	}
}
