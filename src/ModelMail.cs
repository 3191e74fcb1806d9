/*
 * Wraps one server mail as a row for the mail scroll list, copying its fields and handing itself
 * to the row component to draw.
 */
using System;
using VALRARIX;

public class ModelMail: ScrollModel<ComMailItem>
{	
	public int id;
	public MailType typeId;
	public string senderId;
	public string senderName;
	public string senderAvatar;
	public long sentTime;
	public string message;
	public BeanItem item;

	public UnityEngine.Object AttachedData { set; get; }

	public ModelMail(BeanMail beanMail)
	{
		this.id = beanMail.id;
		this.typeId = (MailType) beanMail.typeId;
		this.senderId = beanMail.senderId;
		this.senderName = beanMail.senderSnapshot.userName;
		this.senderAvatar = beanMail.senderSnapshot.userAvatar;
		this.sentTime = (long)beanMail.sentTime;
		this.message = beanMail.message;
		this.item = beanMail.item;
	}

	/// <summary>
	/// Sender name and avatar are not written back, so the returned bean carries no sender
	/// snapshot.
	/// </summary>
	public BeanMail toBeanMail() {
		BeanMail beanMail = new BeanMail ();
		beanMail.id = id;
		beanMail.typeId = (int) typeId;
		beanMail.senderId = senderId;
		beanMail.sentTime = (ulong)sentTime;
		beanMail.item = item;
		beanMail.message = message;
		return beanMail;
	}

	public float CellSize()
	{
		// Fixed row height used for every mail in the scroll list.
		return 110.0f;
	}	
	
	public void populateComponent(ComMailItem targetComponent)
	{
		targetComponent.setMail(this);
	}
}
