/*
 * Works out which indicator purposes fit a work face type or another purpose; both overloads
 * always start the list with the general purpose Both.
 */
using System.Collections.Generic;
using IXVOTEC.MSRP.MetadataLib;

namespace IXVOTEC.MSRP.WFPCommon
{
    public static partial class DatabaseUtil
    {
        /// <summary>
        /// 工作面可用的指标用途：通用的，以及与工作面类型对应的用途（所有掘进面：煤巷和石门掘进的用途）
        /// </summary>
        public static List<EnumGuiPurposeType> GetCompatiblePurposeType(EnumWorkFaceType WorkFaceType)
        {
            List<EnumGuiPurposeType> list = new List<EnumGuiPurposeType>();
            list.Add(EnumGuiPurposeType.Both);
            // Aliases share values, so DugFace or Jcm also match here; AllDugFace adds both
            // Digging and Cutter, giving [Both, Digging, Cutter], while SinglePhase (10) or
            // UnKnown get only [Both].
            if (WorkFaceType == EnumWorkFaceType.CoalRoadway || WorkFaceType == EnumWorkFaceType.AllDugFace)
                list.Add(EnumGuiPurposeType.Digging);
            if (WorkFaceType == EnumWorkFaceType.CoalFace)
                list.Add(EnumGuiPurposeType.Extract);
            if (WorkFaceType == EnumWorkFaceType.RockRoadway || WorkFaceType == EnumWorkFaceType.AllDugFace)
                list.Add(EnumGuiPurposeType.Cutter);
            return list;
        }

        /// <summary>
        /// 与一种指标用途兼容的用途：通用的和它自身
        /// </summary>
        public static List<EnumGuiPurposeType> GetCompatiblePurposeType(EnumGuiPurposeType PurposeType)
        {
            List<EnumGuiPurposeType> list = new List<EnumGuiPurposeType>();
            list.Add(EnumGuiPurposeType.Both);
            // Warning and Else equal Both, so they also yield just [Both]; Digging yields [Both,
            // Digging].
            if (PurposeType != EnumGuiPurposeType.Both)
                list.Add(PurposeType);
            return list;
        }
    }
}
