/*
 * Returns a layer's custom name, which is just the layer's table name from GetLayerFullName.
 */
namespace IXVOTEC.MSRP.ZipName
{
    public static partial class ZipClassName
    {
        /// <summary>
        /// 图层的自定义名称（字段表 FieldName 的 LayerCustomName）：与图层表名相同
        /// </summary>
        public static string GetCustomLayerNameFromEnum(EnumLayerName LayerName)
        {
            return GetLayerFullName(LayerName);
        }
    }
}
