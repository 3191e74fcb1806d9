/*
 * Builds a GameButton under a CanvasGroup by hand and sends it pointer clicks through
 * ExecuteEvents. The listener should count a tap only when both the group and the button are
 * interactable.
 */
using UnityEngine;
using UnityEngine.EventSystems;
using Xunit;

[Collection("Engine")]
public class UiEventTests
{
	static bool Tap(GameObject go) =>
		ExecuteEvents.Execute(go, new PointerEventData(EventSystem.current), ExecuteEvents.pointerClickHandler);

	[Fact]
	public void TapOnGameButtonRunsItsListenersUnlessItsDialogBlocksInput()
	{
		EngineLoop.Reset();
		var dialog = new GameObject("dialog");
		var group = dialog.AddComponent<CanvasGroup>();
		var go = new GameObject("ok");
		go.transform.SetParent(dialog.transform);
		var button = go.AddComponent<GameButton>();
		int clicks = 0;
		button.onClick.AddListener(() => clicks++);

		Assert.True(Tap(go));
		Assert.Equal(1, clicks);

		// A dismissing dialog makes its CanvasGroup not interactable, so its buttons ignore taps.
		group.interactable = false;
		Tap(go);
		Assert.Equal(1, clicks);

		group.interactable = true;
		button.interactable = false;
		Tap(go);
		go.SetActive(false);
		// An inactive object receives no event, so Execute returns false.
		Assert.False(Tap(go));
		Assert.Equal(1, clicks);
	}
}
