/*
 * Declares the delegate types the client uses to hand work between components. They cover login
 * and logout notices, chat between online users, sensor readings, map-layer and work-face status
 * updates, and small UI setters that take a target control and the value to apply. None of them
 * holds logic. Each only fixes the signature that its handlers and callers must match.
 */
using System.Collections.Generic;
using System.Windows.Forms;
using IXVOTEC.MSRP.WFPCommon;
using IXVOTEC.MSRP.ServerCommon;
using IXVOTEC.MSRP.KJACommon;
namespace IXVOTEC.MSRP.WFPClient
{
   /// <summary>
   /// Takes and returns a ListViewItem, so the caller gets back whatever item the handler chooses
   /// to return.
   /// </summary>
   public delegate ListViewItem AddListViewItemDelegate(ListViewItem li);
   public delegate void AddOnlineUserInfoDelegate(WFPListenerBase CurClientInfo);
   public delegate void ChatToOtherDelegate(WFPListenerBase DestClientInfo, SimpleNotifyEventArgs args);
   public delegate void ChatUserLogoutDelegate(string UserLoginID);
   public delegate void ClearListViewItemDelegate(ListView lvwDest);
   public delegate void ClientLoginEventHandler(object sender, ClientLoginEventArgs args);
   public delegate void ClientSdeMapLayerUpdatedDelegate(ClientMapUpdatedArgs args);
   /// <summary>
   /// Sensor values come as a SortedList keyed by string, so handlers see them in key order.
   /// </summary>
   public delegate void KJASensorArriveDelegate(object sender, SortedList<string, KJSensorValueInfo> SensorValueList);
   /// <summary>
   /// Internal, unlike most of the others, so it can only be used inside this assembly; the meaning
   /// of its bool result is left to the handler.
   /// </summary>
   internal delegate bool LoadUserChatInfoToUIDelegate(WFPUserChatInfo CurChatInfo);
   public delegate void LoginInOutServerDelegate();
   public delegate void OtherClientTalkToMeDelegate(WFPListenerBase SrcClientInfo, SimpleNotifyEventArgs args);
   public delegate void RealDataArrivingForViewInGraphicsHandle(object sender, RealDataArrivingEventArgs e);
   public delegate void RemoteOnlineUserInfoDelegate(string UserLoginID, string ClientName);
   public delegate void SetControlEnabledDelegate(Control DestCtrl, bool bEnabled);
   public delegate void SetControlTextDelegate(Control DestCtrl, string strText);
   public delegate void SetToolStripLabelTextDelegate(ToolStripLabel tslbl, string strText);
   public delegate void ShowFormDelegate(Form DestForm, Form ParentForm);
   public delegate void LoadWorkFaceStatusDelegate(object sender, WorkFaceStatusUpdateArgs CurWorkFaceStateUpdateArgs);
   public delegate void UserChatSettingChangeDelegate(object sender, bool OpenFormOnReceiveMsg);
}
