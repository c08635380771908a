/*
 * Two slip-generation modes; attributes pair an English code with a Korean description.
 */
namespace TorreVex
{
    public enum MakeType
    {
        [StringValue("NORMAL", "입출고전표생성")]
        NORMAL,
        [StringValue("OUT", "자주출고전표생성")]
        OUT
    }
}
