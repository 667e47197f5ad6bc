/*
 * Wraps small WinForms operations in try/catch blocks that discard any exception: setting text,
 * setting the enabled state, showing a form and clearing a list view. A failed UI update is
 * therefore dropped without notice. The class also finds this machine's host name and first IPv4
 * address. It also builds a ServerObjectInfo and returns null when its ServerObjectID is empty.
 */
using System;
using System.Windows.Forms;
using System.Net;
using IXVOTEC.MSRP.SystemConfig;

namespace IXVOTEC.MSRP.WFPClient
{
    /// <summary>
    /// 客户端支持类，包括
    /// GetClientMachineInfo：获得客户端机器信息
    /// GetRemotingServerInfo：获得匹配服务端类
    /// ClearListViewItem：清空列表项
    /// </summary>
    public static class WFPClientSupport
    {
        /// <summary>
        /// Any exception, such as one raised by access from a non-UI thread, is swallowed, and the
        /// label keeps its old text.
        /// </summary>
        internal static void SetControlText(ToolStripLabel tslbl, string strText)
        {
            try
            {
                tslbl.Text = strText;
            }
            catch { }
        }
        internal static void SetControlEnabled(Control DestCtrl, bool bEnabled)
        {
            try
            {
                DestCtrl.Enabled = bEnabled;
            }
            catch { }
        }
        internal static void SetControlText(Control DestCtrl, string strText)
        {
            try
            {
                DestCtrl.Text = strText;
            }
            catch { }
        }
        /// <summary>
        /// 当前的窗体显示，克服当前的一些跨线程调用
        /// </summary>
        public static void ShowForm(Form DestForm,Form ParentForm)
        {
            try
            {
                // An exception while showing the form, for example because it has been disposed,
                // is swallowed, so the form simply does not appear.
                DestForm.Show(ParentForm);
            }
            catch { }
        }

        /// <summary>
        /// 因为addresslist有多个 所以只能用for来取得本机ip
        /// </summary>
        public static bool GetClientMachineInfo(out string ClientMachineName, out string ClientMachineIP)
        {
            try
            {
                ClientMachineName = Dns.GetHostName();//先取得客户端机器名，进而取得本机Ip
                ClientMachineIP = "";
                // The host name is resolved back to its addresses, and the first IPv4 entry is
                // taken; IPv6 entries are passed over.
                IPHostEntry localHost = Dns.GetHostEntry(ClientMachineName);
                foreach (IPAddress ipAddress in localHost.AddressList)
                {
                    if (ipAddress.AddressFamily == System.Net.Sockets.AddressFamily.InterNetwork)
                    {
                        ClientMachineIP = ipAddress.ToString();
                        break;
                    }
                }
                // True is returned even when no IPv4 address exists, and the IP is then an empty
                // string.
                return true;
            }
            catch (Exception ex)
            {
                // On a DNS error, both outputs become empty strings and false is returned.
                ClientMachineName = "";
                ClientMachineIP = "";
                return false;
            }
        }
        /// <summary>
        /// 得到当前类的服务化的.Net Remoting类信息
        /// </summary>
        internal static ServerObjectInfo GetRemotingServerInfo(string GroupCode, string MineCode, string ServerObjectName)
        {
            try
            {
                ServerObjectInfo TempInfo = new ServerObjectInfo(GroupCode, MineCode, ServerObjectName);
                // An empty ServerObjectID is treated as not found, giving null just as a
                // constructor exception does.
                if (TempInfo.ServerObjectID != "")
                    return TempInfo;
                return null;
            }
            catch (Exception ex)
            {
                return null;
            }
        }
        /// <summary>
        /// 清空列表项
        /// </summary>
        /// <param name="lvwDest"></param>
        internal static void ClearListViewItem(ListView lvwDest)
        {
            try
            {
                lvwDest.Items.Clear();
            }
            catch { }
        }
    }
}
