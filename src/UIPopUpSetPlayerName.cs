/*
 * Lets the player enter a name, enables the confirm button only while the trimmed entry is valid,
 * and sends the name to the server. On a success result the popup closes and a game event is
 * dispatched. On any other result an error panel shows, with text chosen by the result's enum
 * name. A mask click does nothing, so the popup closes only through a success reply.
 */
using System;
using UnityEngine;
using UnityEngine.UI;
using PB;
using VALRARIX;

public class UIPopUpSetPlayerName : BaseUIPopUpSetPlayerNameView,IForward,IModalless
{
    public const int NameLimit = 12;
    public UIPopUpSetPlayerName()
    {
    }

    public static bool isNameValid(string name)
    {
        // Only length is checked here: at least 4 characters. The upper bound of 12 comes from the
        // input field's characterLimit.
        return name.Length >= 4;
    }
    
    protected override void OnOpened()
    {
		ViewMgr.setButtonEnabled(mButton, false);
		mInputField.onValueChanged.AddListener(onTextChange);
        mInputField.placeholder.GetComponent<Text>().text = LangManager.inst.getText("SET_PLAYER_NAME_PANEL_HINT");
        mInputField.characterLimit = NameLimit;
        mTitle.text = LangManager.inst.getText("SET_PLAYER_NAME_PANEL_TITLE");
        mDescTxt.text = LangManager.inst.getText("SET_PLAYER_NAME_PANEL_DESC");
    }

    void onTextChange(string text)
    {
		// The field is rewritten with trimmed text on each change, so validity is judged on text
		// without leading or trailing whitespace.
		mInputField.text = text.Trim();
		ViewMgr.setButtonEnabled(mButton, isNameValid(mInputField.text));
    }

    protected override void OnButtonClick(GameObject go)
    {
        if (go == mButton.gameObject)
        {
			ViewMgr.showLoading();
            GameUser.inst.setName(mInputField.text);
            RpcCommandSetPlayerName rpc = new RpcCommandSetPlayerName(mInputField.text, onSetPlayerName);
            rpc.execute();
        }
    }

    void onSetPlayerName(RpcSuccessParam rpc)
    {
		ViewMgr.hideLoading();		
        ResponseSavePLayName res = rpc.getBean<ResponseSavePLayName>();
		if(res.result == (uint)ResponseSavePLayName.ResponseType.SUCCESS){
			ViewMgr.Close<UIPopUpSetPlayerName>();
            GameEventListener.inst.dispatchEvent(10006, null);
		}else{
            ResponseSavePLayName.ResponseType type = (ResponseSavePLayName.ResponseType)res.result;
			// The message key is built from the enum name, so a result named X reads the
			// "SET_NAME_ERROR_X" text.
			UIInfoPanel.show(LangManager.inst.getText("SET_NAME_ERROR_TITLE"), LangManager.inst.getText("SET_NAME_ERROR_"+type.ToString()), "OK");
		}
    }

    public void onMaskClick()
    {
    }
}
