/*
 * A debug panel whose buttons each open an animation view with monsters or jewels picked at random
 * from the player's inventory. OnStarted creates the buttons and routes their clicks to
 * OnButtonClick. Every click first closes all views and reopens this panel, then the matching
 * branch picks its random items and opens the animation view.
 */
using System.Collections.Generic;
using System;
using UnityEngine;

public class UITestControllor : BaseUITestControllorView {
    private ComGameButton _fuseAnim;
    private ComGameButton _rankupAnim;
    private ComGameButton _jewelPowerup;
    private ComGameButton _monsterPowerup;
    private ComGameButton _jewelRankup;
    private ComGameButton _test;



    private ComGameButton _breaklimit;
    private ComGameButton _unlockSlot;

	protected override void OnButtonClick( UnityEngine.GameObject go ) {
		// Each animation view therefore opens over a freshly reopened copy of this panel.
		ViewMgr.CloseAll( false );
		ViewMgr.Open<UITestControllor>();

		if ( go == _fuseAnim.gameObject ) {
			// monster +feed monster

			List<BeanMonster> ms = new List<BeanMonster>();
			foreach ( var m in GameUser.inst.modelMonster.allMap.Values ) ms.Add( m );

			// Random.Range with ints excludes the maximum, so each index falls in 0..Count-1. The
			// draws are independent and can pick the same monster. This needs at least one
			// monster; with none, ms[0] throws.
			int beanIndex = UnityEngine.Random.Range( 0, ms.Count );
			int materialIndex = UnityEngine.Random.Range( 0, ms.Count );
			int resultIndex = UnityEngine.Random.Range( 0, ms.Count );

			ViewMgr.Open<UIAnimFuse>().fuse( ms[ beanIndex ], ms[ materialIndex ], ms[ resultIndex ] );
		}

		if ( go == _breaklimit.gameObject ) {

			List<BeanMonster> ms = new List<BeanMonster>();
			foreach ( var m in GameUser.inst.modelMonster.allMap.Values ) ms.Add( m );

			int beanIndex = UnityEngine.Random.Range( 0, ms.Count );
			// The same monster is used as both arguments.
			int materialIndex = beanIndex;

			ViewMgr.Open<UIAnimTranscend>().transcend( ms[ beanIndex ], ms[ materialIndex ], 30 );
		}


		if ( go == _unlockSlot.gameObject ) {

			List<BeanMonster> ms = new List<BeanMonster>();
			foreach ( var m in GameUser.inst.modelMonster.allMap.Values ) ms.Add( m );

			int beanIndex = UnityEngine.Random.Range( 0, ms.Count );
			int materialIndex = UnityEngine.Random.Range( 0, ms.Count );

			ViewMgr.Open<UIAnimUnlockSlot>().unlock( ms[ beanIndex ], ms[ materialIndex ]);
		}


		// The first three checks are separate ifs and the else-if chain starts here. Each click
		// still matches at most one button, because each button is a different object.
		if ( go == _rankupAnim.gameObject ) {
			// monster rankup

			List<BeanMonster> ms = new List<BeanMonster>();
			foreach ( var m in GameUser.inst.modelMonster.allMap.Values ) ms.Add( m );

			int r = UnityEngine.Random.Range( 0, ms.Count );

			ViewMgr.Open<UIAnimRankup>().rankup( ms[ r ] );
		}

		else if ( go == _jewelPowerup.gameObject ) {
			// jewel powerup

			List<BeanJewel> js = new List<BeanJewel>();
			for ( int i = 0; i < GameUser.inst.modelMonster.inventoryJewelList.Count; i++ ) {
				js.Add( GameUser.inst.modelMonster.inventoryJewelList[ i ] );
			}

			int r = UnityEngine.Random.Range( 0, js.Count );

			List<BeanJewel> feeds = new List<BeanJewel>();
			// Range(1, 6) gives 1 to 5 feeds, drawn with repeats allowed.
			int feedCount = UnityEngine.Random.Range( 1, 6 );
			for ( int i = 0; i < feedCount; i++ ) {
				feeds.Add( js[ UnityEngine.Random.Range( 0, js.Count ) ] );
			}


			// The jewel being powered up is a fresh random draw, so it may also appear among the
			// feeds.
			ViewMgr.Open<UIAnimJewelPowerup>().powerup( js[ UnityEngine.Random.Range( 0, js.Count ) ], feeds );
		}

		else if ( go == _monsterPowerup.gameObject ) {
			// monster +feed monster

			List<BeanMonster> ms = new List<BeanMonster>();
			foreach ( var m in GameUser.inst.modelMonster.allMap.Values ) ms.Add( m );

			int r = UnityEngine.Random.Range( 0, ms.Count );

			List<BeanMonster> feeds = new List<BeanMonster>();
			int feedCount = UnityEngine.Random.Range( 1, 6 );
			for ( int i = 0; i < feedCount; i++ ) {
				feeds.Add( ms[ UnityEngine.Random.Range( 0, ms.Count ) ] );
			}


			ViewMgr.Open<UIAnimPowerup>().powerup( ms[ UnityEngine.Random.Range( 0, ms.Count ) ], feeds );
		}

		else if ( go == _jewelRankup.gameObject ) {
			// jewel rankup

			List<BeanJewel> ms = new List<BeanJewel>();
			for ( int i = 0; i < GameUser.inst.modelMonster.inventoryJewelList.Count; i++ ) {
				ms.Add( GameUser.inst.modelMonster.inventoryJewelList[ i ] );
			}

			int r = UnityEngine.Random.Range( 0, ms.Count );


			// UIAnimJewelRankup is opened twice: first to set the origin jewel, then again for
			// rankup with a second draw that may pick the same jewel.
			ViewMgr.Open<UIAnimJewelRankup>().setOriginJewel( ms[ r ] );


			r = UnityEngine.Random.Range( 0, ms.Count );

			ViewMgr.Open<UIAnimJewelRankup>().rankup( ms[ r ] );
		}
		else if ( _test != null && go == _test.gameObject ) {
			// Adds the card handler to the parent of the button container rather than to the
			// container itself.
			ViewMgr.addComponentToContainer<ComMonsterCardHandler>( mButtonContainer.parent );
		}
	}

