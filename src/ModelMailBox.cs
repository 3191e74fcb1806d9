/*
 * Keeps the player's mails indexed both by id and by a reward group derived from each mail's
 * attached item, and raises events as mails arrive or are removed. Mails come from the user bean
 * at construction and from checkMails, which asks the server for mails past MaxMailId. Internal
 * social mails in that reply go to the social model instead of the box. receiveMail and deleteMail
 * update both indexes together, so the group lists and the id map stay in step.
 */
using System;
using System.Collections.Generic;
using VALRARIX;
using System.Collections;

public class ModelMailBox
{	
	/// <summary>
	/// Maps each group name to its item ids. OTHERS lists none and is the fallback for any item not
	/// listed here.
	/// </summary>
	public static Dictionary<String, List<int>> GROUPINGS = new Dictionary<String, List<int>>
	{
		{
			"GEMS", new List<int>
			{
				(int) BeanItem.Id.GEMS
			}
		},
		{
			"GOLD", new List<int>
			{
				(int) BeanItem.Id.GOLD
			}
		},
		{
			"TICKETS", new List<int>
				{
					(int) BeanItem.Id.DUNGEON_KEY,
					(int) BeanItem.Id.EXPEDTION_KEY,
					(int) BeanItem.Id.STAMINA,
				}
		},
		{
			"HONOR", new List<int>
				{
					(int) BeanItem.Id.TOWER_COIN,
				}
		},
		{
			"OTHERS"
			, new List<int>{}
		}
	};
	private static Dictionary<int, String> _itemTypeToGroupings = null;
	
	/// <summary>
	/// Built once on first use by inverting GROUPINGS; for example, the stamina item id maps to
	/// TICKETS.
	/// </summary>
	public static Dictionary<int, String> ItemTypeToGroupings
	{
		get
		{ 
			if(_itemTypeToGroupings == null)
			{
				_itemTypeToGroupings = new Dictionary<int, string>();
				foreach(String key in GROUPINGS.Keys)
				{
					foreach(int value in GROUPINGS[key])
					{
						_itemTypeToGroupings[value] = key;
					}
				}
			}
			return _itemTypeToGroupings;
		}
	}

	public static String findItemGroup(BeanItem item)
	{
		if(item != null  && ItemTypeToGroupings.ContainsKey(item.id))
		{
			return ItemTypeToGroupings[item.id];
		}
		// Null items and ids outside the groupings both land here, which is why mailsByGroup
		// always has an OTHERS list.
		return "OTHERS";
	}

	public static String findGroupIcon(String group)
	{
		switch (group)
		{
			case "GEMS":
				return "icon_tab_gems";
			case "GOLD":
				return "icon_tab_gold";
			case "TICKETS":
				return "icon_tab_keys";
			case "HONOR":
				return "icon_tab_honor";
			case "OTHERS":
				return "icon_tab_other";
			default:
				//this is used to display some default icon, if the group cannot be found.
				return "icon_mail_group_default";
		}
	}

	public delegate void MailReceivedDelegate (string grouop, ModelMail mail);

	private Dictionary<String, List<ModelMail>> mailsByGroup;
	private Dictionary<int, ModelMail> mailsById;
	private Action successCallback;

	/// <summary>
	/// Both events start with an empty handler, so they can be raised without a null check.
	/// </summary>
	public event IntDelegate MailCountChanged = (count) => {};
	public event MailReceivedDelegate MailReceived = (a, b) => {};

	public int MaxMailId { get; private set; }

	public ModelMailBox(BeanUser beanUser)
	{
		mailsByGroup = new Dictionary<string, List<ModelMail>>();
		mailsById = new Dictionary<int, ModelMail> ();
		

		foreach (String key in ModelMailBox.GROUPINGS.Keys)
		{
			// There is one list per grouping, so any result of findItemGroup can index
			// mailsByGroup.
			mailsByGroup.Add(key , new List<ModelMail>());
		}
		receiveMails(beanUser.mailBox.mails);
	}

	public void receiveMails(List<BeanMail> mails)
	{
		foreach(BeanMail mail in mails){
			receiveMail(mail);
		}
	}

