namespace IXVOTEC.MSRP.MetadataLib
{
    /// <summary>
    /// 指标属性类型（指标表 PropertyType 列）。各模块对同一类型的不同叫法取同一个值。
    /// </summary>
    public enum EnumGuiPropertyType
    {
        //定量指标：数值，按临界值预警（集群指标，不取分级名称的指标）
        Quantitative = 0,
        /// <summary>
        /// Every alias below equals Quantitative (0). A switch can list only one of them, because
        /// duplicate case labels do not compile.
        /// </summary>
        定量指标 = 0,
        C = 0,
        ceShiZhi = 0,
        None = 0,
        Numerical = 0,
        Standalone = 0,
        DYNAMIC = 0,
        //定性指标：取量化分级值（因子指标，文字型，地质要素）
        Qualitative = 1,
        /// <summary>
        /// These are aliases of Qualitative (1). Code that tests == Qualitative treats every other
        /// stored value as quantitative.
        /// </summary>
        定性指标 = 1,
        P = 1,
        diZhiYaoSu = 1,
        STRING = 1,
        QulitativeGui = 1,
        STATIC = 1
    }

    /// <summary>
    /// 指标输入类型（指标表 InputType 列）
    /// </summary>
    public enum EnumGuiInputType
    {
        //文本框输入数值
        文本框输入 = 0,
        /// <summary>
        /// These are all aliases of 0, entering a number in a text box.
        /// </summary>
        TextBox = 0,
        Edit = 0,
        UserInput = 0,
        //下拉框选择量化分级
        数字下拉框选择 = 1,
        EnumMethod = 1
    }

    /// <summary>
    /// 指标数据录入控件类型
    /// </summary>
    public enum EnumGuiDateInpuType
    {
        /// <summary>
        /// ValueEdit equals TextBox, and ValueCombo equals ComboBox.
        /// </summary>
        TextBox = 0,
        ValueEdit = 0,
        ComboBox = 1,
        ValueCombo = 1
    }

    /// <summary>
    /// 指标用途类型（指标表 PurposeType 列）。煤巷掘进、采煤、石门三种用途的代码与工作面类型的代码相同。
    /// </summary>
    public enum EnumGuiPurposeType
    {
        //通用
        Both = 0,
        /// <summary>
        /// Warning and Else are the same general code 0, so GetCompatiblePurposeType treats them as
        /// Both.
        /// </summary>
        Warning = 0,
        Else = 0,
        //煤巷掘进工作面
        Digging = 1,
        //采煤工作面
        Extract = 2,
        //石门（岩巷）掘进工作面
        Cutter = 3,
        //监测系统指标
        Monitor = 4,
        //非监测系统指标
        NoMonitor = 5
    }

    /// <summary>
    /// 指标效用类型（指标表 EffectType 列）。效用类型决定指标是定性还是定量（WFPGuiBaseInfo.GetPropertyTypeByEffectType）：
    /// 1 空间状态类（定性），2 空间距离类（定量），3 特征值类（定量），其余代码（如 0 特征描述类）为定性。
    /// </summary>
    public enum EnumGuiEffectType
    {
        /// <summary>
        /// Only 1 to 3 are named here. Any other stored code still casts to this type without
        /// error.
        /// </summary>
        Positive = 1,
        Negative = 2,
        Median = 3
    }

    /// <summary>
    /// 指标空间维度类型（指标表 DimensionType 列）
    /// </summary>
    public enum EnumGuiDimensionType
    {
        Else = 0,
        //工作面上取一个值
        工作面指标 = 1,
        /// <summary>
        /// These are aliases of 1, one value per working face.
        /// </summary>
        Single = 1,
        SingleValue = 1,
        Simple = 1,
        WorkFace = 1,
        FaceGui = 1,
        //每个钻孔取一个值
        Multi = 2,
        /// <summary>
        /// These are aliases of 2, one value per bore.
        /// </summary>
        BoreLevel = 2,
        DrillHole = 2,
        Bore = 2,
        BoreGui = 2,
        //每个钻孔按孔深取值
        BoreDepth = 3,
        //平面距离
        PlaneDist = 4,
        //空间距离
        SolidDist = 5
    }

    /// <summary>
    /// 指标处理类型（指标表 GuiProcessType 列）
    /// </summary>
    public enum EnumGuiProcessType
    {
        UserInput = 0,
        PreCalcValue = 1,
        CustomFunc = 2,
        OuterRef = 3,
        DestineFunc = 4
    }

    /// <summary>
    /// 定量指标外部引入类型（指标表 OuterRefType 列）
    /// </summary>
    public enum EnumGuiValueOuterRefType
    {
        Else = 0,
        Plane = 1,
        Solid = 2,
        Circle = 3
    }

    /// <summary>
    /// 字段类型（字段表 FieldName 的 FieldType 列）
    /// </summary>
    public enum EnumFieldType
    {
        Else = 0,
        NoModifyValue = 1,
        WorkFaceBaseInfo = 2,
        CirCleWorkFaceAround = 3
    }

    /// <summary>
    /// 定性指标量化分值（量化表 QulValue 列，从 0 起）
    /// </summary>
    public enum EnumQulGuiScore
    {
        /// <summary>
        /// NoneScore and CalcValue are both score 0, the lowest score.
        /// </summary>
        NoneScore = 0,
        CalcValue = 0
    }
}
