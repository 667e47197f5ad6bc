/*
 * Edits one user's monitoring-data receive settings (a KJAReceiveSetting) and saves them to the
 * database. On Load the form reloads the setting by login ID, copies it into the controls and only
 * then sets m_IsUIFinished. Click and change handlers copy control values into that object and
 * mostly set m_IsUpdate. OK copies every control into it again, attaches the marker symbol and
 * saves only when m_IsUpdate is true. The receive interval is stored as 1, 2, 4 or 6 times
 * GetSampleInterv(), and a ComboBox subclass maps two fixed state texts to EnumWorkFaceState.
 */
using System;
using System.Windows.Forms;

using ESRI.ArcGIS.Display;
using ESRI.ArcGIS.Carto;

using IXVOTEC.MSRP.BaseCommandAndTool;

using IXVOTEC.MSRP.MapLayerManagerLib;

using IXVOTEC.MSRP.MetadataLib;

using IXVOTEC.MSRP.SubSystemManagerLib;

namespace IXVOTEC.MSRP.WFPClient
{
    public partial class frmKJAClientSetting : Form
    {
        #region 类变量，构造函数
        //监测管理系统地实时数据接收设置类
        private KJAReceiveSetting m_KJAReceiveDataSetting = null;

        //当前的登陆用户ID
        string m_UserLoginID = string.Empty;

       //操作界面是否已经完成了初始化
        private bool m_IsUIFinished = false;
        //监测监控系统的数据格式是否有更新,如果有就实时更新到数据库中
        private bool m_IsUpdate = false;

        //在地图显示传感器的符号
        private ISimpleMarkerSymbol m_TempSimpleMarkerSymbol = new SimpleMarkerSymbolClass();

        public frmKJAClientSetting()
        {
            InitializeComponent();
        }

        /// <summary>
        /// The object passed in only gets the login ID here; KJAClientSetting_Load later replaces
        /// m_KJAReceiveDataSetting with a fresh copy read from the database for the same user.
        /// </summary>
        public frmKJAClientSetting(string pUserLoginID, KJAReceiveSetting CurKJAReceiveDataSetting)
        {
            InitializeComponent();
            m_KJAReceiveDataSetting = CurKJAReceiveDataSetting;

            this.m_UserLoginID = pUserLoginID;
            m_KJAReceiveDataSetting.UserLoginID = pUserLoginID;

        }

        /// <summary>
        /// After the form has loaded, this returns the object read from the database in Load, not
        /// the one given to the constructor. It holds the edited values even when OK did not save
        /// them.
        /// </summary>
        public KJAReceiveSetting KJAReceiveDataSetting
        {
            get { return m_KJAReceiveDataSetting; }
        }

        #endregion
        #region UI操作事件
        /// <summary>
        /// 设置数据接收频率选项卡中的数据
        /// </summary>
        private void DataReceiveRadio_Click(object sender, EventArgs e)
        {
            //Value :服务器原始采样频率
            //Value:数据频率(2倍,4倍,6倍)
            if (rdbOriginal.Checked)
                m_KJAReceiveDataSetting.ReceiveDataRadio = KJAReceiveSetting.GetSampleInterv();
            // The checks are not exclusive, so the last checked button wins. Example: with a
            // sample interval of 5, rdb4Radio gives ReceiveDataRadio = 20.
            if (rdb2Radio.Checked)
                m_KJAReceiveDataSetting.ReceiveDataRadio = 2 * KJAReceiveSetting.GetSampleInterv();
            if (rdb4Radio.Checked)
                m_KJAReceiveDataSetting.ReceiveDataRadio = 4 * KJAReceiveSetting.GetSampleInterv();
            if (rdb6Radio.Checked)
                m_KJAReceiveDataSetting.ReceiveDataRadio = 6 * KJAReceiveSetting.GetSampleInterv();
            m_IsUpdate = true;
        }

        private void btnCancel_Click(object sender, EventArgs e)
        {
            this.Close();
        }

