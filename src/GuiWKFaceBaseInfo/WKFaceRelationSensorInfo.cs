/*
 * Defines an internal class holding no fields, only an empty constructor.
 */
namespace IXVOTEC.MSRP.GuiWKFaceBaseInfo
{
    class WKFaceRelationSensorInfo
    {
        public WKFaceRelationSensorInfo()
        {
        }
    }
}
