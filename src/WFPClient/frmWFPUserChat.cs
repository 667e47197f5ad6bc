/*
 * Shows a chat window with one remote client and keeps it in step with a shared WFPUserChatInfo.
 * The constructor stores the proxy and chat info, subscribes to the proxy's notify event when the
 * chat's source is a WFPClientProxy, sets the title and draws the history. Incoming text from the
 * matching client and text sent from this form are both added to the shared chat info, and the
 * history box is then rebuilt from it. Closing the form unsubscribes the handler through the proxy
 * held in the chat info's SrcClientInfo.
 */
using System;
using System.Drawing;
using System.Windows.Forms;

using IXVOTEC.MSRP.WFPCommon;
using IXVOTEC.MSRP.SubSystemManager;
using IXVOTEC.MSRP.CommonUtility;

namespace IXVOTEC.MSRP.WFPClient
{
    /// <summary>
    /// 功能：GSMU工作流跟踪系统的用户聊天窗体
    /// </summary>
    internal partial class frmWFPUserChat : Form
    {
        private string m_DestUserLoginID = string.Empty;                  //目的用户的登录名称
        private WFPClientProxy m_CurWFPClientProxy = null;                //当前工作流实例流转集合接口
        private WFPUserChatInfo m_CurUserChatInfo = null;                 //当前的基本聊天信息
        /// <summary>
        /// Incoming notifications are only accepted when their sender is this exact client object,
        /// compared with ==.
        /// </summary>
        private WFPListenerBase m_DestClientInfo = null;   

        /// <summary>
        /// 聊天设置发生变化的事件
        /// </summary>
        public event UserChatSettingChangeDelegate OnChatSettingChanged = null;

        /// <summary>
        /// 避免直接实例化当前窗体
        /// </summary>
        private frmWFPUserChat()
        {
            // Runs only the designer setup, so every field keeps its default.
            InitializeComponent();
        }

        /// <summary>
        /// 重写构造方法
        /// </summary>
        /// <param name="CurWFPClientProxy">窗体的工作流实例运行接口</param>
        /// <param name="CurChatInfo">所对应的当前的聊天基本信息格式,此处必须对象传递,以便避免数据的拷贝导致的问题</param>
        public frmWFPUserChat(WFPClientProxy CurWFPClientProxy, WFPUserChatInfo CurChatInfo)
        {
            InitializeComponent();

            // If any step throws, the exception is logged and the form is still created with
            // whatever fields were set before the failure.
            try
            {
                m_CurWFPClientProxy = CurWFPClientProxy;
                m_CurUserChatInfo = CurChatInfo;
                m_DestClientInfo = CurChatInfo.DestClientInfo;
                m_DestUserLoginID = CurChatInfo.DestClientInfo.UserLoginID;

                //注册接收到WFP通知的消息的事件
                if (m_CurUserChatInfo.SrcClientInfo is WFPClientProxy)
                {
                    // When the chat's source is not a WFPClientProxy, no handler is attached and
                    // this form never receives incoming messages.
                    CurWFPClientProxy.OnSimpleNotifyArrive += new SimpleNotifyEventHandler(CurWFPClientProxy_OnSimpleNotifyArrive);
                }

                //加载聊天基本信息到UI
                string TargeName = "";
                // The lookup uses the lower-cased login ID, so names are found only if the
                // dictionary keys are lower case. Otherwise the raw login ID is shown, e.g. "与" +
                // login ID + "的聊天", which replaces the designer's placeholder title.
                if (WFPClientUIControl.AllUserIDNameDict.ContainsKey(m_CurUserChatInfo.DestClientInfo.UserLoginID.ToLower()))
                    TargeName = WFPClientUIControl.AllUserIDNameDict[m_CurUserChatInfo.DestClientInfo.UserLoginID.ToLower()];
                else
                    TargeName = CurChatInfo.DestClientInfo.UserLoginID;
                this.Text = "与" + TargeName + "的聊天";
                LoadUserChatInfoToUI(m_CurUserChatInfo);
                
            }
            catch (Exception ex)
            {
                EventLoggerFactory.CurFactory.FirstEventLogger.LogEvent(ex);
            }
        }

