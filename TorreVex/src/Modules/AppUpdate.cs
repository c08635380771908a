// Stand-in for the program's update module (the vendor's update server cannot be had): it always reports no newer version.
using System.Windows;
using MjLib;

namespace TorreVex.Modules
{
    /// <summary>
    /// 프로그램 업데이트. 업데이트 서버가 없으므로 언제나 새 버전이 없다고 알린다.
    /// </summary>
    public class AppUpdate
    {
        /// <summary>
        /// 새 버전이 있으면 업데이트 창을 띄운다. 업데이트를 시작했으면 true(프로그램을 닫는다), 아니면 false
        /// </summary>
        /// <param name="_owner">알림 창의 소유자</param>
        /// <param name="_isShowNoUpdateMsg">새 버전이 없을 때도 알릴지</param>
        public bool? ShowUpdateWindow(Window _owner, bool _isShowNoUpdateMsg)
        {
            if (_isShowNoUpdateMsg)
            {
                MsgBox.ShowInformation(_owner, string.Format("현재 최신 버전(Ver.{0})을 사용하고 있습니다.", GVar.AppVer), GMod.GetApplicationProductName());
            }

            return false;
        }
    }
}
