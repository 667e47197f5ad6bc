/*
 * Defines what every platform command and tool must provide. A host reads the abstract caption,
 * name, bitmap and separator flag to build a toolbar button. On each click it calls SetHook to
 * pass in the map, the login ID and the owning form, and then calls CreateMore. Until SetHook
 * runs, the protected fields keep their null or empty defaults, so CreateMore depends on that call
 * order. BaseTool adds a toolbar opt-out and an icon resource number.
 */
using System;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;

namespace IXVOTEC.MSRP.BaseCommandAndTool
{
    /// <summary>
    /// 平台命令基类：宿主在执行命令前设置地图、登录用户与主窗口，然后调用 CreateMore。
    /// </summary>
    public abstract class BaseCommand
    {
        protected IMap m_pMap = null;
        protected string m_LoginID = "";
        protected Form m_ParentForm = null;

        /// <summary>
        /// 命令动作
        /// </summary>
        public abstract void CreateMore();
        /// <summary>
        /// 命令在工具条中的顺序
        /// </summary>
        public abstract int CmdIndex { get; }
        public abstract string Caption { get; }
        public abstract string ClassName { get; }
        public abstract string Name { get; }
        public abstract bool IsMutexWithOther { get; }
        /// <summary>
        /// 是否在此命令前加分隔符
        /// </summary>
        public virtual bool IsFlowSeparator
        {
            get { return false; }
        }
        public abstract Bitmap GetBitmap { get; }

        /// <summary>
        /// 宿主设置命令的运行环境
        /// </summary>
        public void SetHook(IMap Map, string LoginID, Form ParentForm)
        {
            // All three fields are overwritten on every call, so the same command object can be
            // hooked again before each run.
            m_pMap = Map;
            m_LoginID = LoginID;
            m_ParentForm = ParentForm;
        }
    }

    /// <summary>
    /// 平台工具基类（在地图上交互的命令）
    /// </summary>
    public abstract class BaseTool : BaseCommand
    {
        /// <summary>
        /// 图标的资源号，0 表示用 GetBitmap
        /// </summary>
        public virtual int Bitmap
        {
            get { return 0; }
        }
        /// <summary>
        /// 是否加入工具条
        /// </summary>
        public virtual bool IsAddToToolBar
        {
            get { return true; }
        }
    }
}