        /// <summary>
        /// 当接收到其他客户端的消息事件
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="args"></param>
        private void CurWFPClientProxy_OnSimpleNotifyArrive(object sender, SimpleNotifyEventArgs args)
        {
            // Senders that are not WFPListenerBase, other clients, and notify types other than
            // MessageText are all ignored.
            if (sender is WFPListenerBase)
            {                
                WFPListenerBase DestClientInfo = sender as WFPListenerBase;
                string DestAppHint = "";
                if (DestClientInfo == m_DestClientInfo)
                {
                    if (args.NotifyType == EnumNotifyType.MessageText)
                    {
                        string TemLoginName = "";
                        if (WFPClientUIControl.AllUserIDNameDict.ContainsKey(DestClientInfo.UserLoginID.ToLower()))
                            TemLoginName = WFPClientUIControl.AllUserIDNameDict[DestClientInfo.UserLoginID.ToLower()];
                        else
                            TemLoginName = DestClientInfo.UserLoginID;
                        DestAppHint = "用户" + TemLoginName + "在" + DestClientInfo.ClientName + "发送给我的消息:" + args.NotifyMessage;
                                              
                        // The receipt time on this machine is stored as the message time.
                        m_CurUserChatInfo.AddChatMessage(args.NotifyMessage,DateTime.Now);
                        // The event may arrive off the UI thread. Invoke marshals the redraw to
                        // the UI thread and blocks until it finishes, so history and display stay
                        // in the same order.
                        if (this.rtbChatHistoryInfo.InvokeRequired)
                        {
                            LoadUserChatInfoToUIDelegate LoadUserChatThread = new LoadUserChatInfoToUIDelegate(LoadUserChatInfoToUI);
                            this.Invoke(LoadUserChatThread, m_CurUserChatInfo);                                
                        }
                        else
                            LoadUserChatInfoToUI(m_CurUserChatInfo);
                    }
                }
            }
        }

        /// <summary>
        /// 目的用户的登录名称
        /// </summary>
        public string DestUserLoginID
        {
            get
            {
                return this.m_DestUserLoginID;
            }
        }

        /// <summary>
        /// 自己的客户端信息
        /// </summary>
        public WFPListenerBase SrcClientInfo
        {
            get
            {
                return m_CurUserChatInfo.SrcClientInfo;
            }
        }

        /// <summary>
        /// 目的用户的客户端信息
        /// </summary>
        public WFPListenerBase DestClientInfo
        {
            get
            {
                return this.m_DestClientInfo;
            }            
        }

        /// <summary>
        /// 是否直接打开聊天框
        /// </summary>
        public bool OpenFormOnReceiveMsg
        {
            get
            {
                return chkOpenFormOnReceiveMsg.Checked;
            }
            set
            {
                chkOpenFormOnReceiveMsg.Checked = value;
            }
        }

        /// <summary>
        /// 加载聊天的基本信息到当前的UI窗体
        /// </summary>
        /// <param name="CurChatInfo"></param>
        private bool LoadUserChatInfoToUI(WFPUserChatInfo CurChatInfo)
        {
            // Rebuilds the whole history text from every entry on each call, so the work grows
            // with the history length. It returns false after logging if anything throws; none of
            // the callers here check the result.
            string ChatMessageToUI = "", TemDestName = "";

            try
            {
                //加载聊天记录
                rtbChatHistoryInfo.Text = "";
                foreach (WFPChatDetailInfo ChatRes in CurChatInfo.ChatDetail)
                {
                    ChatMessageToUI = "";
                    TemDestName = "";
                    // The display name for the other user comes from the same lower-cased
                    // dictionary lookup as the title, falling back to the login ID.
                    if (WFPClientUIControl.AllUserIDNameDict.ContainsKey(CurChatInfo.DestClientInfo.UserLoginID.ToLower()))
                        TemDestName = WFPClientUIControl.AllUserIDNameDict[CurChatInfo.DestClientInfo.UserLoginID.ToLower()];
                    else
                        TemDestName = CurChatInfo.DestClientInfo.UserLoginID;
                    // Received entries show the other client's ClientName; sent entries show this
                    // machine's name. Times use 24-hour HH:mm:ss with no date.
                    if (ChatRes.IsSendToOther == false)
                    {
                        ChatMessageToUI = TemDestName + "在 " + CurChatInfo.DestClientInfo.ClientName + " "
                            + ChatRes.ChatTime.ToString("HH:mm:ss") + " 发送给我的信息:" + ChatRes.ChatContent;
                    }
                    else 
                    {
                        ChatMessageToUI = "我在 " + Environment.MachineName.ToString() + " " + ChatRes.ChatTime.ToString("HH:mm:ss") + " 发送给" + TemDestName + "的消息:" + ChatRes.ChatContent;

                    }
                    // Entries are joined with "\r" and no leading separator. For example, entries
                    // A then B give "A\rB".
                    if(rtbChatHistoryInfo.Text == "")
                         rtbChatHistoryInfo.Text = ChatMessageToUI;
                   else rtbChatHistoryInfo.Text = rtbChatHistoryInfo.Text + "\r" + ChatMessageToUI;
                }
                return true;
            }
            catch (Exception ex)
            {
                EventLoggerFactory.CurFactory.FirstEventLogger.LogEvent(ex);
                return false;
            }
        }

