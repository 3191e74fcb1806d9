/*
 * Shows a message with an optional bottom-button callback and an optional close callback. Either
 * button runs its callback first, then dismisses the dialog only if dismissing was enabled by the
 * last ShowWithMessage call.
 */
using UnityEngine;
using UnityEngine.UI;

public class GenericDialogController : DialogController {
  protected VoidDelegate bottomButtonDelegate;
  protected VoidDelegate closeButtonDelegate;
  public Button closeButton;
	public Button bottomButton;
  public Text infoText;
  public Text buttonText;
  private bool dismissEnabled;

  protected override void Awake () {
    base.Awake ();
    closeButton.onClick.AddListener(OnCloseButtonPressed);
    bottomButton.onClick.AddListener(OnBottomButtonPressed);
  }

  /// <summary>
  /// Only the callbacks are cleared; the texts and the dismissEnabled flag keep their last values
  /// until the next ShowWithMessage.
  /// </summary>
  public override void Reset() {
    bottomButtonDelegate = null;
    closeButtonDelegate = null;
  }

  public void OnBottomButtonPressed() {
    if (bottomButtonDelegate != null) {
      bottomButtonDelegate();
    }
    if (dismissEnabled) {
      Dismiss();
    }
  }

  public void OnCloseButtonPressed() {
    if (closeButtonDelegate != null) {
      closeButtonDelegate();
    }
    if (dismissEnabled) {
      Dismiss();
    }
  }

  /// <summary>
  /// With dismissEnabled false, the close button is hidden and the bottom button only runs its
  /// callback. A null buttonString leaves the button text from the previous use.
  /// </summary>
  public void ShowWithMessage(string infoString = null, string buttonString = null, VoidDelegate bottomButtonDelegate_ = null, VoidDelegate closeButtonDelegate_ = null, bool dismissEnabled = true) {
    this.dismissEnabled = dismissEnabled;
    closeButton.gameObject.SetActive(dismissEnabled);
    bottomButtonDelegate = bottomButtonDelegate_;
    closeButtonDelegate = closeButtonDelegate_;
    infoText.text = infoString;
    if (buttonString != null) {
      buttonText.text = buttonString;
    }
    Show();
  }

  /// <summary>
  /// Reuses the shared instance, which is always dismissable because dismissEnabled keeps its
  /// default of true.
  /// </summary>
  public static GenericDialogController ShowDialogWithMessage(string infoString = null, string buttonString = null, VoidDelegate bottomButtonDelegate = null, VoidDelegate closeButtonDelegate = null) {
    var dialog = Get<GenericDialogController>();
    dialog.ShowWithMessage(infoString, buttonString, bottomButtonDelegate, closeButtonDelegate);
    return dialog;
  }
}
