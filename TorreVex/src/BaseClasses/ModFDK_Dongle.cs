// Stand-in for the FDK dongle's cash box (a device on the card terminal, not here): opening it does nothing.
namespace TorreVex.BaseClasses
{
    /// <summary>
    /// FDK 동글(카드단말기)에 연결된 돈통
    /// </summary>
    public static class ModFDK_Dongle
    {
        /// <summary>
        /// 돈통을 연다
        /// </summary>
        public static void FDK_CashBoxOpen()
        {
        }
    }
}