	protected override void OnStarted() {
		// Each button is created in the container, gets the shared click listener and is given a
		// text label.
		_rankupAnim = ViewMgr.addComponentToContainer<ComGameButton>( mButtonContainer );
		EventTriggerListener.Get( _rankupAnim.gameObject ).onClick = this.OnButtonClick;
		ViewMgr.setButtonLabel( _rankupAnim.button, "Rankup" );

		_fuseAnim = ViewMgr.addComponentToContainer<ComGameButton>( mButtonContainer );
		EventTriggerListener.Get( _fuseAnim.gameObject ).onClick = this.OnButtonClick;
		ViewMgr.setButtonLabel( _fuseAnim.button, "Fuse" );

		_jewelPowerup = ViewMgr.addComponentToContainer<ComGameButton>( mButtonContainer );
		EventTriggerListener.Get( _jewelPowerup.gameObject ).onClick = this.OnButtonClick;
		ViewMgr.setButtonLabel( _jewelPowerup.button, "jewelPowerup" );

		_monsterPowerup = ViewMgr.addComponentToContainer<ComGameButton>( mButtonContainer );
		EventTriggerListener.Get( _monsterPowerup.gameObject ).onClick = this.OnButtonClick;
		ViewMgr.setButtonLabel( _monsterPowerup.button, "monsterPowerup" );

		_jewelRankup = ViewMgr.addComponentToContainer<ComGameButton>( mButtonContainer );
		EventTriggerListener.Get( _jewelRankup.gameObject ).onClick = this.OnButtonClick;
		ViewMgr.setButtonLabel( _jewelRankup.button, "jewelRanup" );

		_breaklimit = ViewMgr.addComponentToContainer<ComGameButton>( mButtonContainer );
		EventTriggerListener.Get( _breaklimit.gameObject ).onClick = this.OnButtonClick;
		ViewMgr.setButtonLabel( _breaklimit.button, "transcend" );
		_unlockSlot = ViewMgr.addComponentToContainer<ComGameButton>( mButtonContainer );
		EventTriggerListener.Get( _unlockSlot.gameObject ).onClick = this.OnButtonClick;
		ViewMgr.setButtonLabel( _unlockSlot.button, "unlockSlot" );
	}


}
