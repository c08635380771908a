/*
 * BOM, SET and BOX kinds; each attribute repeats the member name.
 */
namespace TorreVex
{
    public enum BomType
    {
        [StringValue("BOM", "BOM")]
        BOM,
        [StringValue("SET", "SET")]
        SET,
        [StringValue("BOX", "BOX")]
        BOX
    }
}
