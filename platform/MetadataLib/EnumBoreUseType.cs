namespace IXVOTEC.MSRP.MetadataLib
{
    /// <summary>
    /// 钻孔用途类型（钻孔表 BoreUseType 列的值）。各模块对同一用途的不同叫法取同一个值。
    /// </summary>
    public enum EnumBoreUseType
    {
        //预测钻孔：工作面进尺后一个循环的第一组钻孔
        ForecastBore = 0,
        Predict = 0,
        ForeCast = 0,
        Advanced = 0,
        //效检钻孔：同一循环中其后的各组钻孔
        ValidateKickBore = 1,
        Check = 1
    }
}
