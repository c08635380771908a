using System;
using System.Windows.Controls;
using System.Windows.Threading;

namespace TorreVex.Modules
{
    /// <summary>
    /// 긴 작업 중에 진행바를 바꾸고 화면을 바로 갱신한다.
    /// </summary>
    public static class UpdateProgressUtil
    {
        public static void SetValue(ProgressBar _progressBar, int _value)
        {
            _progressBar.Value = _value;
            DoEvents(_progressBar);
        }

        public static void SetMaximum(ProgressBar _progressBar, int _maximum)
        {
            _progressBar.Maximum = _maximum;
            DoEvents(_progressBar);
        }

        /// <summary>
        /// 같은 스레드에서 도는 작업 사이에 렌더링이 일어나도록 대기 중인 화면 작업을 처리한다.
        /// </summary>
        private static void DoEvents(ProgressBar _progressBar)
        {
            _progressBar.Dispatcher.Invoke(DispatcherPriority.Background, new Action(delegate { }));
        }
    }
}
