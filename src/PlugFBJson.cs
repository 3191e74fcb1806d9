/*
 * Plain data classes for a nested user profile, where the friends list holds further profiles and
 * the picture data sits inside a wrapper.
 */
using System.Collections.Generic;

public class FacebookUserProfile
{
    public string name;
	public string id;
	public FacebookUserPicture picture;
	public FacebookFriends friends;
}

public class FacebookFriends
{
	/// <summary>
	/// Starts as an empty list, so a freshly constructed instance has zero friends rather than a
	/// null list.
	/// </summary>
	public List<FacebookUserProfile> data = new List<FacebookUserProfile>();
}

public class FacebookUserPicture {
	public FacebookUserPictureData data;
}

public class FacebookUserPictureData {
	public bool is_silhouette;
	public string url;
}
