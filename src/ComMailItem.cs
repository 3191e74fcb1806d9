/*
 * Fills one mailbox row from a ModelMail and lets the player collect it. setMail picks the sender
 * title, avatar, message, reward icon and remaining lifetime. Clicking the collect button sends an
 * RPC, and its success callback grants the rewards, removes the mail and refreshes the mailbox
 * that lists it. _mail links these steps, so a click does nothing until setMail has run.
 */
using UnityEngine;
using UnityEngine.UI;
using System;

public class ComMailItem : ComponentBase
{
    public Image senderAvatar;
    public Text senderName;
    public Text message;
    public Text expireDays;
    public Text expireHours;
    public Image itemImg;
    public Text itemCount;
    public Button collectBtn;
	public Text collectText;

    private ModelMail _mail;

    void Start()
    {
        EventTriggerListener.Get(collectBtn.gameObject).onClick = onClick;
    }

    public void setMail(ModelMail mail)
    {
        _mail = mail;
        // System mail types get a localized sender title. Any other type builds the title from the
        // mail's senderName and senderId.
        if (_mail.typeId == MailType.DAILY_BONUS)
        {
            senderName.text = LangManager.inst.getText("MAIL_TITLE_DAILY_BONUS");
        }
        else if (_mail.typeId == MailType.STARTER_BUNDLE)
        {
            senderName.text = LangManager.inst.getText("MAIL_TITLE_STARTER_BUNDLE");
        }
        else if (_mail.typeId == MailType.MONTHLY_CARD_REWARD)
        {
            senderName.text = LangManager.inst.getText("MAIL_TITLE_MONTHLY_CARD");
        }
        else if (_mail.typeId == MailType.FIRST_PVP_TIER_REWARD)
        {
            senderName.text = LangManager.inst.getText("MAIL_TITLE_FIRST_PVP_TIER_REWARD");
        }
        else
        {
            senderName.text = UtilString.getOrDefault(mail.senderName, mail.senderId);
        }

        IconMgr.setUserAvatarInImage(senderAvatar, mail.senderAvatar, "icon_mail", false, true);
        // Social mails carry only a message key suffix. Item mails build the message from a
        // per-type key with the item's display name and count. Mails with neither hide the item
        // widgets and clear the text.
        if (mail.typeId == MailType.INTERNAL_SOCIAL)
        {
            itemImg.gameObject.SetActive(false);
            itemCount.gameObject.SetActive(false);
            message.text = LangManager.inst.getText("MAIL_MESSAGE_" + mail.message);
        }
        else if (mail.item != null)
        {
            IconMgr.setIconInImage(itemImg, mail.item.id);
            itemCount.text = "x" + mail.item.number;

            message.text = LangManager.inst.getText("MAIL_MESSAGE_" + mail.typeId, IconMgr.getDisplayName(mail.item.id), mail.item.number);
        }
        else
        {
            itemImg.gameObject.SetActive(false);
            itemCount.gameObject.SetActive(false);
			message.text = string.Empty;
		}

		TextLocalizerUtil.LocalizeWith(collectText, mail.item != null || _mail.typeId == MailType.STARTER_BUNDLE);

        // The lifetime comes from the per-type mailbox config. For example, 72 hours with 50
        // elapsed leaves 22, shown as 0 days and 22 hours.
        int hourLifetime = GamePropertyPool.inst.beanData.configMailBox.getMailTypeConfig(mail.typeId).expireHour;
        int leftTime = remainingDaysAndHours(mail.sentTime, hourLifetime);
        expireDays.text = (leftTime / 24).ToString();
        expireHours.text = (leftTime % 24).ToString();
    }

    void onClick(GameObject go)
    {
        if (_mail != null)
        {
            RpcCommandCollectMailItem cmd = new RpcCommandCollectMailItem(_mail.id, onCollectMailItemSuccess);
            cmd.execute();
            // The loading overlay stays up until onCollectMailItemSuccess hides it.
            ViewMgr.showLoading();
        }
    }

    void onCollectMailItemSuccess(RpcSuccessParam data)
    {
        ViewMgr.hideLoading();
        VALRARIX.ResponseCollectMailItem sd = data.getBean<VALRARIX.ResponseCollectMailItem>();
        GameUser.inst.addReward(sd.rewards, PB.ItemPurpose.MAIL);


        // The mail is deleted locally after the rewards are granted. The lines after this animate
        // the rewards from the collect button and call Refresh on the UIMailBox held in the mail's
        // AttachedData.
        GameUser.inst.modelMailBox.deleteMail(_mail);

        ComShopItem.tempRewardAnim(sd.rewards, collectBtn.gameObject, null);
		((UIMailBox)_mail.AttachedData).Refresh();
    }

    private int remainingDaysAndHours(long sentTime, int lifeTimeHours)
    {
        // Elapsed time is truncated to whole hours of 3,600,000 ms each. The result is clamped at
        // zero once the mail has outlived its lifetime.
        int hours = (int)((RpcProxy.inst.getServerTimeMS() - sentTime) / 3600000);
        int remainHour = Math.Max(0, lifeTimeHours - hours);
        return remainHour;
    }
}
