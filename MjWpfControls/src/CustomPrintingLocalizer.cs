/*
 * Gives the DevExpress print preview window Korean captions for its toolbar, navigation, zoom,
 * export and mail commands. The base class first supplies the default strings. The Korean set is
 * then layered on top only when the resource culture is Korean or not set.
 */
using DevExpress.Xpf.Printing;

namespace MjWpfControls
{
   public class CustomPrintingLocalizer : PrintingLocalizer
   {
      /// <summary>
      /// Populates the string table.
      /// </summary>
      protected override void PopulateStringTable()
      {
         // Filling the defaults first means IDs not listed below still have text in non-Korean and
         // Korean runs alike.
         base.PopulateStringTable();

         // For example, a "ja-JP" culture returns here, while null or "ko-KR" falls through to the
         // overrides.
         if (Properties.Resources.Culture != null
            && Properties.Resources.Culture.Name != "ko-KR")
         {
            return;
         }

         #region 텍스트를 지역화합니다.

         AddString(PrintingStringId.PrintPreviewWindowCaption, "인쇄 미리보기");
         AddString(PrintingStringId.ToolBarCaption, "툴바 보이기");
         // The format must keep the {0} placeholder for the zoom value; "0" rounds it to a whole
         // number, so 125.4 shows as "확대율: 125%".
         AddString(PrintingStringId.ZoomDisplayFormat, "확대율: {0:0}%");
         AddString(PrintingStringId.Search, "검색");
         AddString(PrintingStringId.Open, "열기");
         AddString(PrintingStringId.Save, "저장");
         AddString(PrintingStringId.Print, "인쇄");
         AddString(PrintingStringId.PrintDirect, "빠른 인쇄");
         AddString(PrintingStringId.PageSetup, "용지 설정");
         AddString(PrintingStringId.ZoomOut, "축소");
         AddString(PrintingStringId.ZoomToPageWidth, "가로맞춤");
         AddString(PrintingStringId.ZoomToTwoPages, "세로맞춤");
         AddString(PrintingStringId.ZoomToWholePage, "전체맞춤");
         AddString(PrintingStringId.ZoomIn, "확대");
         AddString(PrintingStringId.FirstPage, "첫 페이지로");
         AddString(PrintingStringId.PreviousPage, "이전 페이지");
         AddString(PrintingStringId.NextPage, "다음 페이지");
         AddString(PrintingStringId.LastPage, "마지막 페이지로");
         AddString(PrintingStringId.ExportFile, "내보내기");
         AddString(PrintingStringId.SendFile, "메일 보내기");

         #endregion
      }
   }
}
