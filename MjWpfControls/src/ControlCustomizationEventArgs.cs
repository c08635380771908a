using System;
using DevExpress.XtraReports.UI;
using DevExpress.Data.Filtering;

namespace MjWpfControls
{
    /// <summary>
    /// 보고서의 관련 컨트롤을 수정하는데 필요한 내용을 정의
    /// </summary>
    public class ControlCustomizationEventArgs :EventArgs
    {
        /// <summary>
        /// Report control the handler may change; the event args only carry it and never read or
        /// replace it.
        /// </summary>
        private XRControl owner;
        /// <summary>
        /// Set by a handler to report that it changed the control; starts false.
        /// </summary>
        private bool isModified;
        private string fieldName;      // 컬럼 

        /// <summary>
        /// 수정할 보고서 컨트롤
        /// </summary>
        public XRControl Owner
        {
            get { return owner; }
            set { owner = value; }
        }

        // 컨트롤의 속성이 변경되었는지를 나타냄
        public bool IsModified
        {
            get { return isModified; }
            set { isModified = value; }
        }

        // 컬럼
        public string FieldName
        {
            get { return fieldName; }
            set { fieldName = value; }
        }
    }
}
