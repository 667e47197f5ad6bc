/*
 * Defines a toolbar command that opens the base-indicator maintenance form for the logged-in user,
 * and an internal per-work-face model that loads its related data from the database.
 * GuiWKFaceBaseInfo's constructor first builds the indicator collection from the given ID list. It
 * then fills a log collection from one of two tables, chosen by work face type, and hands each log
 * object the indicator collection by reference. Later calls read or adjust those collections, and
 * classify the related tunnels by counting matching rows in the tunneling-face table. Database and
 * cast failures are swallowed throughout, leaving empty or partial collections rather than
 * throwing.
 */
using System;
using System.Collections;
using System.Drawing;
using System.Windows.Forms;
using ESRI.ArcGIS.Carto;
using ESRI.ArcGIS.Geometry;
using IXVOTEC.MSRP.WFPCommon;
using IXVOTEC.MSRP.ZipName;
using IXVOTEC.MSRP.SystemConfig;
using IXVOTEC.MSRP.BaseCommandAndTool;
using IXVOTEC.MSRP.SubSystemManager;

namespace IXVOTEC.MSRP.WFPClient
{
    /// <summary>
    /// Command entry for the host: fixed metadata, plus CreateMore, which passes the inherited
    /// m_LoginID to the maintenance form's static entry point.
    /// </summary>
    public class BaseGuiDefine:BaseCommand
    {
        #region ClassOverridePublicVars
        public override void CreateMore()
        {
            frmBaseGuiDefine.MaintainerBaseGuiInfo(m_LoginID);
        }

        public override int CmdIndex
        {
            get
            {
                return 1;
            }
        }

        public override string Caption
        {
            get
            {
                return "基础指标信息维护";
            }
        }

        public override string ClassName
        {
            get
            {
                return "BaseGuiDefine";
            }
        }

        public override string Name
        {
            get
            {
                return "BaseGuiDefine";
            }
        }

        public override bool IsMutexWithOther
        {
            get
            {
                return false;
            }
        }

        public override Bitmap GetBitmap
        {
            get
            {
                return WFPClientRes.基础指标定义;
            }
        }
        #endregion
    }

    /// <summary>
    /// Extends the work-face metadata with three SortedLists: indicator info keyed by indicator ID
    /// string, log records keyed by integer log ID, and the caller's related tunnel ID list. The
    /// tunnel list is kept by reference, so later changes the caller makes to it are seen here.
    /// </summary>
    internal class GuiWKFaceBaseInfo : MetadataLib.WorkFaceBaseInfo
    {
        private SortedList m_RelationGuiCol = new SortedList(0);
        private string m_strWKFaceID = "";
        private SortedList m_DugInfoCol = new SortedList(0);
        private SortedList m_RelationTunlIDCol = new SortedList(0);
        private bool m_IsSelectedWindTunl = true;
        private EnumGuiValueType m_CurGuiValueType = EnumGuiValueType.PrewarningResult;

        #region ClassConstructed
        /// <summary>
        /// FunGetGuiInfoCol reads the inherited m_WorkFaceCode and m_BeginWorkTime. The log loaders
        /// below receive m_RelationGuiCol by reference, so the indicator collection has to be built
        /// before they run.
        /// </summary>
        public GuiWKFaceBaseInfo(string strWKFaceID, SortedList RelationGuiIDCol, SortedList RelationTunlIDCol, EnumGuiValueType CurGuiValueType)
            : base(strWKFaceID)
        {
            this.m_RelationGuiCol = this.FunGetGuiInfoCol(RelationGuiIDCol, CurGuiValueType);
            this.m_strWKFaceID = strWKFaceID;
            this.m_RelationTunlIDCol = RelationTunlIDCol;
            this.m_CurGuiValueType = CurGuiValueType;

            // Coal roadway faces load from the dug-log table, filtered by the face ID. Every other
            // type loads from the coal main-log table, filtered by WorkFaceCode instead.
            if (this.WorkFaceType == MetadataLib.EnumWorkFaceType.CoalRoadway)
            {
                this.FunInitParameter(this.m_strWKFaceID);
            }
            else
            {
                this.FunInitPara2(this.WorkFaceCode);
            }
        }
        #endregion

        #region ClassVariable
        public SortedList ProGuiInfoCol
        {
            get
            {
                return this.m_RelationGuiCol;
            }
        }

        public SortedList ProDugInfoCol
        {
            get
            {
                return this.m_DugInfoCol;
            }
        }

        public SortedList ProRelationTunlCol
        {
            get
            {
                return this.m_RelationTunlIDCol;
            }
        }

        public bool ProSelectWindTunl
        {
            get
            {
                return this.m_IsSelectedWindTunl;
            }
            set
            {
                this.m_IsSelectedWindTunl = value;
            }
        }
        #endregion

