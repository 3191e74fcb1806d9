/*
 * Offers login with Facebook, or with Game Center on iOS or Google Plus on Android, or with a
 * transfer token. Either path first warns that progress will be overwritten if a game user is
 * already initialized. A successful network login replaces the stored account credentials with the
 * network ones and reloads the game.
 */
using UnityEngine;
using UnityEngine.UI;

public class SocialNetworksDialogController : DialogController {

  public Button facebookButton;
  public Button gameCenterButton;
  public Button googlePlusButton;
  public Button useTokenButton;

  public Button closeButton;

  protected override void Awake () {
    base.Awake();
    facebookButton.gameObject.SetActive(true);
    gameCenterButton.gameObject.SetActive(Platform.IOS);
    googlePlusButton.gameObject.SetActive(Platform.Android);

    facebookButton.onClick.AddListener(PlayWithFacebook);
    gameCenterButton.onClick.AddListener(PlayWithGameCenter);
    googlePlusButton.onClick.AddListener(PlayWithGooglePlus);
    useTokenButton.onClick.AddListener(UseTransferToken);

    closeButton.onClick.AddListener(Dismiss);
  }

  public void PlayWithFacebook() {
    PlayWith(NetworkId.facebook);
  }

  public void PlayWithGameCenter() {
    PlayWith(NetworkId.gameCenter);
  }

  public void PlayWithGooglePlus() {
    PlayWith(NetworkId.googlePlus);
  }

  /// <summary>
  /// The loading overlay stays up until OnLoginResponded hides it, whatever the result.
  /// </summary>
  private void PlayWith(NetworkId networkId) {
    WarnAndProceed(() => {
      DialogController.ShowLoading();
      Network.LogInForId(networkId, OnLoginResponded);
    });
  }

  public void UseTransferToken() {
    WarnAndProceed(() => {
      Get<TransferTokenDialogController>().Show(false);
    });
  }

  /// <summary>
  /// On success the dialog closes before the credentials change. The network credentials are saved,
  /// the stored account credentials are cleared and saved, and the game reloads, presumably signing
  /// in again through the network.
  /// </summary>
  public void OnLoginResponded(bool success, NetworkId networkId, string userId, string userToken) {
    DialogController.HideLoading();
    if (success) {
      Dismiss();
      Session.credentials.SaveCurrentNetworkCredentials(networkId, userId, userToken);
      Session.credentials.ClearCaldalioCredentials();
      Session.credentials.Save();
      Session.ReloadGame();
    } else {
      GenericDialogController.ShowDialogWithMessage(Strings.LOGIN_ACCOUNT_FAILED.LocalizeWith());
    }
  }

  /// <summary>
  /// When a game user is initialized, a titled warning is shown and the action runs only after the
  /// player confirms with the bottom button. Closing the warning does nothing. With no initialized
  /// user, the action runs at once.
  /// </summary>
  void WarnAndProceed(VoidDelegate continueDelegate) {
    if (GameUser.inst.isInited()) {
      GenericTitledDialogController.ShowDialogWithMessage(Strings.TITLE_WARNING.LocalizeWith(),
        Strings.LOGIN_ACCOUNT_WARNING_OVERWRITTEN.LocalizeWith(), Strings.BTN_SURE.LocalizeWith(), () => {
          // This dialog is dismissed before the action runs, so the loading overlay or the
          // transfer dialog appears without it behind.
          Dismiss();
          continueDelegate();
        });
    } else {
      continueDelegate();
    }
  }
}
