/*
 * Carries a version record whose map sends the current client version to the live server.
 */
using System.Collections.Generic;

public class ServerVersion {
    public int v;
    public string h;
    public Dictionary<int, int> sm = new Dictionary<int, int>();


    public ServerVersion() {
        v = GameVersion.version;
        sm.Add(v, GameVersion.ServerLive);
    }
}
