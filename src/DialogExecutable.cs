/*
 * Adapts a DialogController to the Executable interface: construction hides the dialog, Execute
 * runs the supplied delegate, and the item counts as completed whenever the dialog's GameObject is
 * inactive.
 */
using UnityEngine;

public class DialogExecutable: Executable
{
    private VoidDelegate executeDelegate;
    private DialogController dialogController;
    private bool persistsBetweenScenes;

    public DialogExecutable(DialogController dialogController_, VoidDelegate executeDelegate_, bool persistsBetweenScenes_)
    {
        executeDelegate = executeDelegate_;
        dialogController = dialogController_;
        dialogController.gameObject.SetActive(false);
        persistsBetweenScenes = persistsBetweenScenes_;
    }

    void Executable.Execute()
    {
        executeDelegate();
    }
    bool Executable.Completed
    {
        get { return !dialogController.gameObject.activeSelf; }
    }
    bool Executable.CanExecute
    {
        get { return true; }
    }
    /// <summary>
    /// Whether the item stays queued across scenes comes from the constructor argument, while
    /// whether it runs between scenes is decided by the dialog controller.
    /// </summary>
    bool Executable.PersistsBetweenScenes
    {
        get { return persistsBetweenScenes; }
    }

    bool Executable.ExecutesBetweenScenes
    {
        get { return dialogController.PersistsBetweenScenes; }
    }
    int Executable.Priority
    {
        get { return 1; }
    }
}