        #region ClassPublicFunction
        /// <summary>
        /// Acts only on coal faces and casts each entry in m_DugInfoCol to GuiCoalLogInfo. Any
        /// exception ends the loop silently, and the entries before it stay changed.
        /// </summary>
        public void FunSetCoalDugTunnlType(EnumGuiWKFaceTunlState pItemTunnlType)
        {
            try
            {
                if (this.WorkFaceType == MetadataLib.EnumWorkFaceType.CoalFace)
                {
                    for (int i = 0; i < this.m_DugInfoCol.Count; i++)
                    {
                        ((GuiCoalLogInfo)this.m_DugInfoCol.GetByIndex(i)).ProWKFaceTunnlState = pItemTunnlType;
                    }
                }
                else
                {
                    return;
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Returns the first log, in ascending log-ID order, whose TotalLength is within 0.01 of
        /// the argument; for example 35.0 matches 35.004 but not 35.02. Returns null when nothing
        /// matches or an entry cannot be read.
        /// </summary>
        public IGuiDugInfo FunGetDugInfoByDugLenth(double DugLenth)
        {
            try
            {
                IGuiDugInfo pDugInfo = null;
                for (int i = 0; i < this.m_DugInfoCol.Count; i++)
                {
                    pDugInfo = (IGuiDugInfo)this.m_DugInfoCol.GetByIndex(i);
                    if (Math.Abs(pDugInfo.TotalLength - DugLenth) < 0.01)
                    {
                        return pDugInfo;
                    }
                }

                return null;
            }
            catch
            {
                return null;
            }
        }

        /// <summary>
        /// Collects the related tunnels that have a tunneling-face row coded with this face's ID
        /// plus the suffix "02"; non-coal faces get an empty list. Keys are positions in the
        /// related-tunnel list, so if only the second of three tunnels matches, the result is {1:
        /// its ID}. Each tunnel costs one database round trip.
        /// </summary>
        public SortedList FunGetWindTunlCol()
        {
            SortedList TunlWindCol = new SortedList(0);
            string strTunlID = "";

            if (this.m_WorkFaceType != MetadataLib.EnumWorkFaceType.CoalFace)
            {
                return TunlWindCol;
            }

            for (int i = 0; i < this.m_RelationTunlIDCol.Count; i++)
            {
                strTunlID = this.m_RelationTunlIDCol.GetByIndex(i).ToString();
                bool blnIsWindTunl = this.FunIsTunlIsWindTunl(strTunlID, this.m_strWKFaceID, "02");

                if (blnIsWindTunl == true)
                {
                    TunlWindCol.Add(i, strTunlID);
                }
            }

            return TunlWindCol;
        }

        /// <summary>
        /// Same as FunGetWindTunlCol but with the suffix "01". A tunnel can appear in both results
        /// if rows exist for both codes.
        /// </summary>
        public SortedList FunGetMachineTunlCol()
        {
            SortedList TunlWindCol = new SortedList(0);
            string strTunlID = "";

            if (this.m_WorkFaceType != MetadataLib.EnumWorkFaceType.CoalFace)
            {
                return TunlWindCol;
            }

            for (int i = 0; i < this.m_RelationTunlIDCol.Count; i++)
            {
                strTunlID = this.m_RelationTunlIDCol.GetByIndex(i).ToString();
                bool blnIsWindTunl = this.FunIsTunlIsWindTunl(strTunlID, this.m_strWKFaceID, "01");

                if (blnIsWindTunl == true)
                {
                    TunlWindCol.Add(i, strTunlID);
                }
            }

            return TunlWindCol;
        }
        #endregion

        #region ClassPirvateFunction
        /// <summary>
        /// Loads one DugLogInfoWithDugTimeAndGui per DugLogID row for the face, keyed by the
        /// object's DugLogID. A non-numeric ID, a duplicate key or any database error stops the
        /// loop silently, and the entries already added are kept.
        /// </summary>
        private void FunInitParameter(string strWKFaceID)
        {
            try
            {
                string strLayerName = ZipClassName.GetLayerFullName(EnumLayerName.GuiDugLogTable);
                System.Data.SqlClient.SqlConnection pSqlConnect = new System.Data.SqlClient.SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString);
                System.Data.SqlClient.SqlCommand pSqlCommand = pSqlConnect.CreateCommand();
                string pstrSQL = "SELECT DugLogID FROM " + strLayerName + " WHERE DugFaceID=@DugFaceID ORDER BY DugLogID";
                System.Data.SqlClient.SqlDataReader pDataReader;
                string pDugLogID = "";

                using (pSqlConnect)
                {
                    pSqlCommand.CommandText = pstrSQL;
                    pSqlCommand.Parameters.AddWithValue("@DugFaceID", strWKFaceID ?? "");
                    pSqlConnect.Open();
                    pDataReader = pSqlCommand.ExecuteReader();
                    while (pDataReader.Read())
                    {
                        pDugLogID = pDataReader["DugLogID"].ToString();
                        // m_RelationGuiCol is passed by ref, so if the constructor assigns to that
                        // parameter, this instance's indicator collection is replaced.
                        DugLogInfoWithDugTimeAndGui pItemInfo = new DugLogInfoWithDugTimeAndGui(Convert.ToInt32(pDugLogID), ref this.m_RelationGuiCol);

                        m_DugInfoCol.Add(pItemInfo.DugLogID, pItemInfo);
                    }

                    pSqlConnect.Close();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Mirrors FunInitParameter for the coal main-log table, creating GuiCoalLogInfo objects
        /// keyed by CoalLogID.
        /// </summary>
        private void FunInitPara2(string strWKFaceID)
        {
            try
            {
                string strLayerName = ZipClassName.GetLayerFullName(EnumLayerName.GuiCoalMainLogTable);
                System.Data.SqlClient.SqlConnection pSqlConnect = new System.Data.SqlClient.SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString);
                System.Data.SqlClient.SqlCommand pSqlCommand = pSqlConnect.CreateCommand();
                // The alias lets the read loop use the same DugLogID column name as
                // FunInitParameter.
                string pstrSQL = "SELECT CoalLogID AS DugLogID FROM " + strLayerName + " WHERE CoalFaceID=@CoalFaceID ORDER BY CoalLogID";
                System.Data.SqlClient.SqlDataReader pDataReader;
                string pDugLogID = "";

                using (pSqlConnect)
                {
                    pSqlCommand.CommandText = pstrSQL;
                    pSqlCommand.Parameters.AddWithValue("@CoalFaceID", strWKFaceID ?? "");
                    pSqlConnect.Open();
                    pDataReader = pSqlCommand.ExecuteReader();
                    while (pDataReader.Read())
                    {
                        pDugLogID = pDataReader["DugLogID"].ToString();
                        GuiCoalLogInfo pItemInfo = new GuiCoalLogInfo(Convert.ToInt32(pDugLogID), ref this.m_RelationGuiCol);

                        m_DugInfoCol.Add(pItemInfo.CoalLogID, pItemInfo);
                    }

                    pSqlConnect.Close();
                }
            }
            catch
            {
            }
        }

        /// <summary>
        /// Creates one WKFaceRelationGuidInfo per ID in the given list, stamped with the face's
        /// begin-work time. Keys are the ID strings, so they sort as text: IDs 9 and 10 come out as
        /// "10" then "9". A duplicate or non-numeric ID throws, and the catch discards everything
        /// built so far and returns an empty list.
        /// </summary>
        private SortedList FunGetGuiInfoCol(SortedList GuiIDCol, EnumGuiValueType CurGuiValueType)
        {
            try
            {
                SortedList GuiCol = new SortedList(0);
                string strGuiID = "";

                for (int i = 0; i < GuiIDCol.Count; i++)
                {
                    strGuiID = GuiIDCol.GetByIndex(i).ToString();
                    WKFaceRelationGuidInfo pItemGuiInfo = new WKFaceRelationGuidInfo(Convert.ToInt32(strGuiID), this.m_WorkFaceCode, CurGuiValueType);
                    pItemGuiInfo.ProDugStartDate = this.m_BeginWorkTime;
                    if (pItemGuiInfo != null)
                    {
                        GuiCol.Add(strGuiID, pItemGuiInfo);
                    }
                }

                return GuiCol;
            }
            catch
            {
                return new SortedList(0);
            }
        }

        /// <summary>
        /// True when the tunneling-face table has at least one row for this mine whose TunID is the
        /// tunnel and whose CoalTunID is the second argument followed by the type suffix. For face
        /// ID "A12" and suffix "02", the CoalTunID searched is "A1202". Any failure returns false.
        /// </summary>
        private bool FunIsTunlIsWindTunl(string strTunlID, string strWKFaceCode, string strTunlType)
        {
            try
            {
                string pLayerName = IXVOTEC.MSRP.ZipName.ZipClassName.GetLayerFullName(IXVOTEC.MSRP.ZipName.EnumLayerName.TunnelingFaceDBTable);
                System.Data.SqlClient.SqlConnection pSqlConnect = new System.Data.SqlClient.SqlConnection(MSRPBaseConfig.Instance.MSRPSdeDBConnString);
                System.Data.SqlClient.SqlCommand pSqlCommand = pSqlConnect.CreateCommand();
                string pstrSQL = "SELECT Count(*) AS pCout FROM " + pLayerName + " WHERE CoalTunID=@CoalTunID AND TunID=@TunID AND MineCode=@MineCode";
                int pDataCount = 0;

                using (pSqlConnect)
                {
                    pSqlCommand.CommandText = pstrSQL;
                    pSqlCommand.Parameters.AddWithValue("@CoalTunID", strWKFaceCode + strTunlType);
                    pSqlCommand.Parameters.AddWithValue("@TunID", strTunlID ?? "");
                    pSqlCommand.Parameters.AddWithValue("@MineCode", IXVOTEC.MSRP.ZipName.ZipClassName.MineCode ?? "");
                    pSqlConnect.Open();
                    pDataCount = (int)pSqlCommand.ExecuteScalar();
                    pSqlConnect.Close();
                }

                if (pDataCount > 0)
                {
                    return true;
                }
                else
                {
                    return false;
                }
            }
            catch
            {
                return false;
            }
        }
        #endregion 
    }
}
