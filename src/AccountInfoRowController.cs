/*
 * Each row links one network to the current profile. A press logs in to that network, saves the
 * returned credentials, then sends a link-profile command built from those saved credentials. On
 * success it records the network as linked and refreshes the row. Login or link failures hide the
 * loading overlay and show a localized error.
 */
using UnityEngine;
using UnityEngine.UI;

public class AccountInfoRowController : MonoBehaviour {
  public Button linkButton;
  public Text linkButtonText;
  public Image buttonImage;
  public NetworkId networkId;
  public Color linkedColor;
  public Color notLinkedColor;

  void Awake() {
    linkButton.onClick.AddListener(OnButtonPressed);
    Refresh();
  }

  public void Refresh() {
    // A linked row's button is disabled and recoloured, so only unlinked networks can start the
    // login flow.
    linkButton.enabled = !Linked;
    linkButtonText.LocalizeWith(Linked);
    if (Linked) {
      buttonImage.color = linkedColor;
    } else {
      buttonImage.color = notLinkedColor;
    }
  }

  void OnButtonPressed() {
    if (Linked) {
      return;
    }

    DialogController.ShowLoading();
    Network.LogInForId(networkId, OnLoginResponded);
  }

  void OnLoginResponded(bool success, NetworkId networkId, string userId, string userToken) {
    if (!success) {
      DialogController.HideLoading();
      GenericDialogController.ShowDialogWithMessage(Strings.LOGIN_ACCOUNT_FAILED.LocalizeWith());
      return;
    }

    // The credentials must be saved first, because LinkProfile reads the network id and token back
    // from Session.credentials.
    Session.credentials.SaveCurrentNetworkCredentials(networkId, userId, userToken);

    LinkProfile();
  }

  void LinkProfile() {
    RpcCommandLinkProfile command = new RpcCommandLinkProfile(
      Session.credentials.caldalioToken,
      (int)Session.credentials.currentNetworkId,
      Session.credentials.currentNetworkToken,
      OnLinkProfileCommandResponded,
      OnLinkProfileFailed
    );
    command.execute();
  }

  void OnLinkProfileCommandResponded(RpcSuccessParam response) {
    VALRARIX.ResponseLinkProfile bean = response.getBean<VALRARIX.ResponseLinkProfile>();
    // Adding the id makes Linked true, so the Refresh below disables the button.
    GameUser.inst.property.linkedNetworks.Add(Session.credentials.currentNetworkId);
    DialogController.HideLoading();
    Refresh();
  }

  void OnLinkProfileFailed(int errorCode) {
    DialogController.HideLoading();
    GenericDialogController.ShowDialogWithMessage(Strings.LINK_ACCOUNT_FAILED.LocalizeWith(errorCode));

  }

  bool Linked { get { return GameUser.inst.property.linkedNetworks.Contains(networkId); }}

}
