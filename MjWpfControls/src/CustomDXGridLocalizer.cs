/*
 * Replaces the DevExpress grid's sort, best-fit and column/band chooser captions with Korean text.
 * The Korean text is used when the resource culture is Korean or unset. For any other culture the
 * grid keeps the default strings filled in by the base class.
 */
using DevExpress.Xpf.Grid;

namespace MjWpfControls
{
   public class CustomDXGridLocalizer : GridControlLocalizer
   {
      /// <summary>
      /// Populates the string table.
      /// </summary>
      protected override void PopulateStringTable()
      {
         // The base call fills the whole default table first, so every ID not overridden below
         // keeps its standard text.
         base.PopulateStringTable();

         // A null culture also passes this check. For example, "en-US" returns early, while
         // "ko-KR" or no culture goes on to the Korean entries.
         if (Properties.Resources.Culture != null
            && Properties.Resources.Culture.Name != "ko-KR")
         {
            return;
         }

         #region 텍스트를 지역화합니다.

         // AddString replaces the table entry for each ID, so only these listed captions change.
         AddString(GridControlStringId.MenuColumnSortAscending, "오름차순 정렬");
         AddString(GridControlStringId.MenuColumnSortDescending, "내림차순 정렬");
         AddString(GridControlStringId.MenuColumnClearSorting, "정렬 초기화");
         AddString(GridControlStringId.MenuColumnShowColumnChooser, "칼럼 선택창 보기");
         AddString(GridControlStringId.MenuColumnHideColumnChooser, "칼럼 선택창 숨김");
         AddString(GridControlStringId.MenuColumnBestFit, "칼럼 넓이 자동");
         AddString(GridControlStringId.MenuColumnBestFitColumns, "칼럼 넓이 자동(모든 칼럼)");
         AddString(GridControlStringId.ColumnChooserCaption, "칼럼 선택");
         AddString(GridControlStringId.ColumnBandChooserCaption, "칼럼/밴드 선택");
         AddString(GridControlStringId.ColumnBandChooserColumnsTabCaption, "칼럼");
         AddString(GridControlStringId.ColumnBandChooserBandsTabCaption, "밴드");
         AddString(GridControlStringId.MenuColumnShowColumnBandChooser, "칼럼/밴드 선택창 보기");
         AddString(GridControlStringId.MenuColumnHideColumnBandChooser, "칼럼/밴드 선택창 숨김");

         #endregion
      }
   }
}
