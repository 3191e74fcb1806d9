/// <summary>
/// Four friend-request actions; UNKNOWN is zero, so it is the enum's default value.
/// </summary>
public enum FriendRequestActionType
{
	UNKNOWN = 0,
	VISIT = 1,
	ACCEPT = 2,
	DELETE = 3,
}
