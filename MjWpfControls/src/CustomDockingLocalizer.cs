/*
 * Overrides docking context-menu captions (dock, float, auto-hide, close and tab-group moves) with
 * Korean text. It uses the same culture check as the other localizers: Korean or unset culture
 * applies the Korean strings, anything else keeps the defaults.
 */
using DevExpress.Xpf.Docking.Base;

namespace MjWpfControls
{
   public class CustomDockingLocalizer : DockingLocalizer
   {
      /// <summary>
      /// Populates the string table.
      /// </summary>
      protected override void PopulateStringTable()
      {
         base.PopulateStringTable();

         // A null culture counts as Korean here; any other named culture leaves the base strings
         // from the call above.
         if (Properties.Resources.Culture != null
            && Properties.Resources.Culture.Name != "ko-KR")
         {
            return;
         }

         #region 텍스트를 지역화합니다.

         AddString(DockingStringId.MenuItemDock, "도킹");
         AddString(DockingStringId.MenuItemFloat, "부동");
         AddString(DockingStringId.MenuItemAutoHide, "자동 숨기기");
         AddString(DockingStringId.MenuItemClose, "닫기");

         // These entries cover the tab-group commands, separate from the basic window-state items
         // above.
         AddString(DockingStringId.MenuItemCloseAllButThis, "이 창을 제외하고 모두 닫기");
         AddString(DockingStringId.MenuItemMoveToPreviousTabGroup, "이전 탭 그룹으로 이동");
         AddString(DockingStringId.MenuItemMoveToNextTabGroup, "다음 탭 그룹으로 이동");
         AddString(DockingStringId.MenuItemNewHorizontalTabbedGroup, "새로운 가로 탭 그룹 생성");
         AddString(DockingStringId.MenuItemNewVerticalTabbedGroup, "새로운 세로 탭 그룹 생성");

         #endregion
      }
   }
}
