using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Threading;
using DevExpress.Xpf.Docking.Base;
using MjLib;
using TorreVex.DbObject;

namespace TorreVex
{
    /// <summary>
    /// 메인 창(MainWindow.MdiChildShow)에 문서(탭)로 열리는 화면의 바탕.
    /// Loaded → ContentRendered(처음 그려진 뒤 한 번) → Close()하면 Closing(취소할 수 있다) → 탭에서 빠진다.
    /// </summary>
    public class MdiChildCommon : UserControl
    {
        /// <summary>
        /// 화면 코드의 Resources.StrNNNNN은 이 프로그램의 리소스(Properties.Resources)이다(UserControl의 Resources 사전을 가린다).
        /// </summary>
        protected new class Resources : Properties.Resources
        {
        }

        public static readonly DependencyProperty TitleProperty =
            DependencyProperty.Register("Title", typeof(string), typeof(MdiChildCommon), new PropertyMetadata(string.Empty));

        /// <summary>
        /// 화면 제목(탭 머리글)
        /// </summary>
        public string Title
        {
            get { return (string)GetValue(TitleProperty); }
            set { SetValue(TitleProperty, value); }
        }

        /// <summary>
        /// 화면을 연 메인 창. 이 화면이 여는 창의 소유자로 쓴다.
        /// </summary>
        public Window Owner { get; set; }

        public event EventHandler ContentRendered;
        public event EventHandler<ItemCancelEventArgs> Closing;
        /// <summary>
        /// 닫혔을 때(메인 창이 탭에서 뺀다)
        /// </summary>
        internal event EventHandler Closed;

        private bool m_isClosed = false;

        public MdiChildCommon()
        {
            Loaded += MdiChildCommon_FirstLoaded;
        }

        private void MdiChildCommon_FirstLoaded(object sender, RoutedEventArgs e)
        {
            Loaded -= MdiChildCommon_FirstLoaded;

            // 화면의 Loaded 처리가 다 끝나고 그려진 뒤에 알린다.
            Dispatcher.BeginInvoke(DispatcherPriority.ContextIdle, new Action(() =>
            {
                if (!m_isClosed && ContentRendered != null)
                {
                    ContentRendered(this, EventArgs.Empty);
                }
            }));
        }

        /// <summary>
        /// 화면 공통 로딩: 로그인한 사용자에게 이 화면(권한 항목 코드 = 형식 이름)의 조회 권한이 있는지. 없으면 알리고 false
        /// </summary>
        protected bool LoadedCommon(IConfigManager _cfg)
        {
            return GVar.Auth.CheckAuth(GetType().Name, AuthorityType.VIEW_OR_USE);
        }

        /// <summary>
        /// 화면 공통 닫기. 탭 문서는 위치와 크기가 없어 저장할 것이 없다(화면별 설정은 각 화면이 저장한다).
        /// </summary>
        protected void ClosingCommon(IConfigManager _cfg)
        {
        }

        /// <summary>
        /// 화면을 닫는다. Closing에서 취소하면 닫지 않는다.
        /// </summary>
        public void Close()
        {
            if (m_isClosed) return;

            ItemCancelEventArgs args = new ItemCancelEventArgs();
            if (Closing != null)
            {
                Closing(this, args);
            }
            if (args.Cancel) return;

            m_isClosed = true;
            if (Closed != null)
            {
                Closed(this, EventArgs.Empty);
            }
        }
    }
}
