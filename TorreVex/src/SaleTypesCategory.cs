/*
 * Three broad sale categories: normal, return and free.
 */
namespace TorreVex
{
    public enum SaleTypesCategory
    {
        NormalCategory,
        ReturnCategory,
        FreeCategory,
    }
}
