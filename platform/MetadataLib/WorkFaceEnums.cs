/*
 * Work face type and state codes as stored in the work face table, with many alias names sharing
 * each numeric value.
 */
namespace IXVOTEC.MSRP.MetadataLib
{
    /// <summary>
    /// 工作面类型（工作面表 FaceType 列的值）。各模块对同一类型的不同叫法取同一个值。
    /// </summary>
    public enum EnumWorkFaceType
    {
        //未知（工作面表中没有这个值）
        UnKnown = -1,
        UnkownFace = -1,
        enmNone = -1,
        //煤巷掘进面
        CoalRoadway = 1,
        Drivage1 = 1,
        RibDugFace = 1,
        enmDriveCoalRoadType = 1,
        Jcm = 1,
        DigFace = 1,
        DugFace = 1,
        Drivage = 1,
        掘进工作面 = 1,
        //采煤（回采）工作面
        CoalFace = 2,
        Stope = 2,
        Longwall = 2,
        CoalWorkFace = 2,
        Cfm = 2,
        enmWorkMineType = 2,
        CoalFaceType = 2,
        MainCoalDig = 2,
        //石门（岩巷）掘进面
        RockRoadway = 0,
        Drivage2 = 0,
        enmDriveRockRoadType = 0,
        Jml = 0,
        TunnelFace = 0,
        Cutter = 0,
        AreaDugFace = 0,
        OthersFace = 0,
        //单巷、双巷掘进与用户自定义巷道
        SinglePhase = 10,
        Double = 11,
        UserCreate = 12,
        //选择工作面时：所有掘进面（煤巷与石门）
        AllDugFace = 100
    }

    /// <summary>
    /// 工作面状态（工作面表 State 列的值）
    /// </summary>
    public enum EnumWorkFaceState
    {
        InWork = 0,
        /// <summary>
        /// Work face lists leave out Oblit rows unless asked to include them.
        /// </summary>
        Oblit = 1
    }
}
