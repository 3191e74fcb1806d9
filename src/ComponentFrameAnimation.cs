/*
 * Plays a sprite sequence on the attached Image, loading "prefix + index" for indices from
 * frameRange.x through frameRange.y. It advances one frame every frameSpace Update calls, so speed
 * depends on frame rate. Example: with range (0,2) and frameSpace 15, Play shows frame 0, frame 1
 * appears at update 15, and frame 2 at update 30; then the index reaches 3, playback stops, and
 * the callback runs once.
 */
using UnityEngine;
using System;
[RequireComponent(typeof(UnityEngine.UI.Image))]
public class ComponentFrameAnimation : ComponentBase {


	public string prefix=string.Empty;
	public Vector2 frameRange=new Vector2(0,10);
	public int frameSpace=15;
	
	private UnityEngine.UI.Image image;
	private int frameCount=0;
	private int currFrameIndex=0;
	private Action finishCallBack;
	
	private bool playing;
	
	
	void Awake()
	{
		this.image=this.transform.GetComponent<UnityEngine.UI.Image> ();
		this.playing = false;
	}
	
	
	public void Play(Action finishCallBack=null)
	{
		this.finishCallBack = finishCallBack;
		this.frameCount=0;
		this.currFrameIndex = (int)this.frameRange.x;
		this.playing = true;
		this.RefreshSprite ();
	}
	
	/// <summary>
	/// Stops playback and drops the callback, so the callback will not fire later.
	/// </summary>
	public void Kill()
	{
		this.finishCallBack = null;
		this.playing = false;
	}
	
	
	void Update()
	{
		if (this.playing && this.image != null) {
			this.frameCount++;
			
			if (this.frameCount % frameSpace == 0) {
				this.RefreshSprite ();
			}
			
		}
	}
	
	
	private void RefreshSprite()
	{
		if (this.image != null) {
			this.image.sprite=ResMgr.inst.LoadSprite(this.prefix+this.currFrameIndex++);
		}
		
		// The check runs after the increment, so the last frame is already displayed when the
		// callback fires.
		if (this.currFrameIndex > this.frameRange.y) {
			if(this.finishCallBack!=null)
			{
				this.finishCallBack();
				this.finishCallBack=null;
			}
			
			this.playing=false;
		}
		
	}
	
}
