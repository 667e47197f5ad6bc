/*
 * Registers or reuses a .NET Remoting receiving channel that the server uses to call back into a
 * client, and reports the channel's real port and name. The channel name joins the client name,
 * the subsystem ID and the upper-cased protocol. A second call with the same three values
 * therefore finds the channel already registered instead of creating another.
 */
using System;
using System.Collections;
using System.Runtime.Remoting.Channels;
using System.Runtime.Remoting.Channels.Http;
using System.Runtime.Remoting.Channels.Tcp;
using System.Runtime.Serialization.Formatters;

namespace IXVOTEC.MSRP.ServerCommon
{
    /// <summary>
    /// .Net Remoting 服务的公用方法
    /// </summary>
    public static class ServerCommonUtil
    {
        /// <summary>
        /// 注册客户端的双向通道（服务器通过它回调客户端），每个客户机、子系统、协议一个。
        /// 已经注册过时返回已有的通道。
        /// </summary>
        /// <param name="Protocol">TCP 或 HTTP</param>
        /// <param name="ClientPort">回调端口，0 表示由系统分配</param>
        public static bool RegisterClientChannel(string ClientName, short SubSystemID, string Protocol, int ClientPort,
            out int ChannelPort, out string ChannelName)
        {
            // Upper-casing makes "tcp" and "TCP" give the same name: client "PC1", subsystem 3 and
            // "tcp" give "PC1_3_TCP".
            ChannelName = ClientName + "_" + SubSystemID.ToString() + "_" + Protocol.ToUpper();
            IChannelReceiver channel = ChannelServices.GetChannel(ChannelName) as IChannelReceiver;
            if (channel == null)
            {
                BinaryServerFormatterSinkProvider serverProvider = new BinaryServerFormatterSinkProvider();
                serverProvider.TypeFilterLevel = TypeFilterLevel.Full;
                BinaryClientFormatterSinkProvider clientProvider = new BinaryClientFormatterSinkProvider();
                IDictionary props = new Hashtable();
                props["name"] = ChannelName;
                // With port 0 the system picks a free port, and the port actually used is read
                // back later from the channel's URL.
                props["port"] = ClientPort;
                // Any protocol other than HTTP, in any letter case, gets a TCP channel.
                if (Protocol.ToUpper() == "HTTP")
                    channel = new HttpChannel(props, clientProvider, serverProvider);
                else
                    channel = new TcpChannel(props, clientProvider, serverProvider);
                ChannelServices.RegisterChannel(channel, false);
            }
            //通道地址形如 tcp://host:port/uri
            ChannelPort = new Uri(channel.GetUrlsForUri("x")[0]).Port;
            // The result is true on both the new-channel and the reused-channel path.
            return true;
        }
    }
}
