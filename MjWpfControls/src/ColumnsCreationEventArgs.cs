using DevExpress.Xpf.Editors.Settings;
using DevExpress.Xpf.Grid;
using System;
using System.Collections.Generic;
using System.Windows.Media;

namespace MjWpfControls
{
    /// <summary>
    /// Carries the printable page width to handlers that build the report columns, and the column
    /// list they fill in.
    /// </summary>
    public class ColumnsCreationEventArgs : EventArgs
    {
        /// <summary>
        /// Fixed by the constructor, so handlers can read it but never change it.
        /// </summary>
        private int pageWidth;
        /// <summary>
        /// Starts null; the handler must assign a list before anyone reads it.
        /// </summary>
        private List<ColumnInfo> columnsInfo;
        /// <summary>
        /// 출력 가능한 페이지의 폭
        /// </summary>
        public int PageWidth
        {
            get { return pageWidth; }
        }

        /// <summary>
        /// A list of information about a ColumnInfo therein.
        /// </summary>
        public List<ColumnInfo> ColumnsInfo
        {
            get { return columnsInfo; }
            set { columnsInfo = value; }
        }

        public ColumnsCreationEventArgs(int pageWidth)
        {
            this.pageWidth = pageWidth;
        }


    }

    /// <summary>
    /// 그리드의 하나의 열 정보가 포함되어 있습니다.
    /// </summary>
    public class ColumnInfo
    {
        private GridColumn gridViewColumn;
        private string columnCaption;
        private string fieldName;
        private int columnWidth;
        private bool isVisible;
        private BaseEditSettings editSetting;
        private Brush columnsForeGround;

        /// <summary>
        /// The grid column is fixed at construction; caption, field name, width, visibility, editor
        /// settings and brush start at their defaults and are not copied from the column here.
        /// </summary>
        public ColumnInfo(GridColumn gridViewColumn)
        {
            this.gridViewColumn = gridViewColumn;
        }

        /// <summary>
        /// 격자의 컬럼을 참조하게 됩니다
        /// </summary>
        public GridColumn GridViewColumn
        {
            // Read-only, so a ColumnInfo always refers to the one grid column it was built with.
            get { return gridViewColumn; }
        }

        /// <summary>
        /// 그리드의 열 캡션.
        /// </summary>
        public string ColumnCaption
        {
            get { return columnCaption; }
            set { columnCaption = value; }
        }

        /// <summary>
        ///  그리드의 Database FieldName.
        /// </summary>
        public string FieldName
        {
            get { return fieldName; }
            set { fieldName = value; }
        }

        /// <summary>
        ///  그리드의 컬럼의 폭 값을 수정할 수 있습니다
        /// </summary>
        public int ColumnWidth
        {
            get { return columnWidth; }
            set { columnWidth = value; }
        }

        /// <summary>
        ///  그리드의 컬럼의 가시 값을 수정할 수 있습니다
        /// </summary>
        public bool IsVisible
        {
            get { return isVisible; }
            set { isVisible = value; }
        }

        /// <summary>
        /// 특정 컬럼에 편집 플러그인 부여.
        /// </summary>
        public BaseEditSettings EditSetting
        {
            get { return editSetting; }
            set { editSetting = value; }
        }

        /// <summary>
        /// 인쇄 된 텍스트의 전경색 변경
        /// </summary>
        public Brush ColumnsForeGround
        {
            get { return columnsForeGround; }
            set { columnsForeGround = value; }
        }
    }
}
