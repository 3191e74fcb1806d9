/// <summary>
/// Integer codes for friend actions: 1 add, 2 delete, 3 send gift.
/// </summary>
public static class FriendActionType
{
	public const int ADD = 1;
	public const int DELETE = 2;
	public const int SEND_GIFT = 3;
}
