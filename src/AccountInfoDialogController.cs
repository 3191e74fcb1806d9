/*
 * Shows the player's account id and one link row per social network, with the Game Center row
 * shown only on iOS and the Google row only on Android. Each Show refreshes the rows before the
 * dialog appears. The token button opens the transfer dialog in get-token mode.
 */
using UnityEngine;
using UnityEngine.UI;

public class AccountInfoDialogController : DialogController {
  public Text caldalioIdText;
  public AccountInfoRowController gameCenterRowController;
  public AccountInfoRowController googleRowController;
  public AccountInfoRowController facebookRowController;
  public Button getTokenButton;


  protected override void Awake() {
    base.Awake();
    getTokenButton.onClick.AddListener(OnGetTokenButtonPressed);
  }

  public override void Show() {
    // UpdateUI runs before base.Show, so the dialog opens with the current link state.
    UpdateUI();
    base.Show();
  }

  void OnGetTokenButtonPressed() {
    Get<TransferTokenDialogController>().Show(true);
  }

  void UpdateUI() {
    caldalioIdText.text = Session.credentials.caldalioUid;
    gameCenterRowController.gameObject.SetActive(Platform.IOS);
    googleRowController.gameObject.SetActive(Platform.Android);
    facebookRowController.gameObject.SetActive(true);
    gameCenterRowController.Refresh();
    googleRowController.Refresh();
    facebookRowController.Refresh();
  }

}
