namespace TorreVex
{
    //계산서발행유형
    public enum TaxCalculateType
    {
        //데이타없음  DataBase 항목 - BSA_CUSTOM.CALC_TYP   1: 기본 Value
        [StringValue("NO_TAX", "세금없음", 0)]
        NO_TAX = 0,
        //부가세포함   DataBase 항목 - BSA_CUSTOM.CALC_TYP   2: Value 
        [StringValue("INCLUDE", "부가세포함", 1)]
        INCLUDE = 1,
        //부가세별도      DataBase 항목 - BSA_CUSTOM.CALC_TYP   3: Value 
        [StringValue("ADD_TAX", "부가세별도", 2)]
        ADD_TAX = 2,
        //영세율           DataBase 항목 - BSA_CUSTOM.CALC_TYP   4: Value 
        [StringValue("ZERO_TAX", "영세율", 3)]
        ZERO_TAX = 3
    };
}