        private void btnOk_Click(object sender, EventArgs e)
        {
            // The segment control goes to AverageDataQuerySegment and the average/max/min control
            // goes to AverageDataQueryTime. Match these to the same pairs in Load when changing
            // either one.
            m_KJAReceiveDataSetting.AverageDataQuerySegment = Convert.ToInt32(numTimeSegmentSetting.Value);
            m_KJAReceiveDataSetting.RealDataQuerySegment = Convert.ToInt32(numRealData.Value);
            m_KJAReceiveDataSetting.HistoryDataQuerySegment = Convert.ToInt32(numHistoryData.Value);
            m_KJAReceiveDataSetting.AverageDataQueryTime = Convert.ToInt32(numAverageMaxMin.Value);

            // The button's display text is stored as the grouping value, and Load compares against
            // that same text. Changing the Text of either radio button makes stored values no
            // longer match.
            if (rdbSensorFace.Checked)
            {
                //管理量分组设置（传感器类型，所属工作面）
                m_KJAReceiveDataSetting.ListVGroupBy = Convert.ToString(rdbSensorFace.Text);
            }
            if (rdbSensorType.Checked)
            {
                //管理量分组设置（传感器类型，所属工作面）
                m_KJAReceiveDataSetting.ListVGroupBy = this.rdbSensorType.Text.ToString();
            }

            // The interval is recomputed from the checked radio even though the click handlers
            // already set it, so the saved value follows the final UI state.
            if (rdbOriginal.Checked)
            {
                m_KJAReceiveDataSetting.ReceiveDataRadio = KJAReceiveSetting.GetSampleInterv();
            }
            if (rdb2Radio.Checked)
            {
                m_KJAReceiveDataSetting.ReceiveDataRadio = 2 * KJAReceiveSetting.GetSampleInterv();
            }
            if (rdb4Radio.Checked)
            {
                m_KJAReceiveDataSetting.ReceiveDataRadio = 4 * KJAReceiveSetting.GetSampleInterv();
            }
            if (rdb6Radio.Checked)
            {
                m_KJAReceiveDataSetting.ReceiveDataRadio = 6 * KJAReceiveSetting.GetSampleInterv();
            }

           m_KJAReceiveDataSetting.SimpleMarkerSymbol = m_TempSimpleMarkerSymbol;

           // Without a flagged change nothing is written to the database, but the in-memory object
           // still keeps the values assigned above.
           if (m_IsUpdate)
           {
               m_KJAReceiveDataSetting.SaveToDB();
           }
            this.Close();
        }

        private void DataReceiveRadio_CheckedChanged(object sender, EventArgs e)
        {
            //Value :服务器原始采样频率
            //Value:数据频率(2倍,4倍,6倍)
            if (rdbOriginal.Checked)
                m_KJAReceiveDataSetting.ReceiveDataRadio = KJAReceiveSetting.GetSampleInterv();
            if (rdb2Radio.Checked)
                m_KJAReceiveDataSetting.ReceiveDataRadio = 2 * KJAReceiveSetting.GetSampleInterv();
            if (rdb4Radio.Checked)
                m_KJAReceiveDataSetting.ReceiveDataRadio = 4 * KJAReceiveSetting.GetSampleInterv();
            if (rdb6Radio.Checked)
                m_KJAReceiveDataSetting.ReceiveDataRadio = 6 * KJAReceiveSetting.GetSampleInterv();
            m_IsUpdate = true;
        }

        private void SensorGroupBy_Click(object sender, EventArgs e)
        {
            //存储到(传感器类型，所属工作面)
            if (rdbSensorType.Checked)
                m_KJAReceiveDataSetting.ListVGroupBy = rdbSensorType.Text;
            if (rdbSensorFace.Checked)
                m_KJAReceiveDataSetting.ListVGroupBy = rdbSensorFace.Text;
        }

        /// <summary>
        /// Runs only on a click. Typed values reach the setting only through btnOk_Click, which
        /// reads all four controls again.
        /// </summary>
        private void numRealData_Click(object sender, EventArgs e)
        {
            m_KJAReceiveDataSetting.RealDataQuerySegment = Convert.ToInt32(numRealData.Value);
        }

        private void numHistoryData_Click(object sender, EventArgs e)
        {
            m_KJAReceiveDataSetting.HistoryDataQuerySegment = Convert.ToInt32(numHistoryData.Value);
        }

        private void numAverageMaxMin_Click(object sender, EventArgs e)
        {
            m_KJAReceiveDataSetting.AverageDataQueryTime = Convert.ToInt32(numAverageMaxMin.Value);
        }

        private void numTimeSegmentSetting_Click(object sender, EventArgs e)
        {
            m_KJAReceiveDataSetting.AverageDataQuerySegment = Convert.ToInt32(numTimeSegmentSetting.Value);
        }

        private void btnSensorViewOption_Click(object sender, EventArgs e)
        {
            //点击监控监测地图传感的可视化符号按钮，弹出相应的符号显示设置
            //判断其是否有默认生成的符号，如果没有则手动新建一个符号
            if (m_TempSimpleMarkerSymbol == null)
            {
                //默认生成监测传感器系统的可视符号
                ISimpleMarkerSymbol pTempSimbol = new SimpleMarkerSymbolClass();
                // Builds the default symbol: a diamond of size 10 with RGB colour (255, 0, 128).
                IRgbColor tempColor = new RgbColorClass();
                tempColor.Red = 255;
                tempColor.Blue = 128;
                tempColor.Green = 0;
                pTempSimbol.Color = tempColor;
                pTempSimbol.Size = 10;
                pTempSimbol.Style = esriSimpleMarkerStyle.esriSMSDiamond;
                m_TempSimpleMarkerSymbol = pTempSimbol;
            }


            // The cast uses 'as', so a result that is not an ISimpleMarkerSymbol leaves the field
            // null. The next click then rebuilds the default symbol before editing.
            m_TempSimpleMarkerSymbol =
                frmMarkerSymbolEditor.EditSymbol(m_TempSimpleMarkerSymbol) as ISimpleMarkerSymbol;

            m_IsUpdate = true;

        }
        /// <summary>
        /// 设置选项发生改变时,相应的变量也相应的发生改变
        /// </summary>
        private void SettingItem_SelectedIndexChanged(object sender, System.EventArgs e)
        {
            // Load sets the numeric values and radio buttons, which raises these events. This
            // guard keeps those programmatic changes from counting as user edits.
            if (m_IsUIFinished)
                m_IsUpdate = true;
        }