	public void receiveMail(BeanMail beanMail)
	{
		//ignore system notice.
		if (beanMail.typeId == (int) MailType.SYSTEM_NOTICE)
		{
			return;
		}
		ModelMail modelMail = new ModelMail(beanMail);
		String group = findItemGroup(modelMail.item);
		// Inserted at the front, so each group list holds the latest received mail first.
		mailsByGroup[group].Insert(0, modelMail);
		// Dictionary.Add throws on an id already present, so the same mail id can't be received
		// twice.
		mailsById.Add(modelMail.id , modelMail);
		MaxMailId = Math.Max(MaxMailId, modelMail.id);
		//fire event
		MailCountChanged(mailsById.Count);
	}

	public IEnumerable<ModelMail> getMails()
	{
		return mailsById.Values;
	}

	public List<ModelMail> getMailsByGroup(String group)
	{
		return mailsByGroup[group];
	}

	public int getMailsCountByGroup(String group)
	{
		return mailsByGroup[group].Count;
	}

	public int getMailsCount()
	{
		return mailsById.Count;
	}

	public ModelMail getMailById(int id)
	{
		return mailsById[id];
	}

	public void deleteMail(ModelMail mail)
	{
		//remove from the list
		mailsById.Remove (mail.id);
		String group  = findItemGroup(mail.item);
		// The group is recomputed from the item, matching where receiveMail placed the mail.
		mailsByGroup[group].Remove(mail);

		//fire event
		MailCountChanged(mailsById.Count);
	}

	public void deleteMail(int id)
	{
		if (mailsById.ContainsKey(id))
		{
			ModelMail mail = mailsById[id];
			deleteMail(mail);
		}
	}

	public void deleteMails(IEnumerable<int> ids)
	{
		foreach(int id in ids)
		{
			deleteMail(id);
		}
	}

	public void clearMails()
	{
		mailsById.Clear();
		foreach (List<ModelMail> groupMails in mailsByGroup.Values)
		{
			groupMails.Clear();
		}
		//fire event
		MailCountChanged(mailsById.Count);
	}

	public void checkMails(Action successCallback = null)
	{
		// Only the latest callback is kept; it runs once after a successful reply and is then
		// cleared.
		this.successCallback = successCallback;
		RpcCommandCheckMails command = new RpcCommandCheckMails(MaxMailId, new Action<RpcSuccessParam>(onCheckMailsSuccess));
		command.execute();
	}

	private void onCheckMailsSuccess(RpcSuccessParam data)
	{
		ResponseCheckMails response = data.getBean<ResponseCheckMails>();
		foreach(BeanMail mail in response.newMails)
		{
			//process internal social message
			ModelMail mailModel = new ModelMail(mail);
			// Raised for every new mail, including internal social ones that never enter the box.
			MaxMailId = Math.Max(MaxMailId, mailModel.id);
			if (mailModel.typeId == MailType.INTERNAL_SOCIAL)
			{
				processInternalSocialMail(mail);
			}
			else
			{
				receiveMail(mail);
				// Raised after receiveMail even for a system notice, which receiveMail skipped.
				MailReceived (findItemGroup(mail.item), mailModel);
			}
		}
		if (successCallback != null)
		{
			successCallback();
			successCallback = null;
		}
	}

	private void processInternalSocialMail(BeanMail mail)
	{
		// The message text must name a SocialMessageType member, else Enum.Parse throws; members
		// with no case here are ignored.
		SocialMessageType messageType = (SocialMessageType) Enum.Parse(typeof(SocialMessageType), mail.message);
		switch (messageType)
		{
			case SocialMessageType.ADD_FRIEND_REQUEST:
				GameUser.inst.modelSocial.OnAddFriendRequestReceived(mail);
				break;
			case SocialMessageType.ACCEPT_FRIEND_REQUEST:
				GameUser.inst.modelSocial.OnAddFriendRequestAccepted(mail);
				break;
			case SocialMessageType.REJECT_FRIEND_REQUEST:
				GameUser.inst.modelSocial.OnAddFriendRequestRejected(mail);
				break;
			case SocialMessageType.CANCEL_FRIEND_REQUEST:
				GameUser.inst.modelSocial.OnAddFriendRequestCanceled(mail);
				break;
		}
	}
}
