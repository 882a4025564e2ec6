/*
 * Supplies data and a reflection-based field comparison for the mapper test: Full sets the key
 * fields from arguments and the rest to fixed non-default values, and AssertSameFields compares
 * values property by property.
 */
using System;
using System.Reflection;
using braraTo.Domain;
using Xunit;

/// <summary>
/// With the test's arguments, pApplySeq 1 gives cysalinPayeeNo "P1", cysalinMoney 1201.5 and
/// tsbtemp "t1".
/// </summary>
static class Rows
{
    /// <summary>A detail with every field set; the text fields carry pApplySeq.</summary>
    public static cysalinPayDtl Full(int pYear, int pApplyNo, int pDecideNo, int pPayYear, int pPayNo, int pApplySeq, int pDecideSeq) => new cysalinPayDtl
    {
        cysalinYear = pYear, cysalinApplyNo = pApplyNo, cysalinDecideNo = pDecideNo, cysalinPayYear = pPayYear,
        cysalinPayNo = pPayNo, cysalinApplySeq = pApplySeq, cysalinDecideSeq = pDecideSeq,
        cysalinPayeeNo = "P" + pApplySeq, cysalinPayeeName = "王" + pApplySeq, cysalinOutlayYear = 112,
        cysalinOutlayCode = "O1", cysalinBgtSourceCode = "B1", cysalinAccKind = "A", cysalinBizCode = "Z9",
        cysalinMoney = 1200.5m + pApplySeq, cysalinMemo = "memo" + pApplySeq, cysalinFinalKind = "F",
        cysalinFinalDate = new DateTime(2024, 3, 1), FK_VisaNo = "V7", FK_DetailNo = 31, cysalinPlanCode = "PL",
        cysalinExchNo = "E2", cysalinExchMakeDate = new DateTime(2024, 3, 2, 10, 30, 0), cysalinExchPassDate = new DateTime(2024, 3, 5),
        cysalinEstimateMoney = 1300.25m, cysalinFee = 15m, cysalinPreMoney = 100.75m, cysalinCash = 50m,
        cysalinBgtDepCode = "D3", tsbtemp = "t" + pApplySeq, cysalinPayNoMapping = 6, cysalinGroupNo = 4
    };

    public static void AssertSameFields(object pExpected, object pActual)
    {
        // Only pExpected's properties are checked, with the property name as the failure message;
        // a missing same-named property on pActual makes GetProperty return null and the call
        // throw.
        foreach (PropertyInfo vProperty in pExpected.GetType().GetProperties())
            Assert.True(Equals(vProperty.GetValue(pExpected), pActual.GetType().GetProperty(vProperty.Name).GetValue(pActual)), vProperty.Name);
    }
}
