/*
 * Two scene behaviours whose Start opens a view through ViewMgr: UILogIn for TutorialStory,
 * UITutorial for TutorialStoryNew.
 */
using System.Xml.Serialization;
using DG.Tweening;


public class TutorialStory : UnityEngine.MonoBehaviour
{
    void Start()
    {
        ViewMgr.Open<UILogIn>(null, true);
    }

    private void changeScene()
    {
        Helper.changeScene("gameRunning", true, false);
    }
}
public class TutorialStoryNew : UnityEngine.MonoBehaviour
{
    void Start()
    {
        ViewMgr.Open<UITutorial>(null, true);
    }
}
