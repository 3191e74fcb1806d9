/*
 * Works in two modes set by Show. In get-token mode it requests a transfer token for the current
 * account and shows it in a read-only field. In use-token mode the player types a token, and a
 * successful transfer stores the returned account credentials and reloads the game. A failed
 * transfer shows an error with its code and keeps the dialog open for another try.
 */
using UnityEngine;
using UnityEngine.UI;

public class TransferTokenDialogController : DialogController {
  public Text title;
  public Text subTitle;
  public Text tokenMessage;
  public InputField tokenField;
  public Button actionButton;
  public Button closeButton;

  /// <summary>
  /// Holds the mode chosen by the latest Show call. Labels and the action button both depend on it.
  /// </summary>
  bool forGetToken = true;

  protected override void Awake() {
    base.Awake();
    actionButton.onClick.AddListener(OnActionButtonClicked);
    closeButton.onClick.AddListener(Dismiss);
  }

  public void Show(bool forGetToken) {
    Debug.Log("Showing for " + ((bool)forGetToken ? "True" : "False"));
    ClearTransferTokenError();
    this.forGetToken = forGetToken;
    // The field is editable only in use-token mode, where its text is sent as the token.
    tokenField.interactable = !forGetToken;
    title.LocalizeWith(forGetToken);
    subTitle.LocalizeWith(forGetToken);
    if (this.forGetToken) {
      // The request starts before base.Show, and the field is filled only when the response
      // arrives.
      GetTransferToken();
      tokenField.textComponent.LocalizeWith(forGetToken);
    } else {
      // Clearing the field stops a token left over from get-token mode from being sent.
      tokenField.text = string.Empty;
    }
    base.Show();
  }

  public void OnActionButtonClicked() {
    if (forGetToken) {
      // In get-token mode the action button only closes the dialog; the token was already fetched
      // in Show.
      Dismiss();
    } else {
      UseTransferToken();
    }
  }

  void GetTransferToken() {
    DialogController.ShowLoading();
    ClearTransferTokenError();
    var command = new RpcCommandGetTransferToken(
      Session.credentials.caldalioToken,
      GetTransferTokenResponse
    );
    command.execute();
  }

  void UseTransferToken() {
    DialogController.ShowLoading();
    ClearTransferTokenError();
    var command = new RpcCommandTransferProfile(
      tokenField.text,
      UseTransferTokenResponse,
      UseTransferTokenFailed
    );
    command.execute();
  }

  void GetTransferTokenResponse(RpcSuccessParam response) {
    var bean = response.getBean<VALRARIX.ResponseGetTransferToken>();
    // With a null token the field keeps its localized placeholder, but the loading overlay is
    // still hidden.
    if (bean.transferToken != null) {
      tokenField.text = bean.transferToken;
      tokenMessage.LocalizeWith(forGetToken);
    }

    DialogController.HideLoading();
  }

  void UseTransferTokenResponse(RpcSuccessParam response) {
    var bean = response.getBean<VALRARIX.ResponseTransferProfile>();
    // Stores the returned account id and token and clears any network credentials, so the reload
    // signs in as the transferred profile.
    Session.credentials.SaveCaldalioAndClearNetworkCredentials(bean.uid, bean.localToken);
    Dismiss();
    DialogController.HideLoading();
    Session.ReloadGame();
  }

  private void UseTransferTokenFailed(int code) {
    tokenMessage.LocalizeWith(forGetToken, code);
    DialogController.HideLoading();
  }

  void ClearTransferTokenError() {
    tokenMessage.text = string.Empty;
  }
}
