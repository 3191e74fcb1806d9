/*
 * Hosts the tutorial UI. On creation it links itself to the user's ModelTutorial and hides its
 * button. It then advances the model every frame. When the model is not playing and allows
 * background clicks, releasing the left mouse button dispatches the close-tutorial event.
 */
using UnityEngine;

public class UITutorial : BaseUITutorialView {
	public bool ingoreTemp = false;

	public ModelTutorial modelTutorial { get; private set; }

	protected override void OnCreated() {
		base.OnCreated();
		modelTutorial = GameUser.inst.modelTutorial;
		modelTutorial.setUI( this );
		mButton.gameObject.SetActive( false );
	}

	private void Update() {
		// The model is updated every frame, before any of the early returns below.
		modelTutorial.update();

		// Setting ingoreTemp skips the click check for exactly one frame and then resets itself.
		if ( ingoreTemp ) {
			ingoreTemp = false;
			return;
		}

		if ( modelTutorial.isPlaying )
			return;

		if ( Input.GetMouseButtonUp( 0 ) && modelTutorial.bgClick )
			GameEventListener.inst.dispatchEvent( GameEvent.ON_CLOSE_TUTORIAL_CLICK );
	}

	protected override void OnButtonClick( GameObject go ) {

	}
}
