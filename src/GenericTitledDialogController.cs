/*
 * Adds a title to the generic dialog. Its helper sets the title and then uses the inherited
 * ShowWithMessage, so the dialog keeps the dismissable default.
 */
using UnityEngine;
using UnityEngine.UI;

public class GenericTitledDialogController : GenericDialogController {
  public Text titleText;

  public static GenericTitledDialogController ShowDialogWithMessage(string titleString = null, string infoString = null, string buttonString = null, VoidDelegate bottomButtonDelegate = null, VoidDelegate closeButtonDelegate = null) {
    var dialog = Get<GenericTitledDialogController>();
    dialog.titleText.text = titleString;
    dialog.ShowWithMessage(infoString, buttonString, bottomButtonDelegate, closeButtonDelegate);
    return dialog;
  }
}