        /// <summary>
        /// 打开对话框时就进行自动的相应的变量初始化
        /// </summary>
        private void KJAClientSetting_Load(object sender, EventArgs e)
        {
            //加载当前的监测监控系统的数据状态
            m_KJAReceiveDataSetting = (KJAReceiveSetting)KJAReceiveSetting.GetSettingFromDB(m_UserLoginID);
            // The numeric assignments below go through NumericUpDown.Value, which throws
            // ArgumentOutOfRangeException outside 0–24 (0–1440 for the segment control). The
            // stored values must stay in these ranges.
            m_TempSimpleMarkerSymbol = m_KJAReceiveDataSetting.SimpleMarkerSymbol;

            numTimeSegmentSetting.Value = Convert.ToInt32(m_KJAReceiveDataSetting.AverageDataQuerySegment);
            numRealData.Value = Convert.ToInt32(m_KJAReceiveDataSetting.RealDataQuerySegment);
            numHistoryData.Value = Convert.ToInt32(m_KJAReceiveDataSetting.HistoryDataQuerySegment);
            numAverageMaxMin.Value = Convert.ToInt32(m_KJAReceiveDataSetting.AverageDataQueryTime);

            // If the stored interval matches none of the four multiples, none of these buttons is
            // checked here. If GetSampleInterv() returns 0, all four tests match and rdb6Radio
            // ends up checked.
            if (m_KJAReceiveDataSetting.ReceiveDataRadio == KJAReceiveSetting.GetSampleInterv())
            {
                //服务器频率设置: 原始频率
                this.rdbOriginal.Checked = true;
            }
            if (m_KJAReceiveDataSetting.ReceiveDataRadio == 2 * KJAReceiveSetting.GetSampleInterv())
            {
                //服务器频率设置: 原始频率的二分之一
                this.rdb2Radio.Checked = true;
            }
            if (m_KJAReceiveDataSetting.ReceiveDataRadio == 4 * KJAReceiveSetting.GetSampleInterv())
            {
                //服务器频率设置: 原始频率的四分之一
                this.rdb4Radio.Checked = true;
            }
            if (m_KJAReceiveDataSetting.ReceiveDataRadio == 6 * KJAReceiveSetting.GetSampleInterv())
            {
                //服务器频率设置: 原始频率的六分之一
                this.rdb6Radio.Checked = true;
            }

            // An exact string comparison with the radio text. Any other stored value leaves both
            // grouping buttons as the designer set them.
            if (m_KJAReceiveDataSetting.ListVGroupBy == rdbSensorType.Text)
            {
                //传感器分组设置今如何显示：类型
                this.rdbSensorType.Checked = true;
            }
            if (m_KJAReceiveDataSetting.ListVGroupBy == rdbSensorFace.Text)
            {
                //传感器分组设置今如何显示：工作面
                this.rdbSensorFace.Checked = true;
            }
            m_IsUIFinished = true;//初始化完成

        }



        #endregion
    }
    /// <summary>
    /// 工作面状态下拉菜单控件。
    /// </summary>
    class CombolboxWKFaceState : System.Windows.Forms.ComboBox
    {
        #region 构造函数

        /// <summary>
        /// 构造函数
        /// </summary>
        public CombolboxWKFaceState()
        {
        }

        #endregion

        /// <summary>
        /// 初始化控件。
        /// </summary>
        public void FunInitControl()
        {
            // DropDownList limits the choice to the two items added below, and SelectedIndex 0
            // makes "正在工作" the initial state.
            this.DropDownStyle = System.Windows.Forms.ComboBoxStyle.DropDownList;
            this.Items.Clear();
            this.Items.Add("正在工作");
            this.Items.Add("已废弃");
            this.SelectedIndex = 0;
        }
        /// <summary>
        /// 返回工作面状态。
        /// </summary>
        public EnumWorkFaceState FunGetWKFaceState()
        {
            EnumWorkFaceState tempState;
            string tempText = this.Text;
            // Any text other than "正在工作", including an empty string, maps to
            // EnumWorkFaceState.Oblit.
            if (tempText == "正在工作")
            {
                tempState = EnumWorkFaceState.InWork;
            }
            else
            {
                tempState = EnumWorkFaceState.Oblit;
            }
            return tempState;
        }
    }


}
