/*
 * Shows a read-only table of recent work-face operations. ShowMeForm creates the form and hands it
 * the caller's dictionary of status updates, each keyed to the client that sent it. It fills the
 * list view once and shows the form modeless over the parent. Each entry becomes one row of time,
 * user login ID, work-face name and an action label chosen from the update type.
 */
using System.Collections.Generic;
using System.Drawing;
using System.Windows.Forms;
using System.Runtime.Remoting;
using SubSystems.SubSystemManager;
using IXVOTEC.MSRP.ServerCommon;
using IXVOTEC.MSRP.SystemConfig;
using ESRI.ArcGIS.Geodatabase;
using ESRI.ArcGIS.Geometry;
using ESRI.ArcGIS.Carto;
using IXVOTEC.MSRP.WFPCommon;
using IXVOTEC.MSRP.MetadataLib;

namespace IXVOTEC.MSRP.WFPClient
{
    /// <summary>
    /// 显示工作面最近操作日志
    /// </summary>
    public class frmWorkFaceRecentOpLog : Form
    {
        #region 变量申明
        /// <summary>
        /// The caller's dictionary, used as given. Rows follow its enumeration order, and later
        /// changes to it are not reflected in the open form.
        /// </summary>
        Dictionary<WorkFaceStatusUpdateArgs, WFPListenerBase> m_DicWorkFaceOpLog = null;
        #endregion 

        private ListView lvWorkFaceOpLog;
        private ColumnHeader columnHeader1;
        private ColumnHeader columnHeader2;
        private ColumnHeader columnHeader3;
        private ColumnHeader columnHeader4;
        private System.ComponentModel.IContainer components = null;

        public frmWorkFaceRecentOpLog()
        {
            InitializeComponent();

            
        }

        /// <summary>
        /// Use this instead of the constructor plus Show. The constructor alone leaves
        /// m_DicWorkFaceOpLog null, and LoadWorkFaceOpLogToListView would then throw.
        /// </summary>
        public static void ShowMeForm(Dictionary<WorkFaceStatusUpdateArgs, WFPListenerBase> DicWorkFaceOpLog, Form ParentForm)
        {
            
            frmWorkFaceRecentOpLog frm = new frmWorkFaceRecentOpLog();
            frm.m_DicWorkFaceOpLog = DicWorkFaceOpLog;
            frm.LoadWorkFaceOpLogToListView();
            frm.Show(ParentForm);
            
        }

        /// <summary>
        /// 加载工作面操作的历史记录
        /// </summary>
        private void LoadWorkFaceOpLogToListView()
        {
            Dictionary<WorkFaceStatusUpdateArgs, WFPListenerBase>.Enumerator enumerator = m_DicWorkFaceOpLog.GetEnumerator();
            while (enumerator.MoveNext())
            {
                string Name = enumerator.Current.Value.UserLoginID;
                // The time part uses a hyphen between hour and minute rather than a colon.
                string Time = enumerator.Current.Key.SendTime.ToString("yyyy-MM-dd HH-mm");
                string WorkFace = enumerator.Current.Key.WorkFaceBaseInfo.WorkFaceName;
                string Behavior = "";
                // Update types not listed here leave Behavior empty; the row is still added with a
                // blank action column.
                switch (enumerator.Current.Key.WorkFaceStatusUpdateType)
                {
                    case EnumWorkFaceStatusUpdateType.WorkFaceEffectiveCheckIndexAdded:
                        Behavior = "录入推进日志";
                        break;
                    case EnumWorkFaceStatusUpdateType.WorkFaceCreated:
                        Behavior = "新建工作面";
                        break;
                    case EnumWorkFaceStatusUpdateType.CoalFeceDrillingCreated:
                        Behavior = "新建钻孔";
                        break;
                    case EnumWorkFaceStatusUpdateType.CoalFeceIndexAdded_WarningHasBuild:
                        Behavior = "录入指标并预警";
                        break;
                    case EnumWorkFaceStatusUpdateType.CoalFeceIndexAdded_WarningHasNOTBuild:
                        Behavior = "录入指标但未预警";
                        break;
                    case EnumWorkFaceStatusUpdateType.CoalFeceIndexAdded:
                        Behavior = "关联指标到工作面";
                        break;
                }
                // The order must match the four column headers: time, user, work face, action.
                string[] valueArray = new string[] { Time, Name, WorkFace, Behavior };

                ListViewItem lvi = new ListViewItem(valueArray);
                lvWorkFaceOpLog.Items.Add(lvi);

            }
        }

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            this.lvWorkFaceOpLog = new System.Windows.Forms.ListView();
            this.columnHeader1 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader2 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader3 = new System.Windows.Forms.ColumnHeader();
            this.columnHeader4 = new System.Windows.Forms.ColumnHeader();
            this.SuspendLayout();
            // 
            // lvWorkFaceOpLog
            // 
            this.lvWorkFaceOpLog.Columns.AddRange(new System.Windows.Forms.ColumnHeader[] {
            this.columnHeader1,
            this.columnHeader2,
            this.columnHeader3,
            this.columnHeader4});
            this.lvWorkFaceOpLog.Dock = System.Windows.Forms.DockStyle.Fill;
            this.lvWorkFaceOpLog.GridLines = true;
            this.lvWorkFaceOpLog.Location = new System.Drawing.Point(0, 0);
            this.lvWorkFaceOpLog.Name = "lvWorkFaceOpLog";
            this.lvWorkFaceOpLog.Size = new System.Drawing.Size(509, 435);
            this.lvWorkFaceOpLog.TabIndex = 0;
            this.lvWorkFaceOpLog.UseCompatibleStateImageBehavior = false;
            this.lvWorkFaceOpLog.View = System.Windows.Forms.View.Details;
            // 
            // columnHeader1
            // 
            this.columnHeader1.Text = "操作时间";
            this.columnHeader1.Width = 85;
            // 
            // columnHeader2
            // 
            this.columnHeader2.Text = "操作用户名";
            this.columnHeader2.Width = 106;
            // 
            // columnHeader3
            // 
            this.columnHeader3.Text = "操作工作面";
            this.columnHeader3.Width = 95;
            // 
            // columnHeader4
            // 
            this.columnHeader4.Text = "操作行为";
            this.columnHeader4.Width = 189;
            // 
            // frmWorkFaceRecentOpLog
            // 
            this.AutoScaleDimensions = new System.Drawing.SizeF(6F, 12F);
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.Font;
            this.ClientSize = new System.Drawing.Size(509, 435);
            this.Controls.Add(this.lvWorkFaceOpLog);
            this.Name = "frmWorkFaceRecentOpLog";
            this.Text = "工作面最近操作日志";
            this.ResumeLayout(false);
        }
    }
}
