/*
 * Maps one row of the cysalinPayDtl table, one nullable property per column. It also serves as the
 * filter passed to the repository's Select, Update and Delete, where the tests set only some
 * properties and get every row that matches those, so a null property matches any value.
 */
using System;

namespace braraTo.Domain
{
    /// <summary>
    /// 獎助學金撥款資料檔 cysalinPayDtl: one property per column
    /// </summary>
    public class cysalinPayDtl
    {
        /// <summary>
        /// cysalinYear through cysalinDecideSeq are the seven keys that tsbPayDtlService fills to
        /// pick one row. In DbTests, a filter of year 113 with pay number 2 selects details 1 and 2
        /// but not detail 4, whose year is 112.
        /// </summary>
        public int? cysalinYear { get; set; }
        public int? cysalinApplyNo { get; set; }
        public int? cysalinDecideNo { get; set; }
        public int? cysalinPayYear { get; set; }
        public int? cysalinPayNo { get; set; }
        public int? cysalinApplySeq { get; set; }
        public int? cysalinDecideSeq { get; set; }
        public string cysalinPayeeNo { get; set; }
        public string cysalinPayeeName { get; set; }
        public int? cysalinOutlayYear { get; set; }
        public string cysalinOutlayCode { get; set; }
        public string cysalinBgtSourceCode { get; set; }
        public string cysalinAccKind { get; set; }
        public string cysalinBizCode { get; set; }
        public decimal? cysalinMoney { get; set; }
        public string cysalinMemo { get; set; }
        public string cysalinFinalKind { get; set; }
        public DateTime? cysalinFinalDate { get; set; }
        public string FK_VisaNo { get; set; }
        public int? FK_DetailNo { get; set; }
        public string cysalinPlanCode { get; set; }
        public string cysalinExchNo { get; set; }
        public DateTime? cysalinExchMakeDate { get; set; }
        public DateTime? cysalinExchPassDate { get; set; }
        public decimal? cysalinEstimateMoney { get; set; }
        public decimal? cysalinFee { get; set; }
        public decimal? cysalinPreMoney { get; set; }
        public decimal? cysalinCash { get; set; }
        public string cysalinBgtDepCode { get; set; }
        public string tsbtemp { get; set; }
        public int? cysalinPayNoMapping { get; set; }
        public int? cysalinGroupNo { get; set; }
    }
}
