using System.Data;

namespace TorreVex.Modules.FormParms
{
    /// <summary>
    /// 선택 창에서 선택한 data 를 되돌려 주는 interface 모음.
    /// ISelectForm 상속하고 SetInitParam 에 파라메터를 설정하고
    /// 선택 창 을 띄운다. 창이 닫힌 다음 창 유무를 체크하고
    /// 각 해당 interface 에서 테이블 혹은 로우를 리턴 받는다.
    /// 각 창에서는 리턴 되는 내용만 대입한다.
    
    /// ISlipTypeSelectForm 은 전표 선택 리턴값을 되돌려준다
    /// ISetSelectForm 은 모조건 띄운후, 창을 닫으면 자기가 알아서 클래식으로 리턴한다.
    /// 두 기능을 섞으면 안됨.
    /// 
    /// </summary>
    interface ISelectForm
    {
        /// <summary>
        /// Null when the window closed without a selection; check before use.
        /// </summary>
        DataRow GetResultRow();

        DataTable GetResultTable();        
    }

    /// <summary>
    /// Separate from ISelectForm; a form should not implement both.
    /// </summary>
    interface ISlipSelectForm
    {
        /// <summary>
        /// 선택된 전표 midx 리턴
        /// </summary>
        /// <returns></returns>
        int GetSelectedMidx();
    }
}
