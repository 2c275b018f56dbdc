/*
 * Drives the main-screen chat bar, which has four channel tabs: world, scene, team and gang. The
 * selected channel lives in chat_bar.m_main_select_chat_type. Tab clicks and vertical drags change
 * that value through OnClick, and refreshButton then restyles the tabs and redraws the list. Model
 * events also redraw the list. OnInit attaches those event handlers and OnTerm detaches them, so
 * the two must stay paired.
 */
using UnityEngine;
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using UnityEngine.UI;
using mygui2;


class ChatListMainLogic : UILogic
{
    public ChatShowListPanel chat_bar;
    // 缓存，将消息列表缓存下来
    // 只显示的信息
    List<ChatMsg> m_list_chat_msg_show_world = null;
    List<ChatMsg> m_list_chat_msg_show_scene = null;

    // 按钮
    private GameObject m_btn_show_world = null;
    private GameObject m_btn_show_scene = null;
    private GameObject m_btn_show_team = null;
    private GameObject m_btn_show_gang = null;
    

    int cur_chat_type = 0;      // 信息条当前显示类型

    [MethodImpl(MethodImplOptions.NoInlining)]
    public override void OnCollectDepends(ResPack pack)
    {
        base.OnCollectDepends(pack);
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnInit()
    {
        //设置聊天信息条为主信息条
        chat_bar.setIsMain(this);
        // Both handlers are removed again in OnTerm; add any new subscription there too.
        PluginMM.chat_sys.model.onRcvChatMsgData += onRcvChatMsgData;
        PluginMM.chat_sys.model.OnUpdateChatLog += OnUpdateChatLog;

        //初始化聊天消息条
        chat_bar.resetChatMsgShow(ref m_list_chat_msg_show_world);

        //更新主UI
        //按钮
        m_btn_show_world = FindChild("bottom/show_chat_main/btn/btn_world", false, true);
        m_btn_show_scene = FindChild("bottom/show_chat_main/btn/btn_scene", false, true);
        m_btn_show_team = FindChild("bottom/show_chat_main/btn/btn_team", false, true);
        m_btn_show_gang  = FindChild("bottom/show_chat_main/btn/btn_gang", false, true);

        // All four tabs start active. Their selected look is applied later by refreshButton when
        // the panel is shown.
        m_btn_show_world.SetActive(true);
        m_btn_show_scene.SetActive(true);
        m_btn_show_team.SetActive(true);
        m_btn_show_gang.SetActive(true);
    }

    protected override void OnTerm()
    {
        // Detaching stops the chat model from calling into a terminated panel.
        PluginMM.chat_sys.model.onRcvChatMsgData -= onRcvChatMsgData;
        PluginMM.chat_sys.model.OnUpdateChatLog -= OnUpdateChatLog;
    }

    /// <summary>
    /// Unlike onRcvChatMsgData, this redraw runs even when the panel is hidden.
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    void OnUpdateChatLog()
    {
        // 属性(聊天)改变
        chat_bar.RefreshChatMsgList();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnShow()
    {
        //按钮
        refreshButton();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected override void OnClick(string id)
    {
        // The previous channel is kept so the tabs are restyled only when the selection actually
        // changes.
        int cur_type = chat_bar.m_main_select_chat_type;

        if (id == "bottom/show_chat_main/btn/btn_world")
        {
            chat_bar.m_main_select_chat_type = entity.ChatDefs.CHAT_TYPE_WORLD;
        }
        else if (id == "bottom/show_chat_main/btn/btn_scene")
        {
            chat_bar.m_main_select_chat_type = entity.ChatDefs.CHAT_TYPE_SCENE;
        }
        else if (id == "bottom/show_chat_main/btn/btn_gang")
        {
            chat_bar.m_main_select_chat_type = entity.ChatDefs.CHAT_TYPE_GANG;
        }
        else if (id == "bottom/show_chat_main/btn/btn_team")
        {
            chat_bar.m_main_select_chat_type = entity.ChatDefs.CHAT_TYPE_TEAM;
        }

        // Clicking the tab that is already selected, or any other id, leaves the type unchanged
        // and skips the refresh.
        if (cur_type != chat_bar.m_main_select_chat_type)
        {
            refreshButton();
        }

        // A click on the message area hit-tests the pointer against the nearest parent Text.
        // Whatever link string that returns is passed to the chat model.
        if (id == "bottom/show_chat_main")
        {
            Text text = _cur_sender.GetComponentInParent<Text>();
            string link = text.TestHit(_cur_event_data.pointerEventData);
            PluginMM.chat_sys.model.TriggerChatLinkEvent(link);
        }
    }

    /// 信息条滑动响应
    /// isUp = true 为向上滑动
    [MethodImpl(MethodImplOptions.NoInlining)]
    public void onDragByShowList(bool isUp)
    {
        // Drags move through a fixed order: world, gang, team, scene. Up moves toward world and
        // down moves toward scene. For example, team dragged up becomes gang. The ends do not wrap
        // around.
        if (chat_bar.m_main_select_chat_type == entity.ChatDefs.CHAT_TYPE_TEAM)
        {
            if (isUp)
            {
                OnClick("bottom/show_chat_main/btn/btn_gang");
            }
            else
            {
                OnClick("bottom/show_chat_main/btn/btn_scene");
            }
            return;
        }

        // World is the top end, so only a downward drag changes the channel.
        if (chat_bar.m_main_select_chat_type == entity.ChatDefs.CHAT_TYPE_WORLD)
        {
            if (!isUp)
            {
                OnClick("bottom/show_chat_main/btn/btn_gang");
            }
            return;
        }

        // Scene is the bottom end, so only an upward drag changes the channel.
        if (chat_bar.m_main_select_chat_type == entity.ChatDefs.CHAT_TYPE_SCENE)
        {
            if (isUp)
            {
                OnClick("bottom/show_chat_main/btn/btn_team");
            }
            return;
        }

        if (chat_bar.m_main_select_chat_type == entity.ChatDefs.CHAT_TYPE_GANG)
        {
            if (isUp)
            {
                OnClick("bottom/show_chat_main/btn/btn_world");
            }
            else
            {
                OnClick("bottom/show_chat_main/btn/btn_team");
            }
            return;
        }
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void refreshButton()
    {
        // 刷新按钮
        buttonDisable(ref m_btn_show_world, true);
        buttonDisable(ref m_btn_show_scene, true);
        buttonDisable(ref m_btn_show_team, true);
        buttonDisable(ref m_btn_show_gang, true);

        switch (chat_bar.m_main_select_chat_type)
        {
            case entity.ChatDefs.CHAT_TYPE_WORLD:
                buttonDisable(ref m_btn_show_world, false);
                break;
            case entity.ChatDefs.CHAT_TYPE_SCENE:
                buttonDisable(ref m_btn_show_scene, false);
                break;
            case entity.ChatDefs.CHAT_TYPE_GANG:
                buttonDisable(ref m_btn_show_gang, false);
                break;
            case entity.ChatDefs.CHAT_TYPE_TEAM:
                buttonDisable(ref m_btn_show_team, false);
                break;
        }

        // The redraw comes after the selection has been stored on chat_bar.
        chat_bar.RefreshChatMsgList();
    }

    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void buttonDisable(ref GameObject button, bool isDisable)
    {
        // Passing true makes the tab clickable and hides its "image" child. Passing false locks
        // the tab and shows the image, which marks it as the selected tab.
        button.GetComponent<Button>().interactable = isDisable;
        GameObject image = mygui_ext.FindChild(button, "image", false, true);
        // Tabs without an "image" child only have their clickability toggled.
        if ((image != null))
        {
            image.SetActive(!isDisable);
        }
    }

    /// <summary>
    ///  收到消息响应
    /// </summary>
    [MethodImpl(MethodImplOptions.NoInlining)]
    protected void onRcvChatMsgData(ChatMsg chatmsg)
    {
        // A hidden panel skips the redraw. Messages that arrive while hidden still appear, because
        // OnShow calls refreshButton, which redraws the list.
        if (!Visible)
        {
            return;
        }
        chat_bar.RefreshChatMsgList();
    }
}
