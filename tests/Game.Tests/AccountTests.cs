using Xunit;

// The player's account kept on the device (src/CacheData.cs with Credentials). Session, the sign-in through
// IdentityHelper, Biller and the announcements popup wait on the battle types to join the build.
[Collection("Engine")]
public class AccountTests
{
    [Fact]
    public void SavedCredentialsComeBackFromCacheData()
    {
        var credentials = CacheData<Credentials>.Load();
        credentials.SaveCurrentNetworkCredentials(NetworkId.local, "device-1", "device-1");
        credentials.SaveCaldalioAndClearNetworkCredentials("uid-7", "token-7");

        Credentials back = CacheData<Credentials>.Load();
        Assert.NotSame(credentials, back);
        Assert.Equal("uid-7", back.caldalioUid);
        Assert.Equal("token-7", back.caldalioToken);
        Assert.False(back.HasNetworkCredentials());

        back.Reset();
        Assert.False(CacheData<Credentials>.Load().HasCaldalioCredentials());
    }
}
