using System.Collections.Generic;

/// <summary>
/// One item of the announcements list: its text per language name (e.g. "en_US") and the start
/// date it shows.
/// </summary>
public class Annoucement {
    public class Text {
        public string title;
        public string body;
    }

    public Dictionary<string, Text> languages = new Dictionary<string, Text>();
    public string startTime;
}
