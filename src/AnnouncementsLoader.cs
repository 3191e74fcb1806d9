using System;
using System.Collections.Generic;
using BestHTTP;
using Newtonsoft.Json;
using UnityEngine;

/// <summary>
/// Fetches the announcements list that the login names (its URL and MD5) and shows it on the
/// first visit home once it is there.
/// </summary>
public class AnnouncementsLoader : MonoBehaviorSingleton<AnnouncementsLoader> {
    public List<Annoucement> LoadedAnnouncements { get; private set; } = new List<Annoucement>();

    private string _loadedMd5;
    private bool _showWhenLoaded;

    /// <summary>
    /// Loads the list again only when its MD5 differs from the one already loaded.
    /// </summary>
    public void CheckAndLoadAnnouncements(string md5, string url) {
        if (string.IsNullOrEmpty(url) || (md5 == _loadedMd5 && LoadedAnnouncements.Count > 0)) {
            return;
        }
        HTTPRequest request = new HTTPRequest(new Uri(url), HTTPMethods.Get, (r, res) => {
            if (r.State != HTTPRequestStates.Finished || res == null || !res.IsSuccess) {
                Debug.LogWarning("AnnouncementsLoader: could not load " + url);
                return;
            }
            try {
                LoadedAnnouncements = JsonConvert.DeserializeObject<List<Annoucement>>(res.DataAsText) ?? new List<Annoucement>();
                _loadedMd5 = md5;
            } catch (Exception e) {
                Debug.LogWarning("AnnouncementsLoader: bad list " + e.Message);
                return;
            }
            if (_showWhenLoaded) {
                _showWhenLoaded = false;
                ShowAnnouncements();
            }
        });
        request.Send();
    }

    /// <summary>
    /// Shows the list now if it is loaded, else as soon as it arrives.
    /// </summary>
    public void ShowAnnouncementsAfterLoaded() {
        if (LoadedAnnouncements.Count > 0) {
            ShowAnnouncements();
        } else {
            _showWhenLoaded = true;
        }
    }

    private void ShowAnnouncements() {
        if (LoadedAnnouncements.Count > 0) {
            ViewMgr.Open<UIPopupAnnouncements>(null, true);
        }
    }
}