        /// <summary>
        /// 发送到对方的信息
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnSendMessage_Click(object sender, EventArgs e)
        {
            try
            {
                // With no proxy or no server login, the send button is disabled; nothing in this
                // form turns it back on.
                if (m_CurWFPClientProxy == null || m_CurWFPClientProxy.IsLoginWFPServer == false)
                {
                    MessageBox.Show("服务器连接已经中断,请稍后再试", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Warning);
                    btnSendMessage.Enabled = false;
                    return;
                }
                // Both tests only reject empty text, so whitespace-only messages are sent.
                if (this.txtCurrentChat.Text == "" || this.txtCurrentChat.Text.ToString() == String.Empty)
                {
                    MessageBox.Show("消息不能为空", Application.ProductName, MessageBoxButtons.OK, MessageBoxIcon.Information);
                    return;
                }

                //发送消息到对方
                m_CurWFPClientProxy.NotifyOtherClient(m_DestClientInfo, EnumNotifyType.MessageText, txtCurrentChat.Text, this.Font);
                // The message is recorded only after NotifyOtherClient returns. If that call
                // throws, the text stays in the input box and the history is unchanged.
                m_CurUserChatInfo.AddChatMessage(txtCurrentChat.Text);
                LoadUserChatInfoToUI(m_CurUserChatInfo);    //加载聊天记录
                // The input is cleared only after a send that did not throw.
                txtCurrentChat.Text = "";
            }
            catch (Exception ex)
            {
                EventLoggerFactory.CurFactory.FirstEventLogger.LogEvent(ex);
                return;
            }
        }

        /// <summary>
        /// 退出窗体
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnExit_Click(object sender, EventArgs e)
        {
            this.Close();
        }
       
        /// <summary>
        /// 清除聊天历史记录
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void btnClearHistory_Click(object sender, EventArgs e)
        {
            try
            {
                // The display is cleared first, then the shared chat info. Any failure is
                // swallowed without logging, so the two can disagree.
                this.rtbChatHistoryInfo.Text = "";
                m_CurUserChatInfo.ClearChatMessage();
            }
            catch
            {

            }
        }

        /// <summary>
        /// 当窗体关闭的时候,注销当前窗体接收消息的事件和聊天列表
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void frmWFPUserChat_FormClosing(object sender, FormClosingEventArgs e)
        {
            // Nothing is unsubscribed when no proxy was given.
            if (m_CurWFPClientProxy == null)
                return;
            if (m_CurUserChatInfo.SrcClientInfo is WFPClientProxy)
            {
                WFPClientProxy CurClientProxy = m_CurUserChatInfo.SrcClientInfo as WFPClientProxy;
                // A newly built delegate with the same target and method matches the one added
                // earlier, so -= removes it.
                CurClientProxy.OnSimpleNotifyArrive -= new SimpleNotifyEventHandler(CurWFPClientProxy_OnSimpleNotifyArrive);
            }
        }

        /// <summary>
        /// 当收到此用户的消息就开始聊天状态发生变化
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void chkOpenFormOnReceiveMsg_CheckedChanged(object sender, EventArgs e)
        {
            // Reports the new checkbox state to listeners. It also fires when the
            // OpenFormOnReceiveMsg setter changes the value.
            if (OnChatSettingChanged != null)
                OnChatSettingChanged(this, chkOpenFormOnReceiveMsg.Checked);
        }

        /// <summary>
        /// 当前文本聊天窗体的快捷按键
        /// </summary>
        /// <param name="sender"></param>
        /// <param name="e"></param>
        private void txtCurrentChat_KeyUp(object sender, KeyEventArgs e)
        {
            //当是Ctrl+Enter的时候,发送消息
            if (e.Control && e.KeyCode == Keys.Return)
            {
                // Ctrl+Enter runs the same checks and send path as the button, using the key event
                // args as its EventArgs.
                btnSendMessage_Click(sender, e);
            }
        }        
    }
}
