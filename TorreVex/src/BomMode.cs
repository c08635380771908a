/*
 * Two BOM modes whose attributes repeat one Korean character as both values.
 */
namespace TorreVex
{
    public enum BomMode
    {
        [StringValue("정", "정")]
        JEONG,
        [StringValue("역", "역")]
        YEO
    }
}
