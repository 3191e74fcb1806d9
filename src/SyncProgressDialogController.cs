/*
 * Lets the player choose a sync direction. The new-device button opens the social login dialog,
 * and the old-device button opens the transfer dialog in get-token mode to show this account's
 * token.
 */
using UnityEngine;
using UnityEngine.UI;

public class SyncProgressDialogController : DialogController {
  public Button closeButton;
  public Button newDeviceButton;
  public Button oldDeviceButton;

  protected override void Awake() {
    base.Awake();
    closeButton.onClick.AddListener(Dismiss);
    newDeviceButton.onClick.AddListener(OnNewDeviceButtonClicked);
    oldDeviceButton.onClick.AddListener(OnOldDeviceButtonPressed);
  }

  public void OnNewDeviceButtonClicked() {
    Get<SocialNetworksDialogController>().Show();
  }

  public void OnOldDeviceButtonPressed() {
    Get<TransferTokenDialogController>().Show(true);
  }
}
