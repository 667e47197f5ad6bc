/*
 * Exposes icons stored in the assembly's ResourceClient resources as Bitmap properties. One
 * ResourceManager is created on first use, and each property fetches its image by resource name on
 * every read.
 */
using System.Drawing;
using System.Resources;

namespace IXVOTEC.MSRP.WFPClient
{
    /// <summary>
    /// 客户端图标资源
    /// </summary>
    internal class ResourceClient
    {
        private static ResourceManager m_ResourceManager;

        private static ResourceManager ResourceManager
        {
            get
            {
                // Created lazily, then reused by every property.
                if (m_ResourceManager == null)
                    m_ResourceManager = new ResourceManager("IXVOTEC.MSRP.WFPClient.ResourceClient", typeof(ResourceClient).Assembly);
                return m_ResourceManager;
            }
        }

        /// <summary>
        /// GetObject returns null for a missing name, and the cast passes that null through.
        /// </summary>
        internal static Bitmap Delete1 { get { return (Bitmap)ResourceManager.GetObject("Delete1"); } }
        internal static Bitmap Inquire { get { return (Bitmap)ResourceManager.GetObject("Inquire"); } }
        internal static Bitmap clock { get { return (Bitmap)ResourceManager.GetObject("clock"); } }
        internal static Bitmap 指标 { get { return (Bitmap)ResourceManager.GetObject("指标"); } }
    }
}
