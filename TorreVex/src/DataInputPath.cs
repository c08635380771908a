/*
 * Codes for the routes by which data enters: basic and offline entry, POS, PDA, Excel, move and
 * copy, exports and conversions, automatic accounting postings, web and Android apps, web orders
 * and logs. Every value is explicit and the ranges have gaps, so a new member must take an unused
 * number rather than rely on its position.
 */
namespace TorreVex
{
    public enum DataInputPath
    {
        NONE = 0,
        BASIC = 1, OFFLINE_BASIC = 2,

       /// <summary>
       /// POS데이타
       /// </summary>
        POS = 10, OFFLINE_POS = 11,

        /// <summary>
        /// 무선단말기
        /// </summary>
        PDA_L = 20, PDA_R = 21,

        /// <summary>
        /// 엑셀파일
        /// </summary>
        EXCEL = 30, 
        BASIC_MOVE=39, BASIC_COPY=40,
         ORDER_EXPORT=41,ESTIMATE_EXPORT=42, SALE_EXPORT=43, ORDER_DETAIL_TO_SALE=45,
        ONLINE_ORDER_AUTO_SALE = 46, SALE_AUTO_BUY=47, TAX_AUTO_SALE=48,
         ACNT_AUTO_PC = 50, ACNT_AUTO_BUY = 51, ACNT_AUTO_SALE=52, ACNT_AUTO_PAY=53, ACNT_AUTO_RECV=54,ACNT_AUTO_TAX_BUY=55,ACNT_AUTO_TAX_SALE=56,ACNT_AUTO_CLOSING=57,
        /// <summary>
        /// 스마트WEP
        /// </summary>
        SMART_WEP = 60,


        /// <summary>
        /// 안드로이드앱
        /// </summary>
        ANDROID_APP = 61,

        WEB_ORDER = 70,
        WEB_ORDER_EXCEL = 71,

        /// <summary>
        /// Listing order differs from value order here: CARDLOG (81) comes after ORDERSHOP (98) and
        /// PRODUCTNEWORDER (99).
        /// </summary>
        BANKBOOKLOG = 80,
        ORDERSHOP=98,
        PRODUCTNEWORDER = 99,
        CARDLOG = 81,


        /// <summary>
        /// 수기입력
        /// </summary>
        WASTESAVE = 90,
        /// <summary>
        /// 엑셀업로드
        /// </summary>
        MARSA_EXCEL = 91,
    }
}
