/*
 * Builds the SQL text for reading, inserting, deleting and updating rows of the cysalinPayDtl
 * table, and returns it to the GenericADORepository base through overridden methods. The select,
 * delete and update statements share one filter on seven key columns. In that filter, each
 * condition drops out when its parameter is null. The select-any, delete and update methods also
 * pass caller-supplied clauses, together with their base text, through DataBaseExt before
 * returning. The class keeps no state of its own.
 */
using System;
using System.Data.OleDb;
using System.Xml.Serialization;
using Core.Repository;
using braraTo.Domain;
using braraTo.Interface;
using MyLibrary;

namespace braraTo.Repository
{
    /// <summary>
    /// Supplies the SQL text for the cysalinPayDtl table to GenericADORepository, which runs it with
    /// the given connection and provider.
    /// </summary>
    public class cysalinPayDtlRepository : GenericADORepository<cysalinPayDtl>, IDisposable
    {

        /// <summary>
        /// Both arguments are only forwarded to the base constructor; nothing is stored here.
        /// </summary>
        public cysalinPayDtlRepository(string pConnectionString, string pProviderName) : base(pConnectionString, pProviderName) { }

        protected override string SelectSQL()
        {
            // WHERE 1 = 1 lets every filter line start with AND. Lines starting with -- are SQL
            // comments, so the bnk columns take no part in the filter or the ORDER BY. TOP 100
            // PERCENT keeps every matching row.
            string SQLString = @"
SELECT TOP 100 PERCENT *
    FROM cysalinPayDtl A
    WHERE 1 = 1
    --AND (A.bnkBankNo = @bnkBankNo OR @bnkBankNo IS NULL)
    --AND (A.bnksBankSubNo = @bnksBankSubNo OR @bnksBankSubNo IS NULL)
	  AND (A.cysalinYear = @cysalinYear OR @cysalinYear IS NULL)
AND (A.cysalinDecideNo = @cysalinDecideNo OR @cysalinDecideNo IS NULL)
AND (A.cysalinApplyNo = @cysalinApplyNo OR @cysalinApplyNo IS NULL)
AND (A.cysalinPayNo = @cysalinPayNo OR @cysalinPayNo IS NULL)
AND (A.cysalinApplySeq = @cysalinApplySeq OR @cysalinApplySeq IS NULL)
AND (A.cysalinPayYear = @cysalinPayYear OR @cysalinPayYear IS NULL)
AND (A.cysalinDecideSeq = @cysalinDecideSeq OR @cysalinDecideSeq IS NULL)

    ORDER BY  A.cysalinYear ,A.cysalinDecideNo ,A.cysalinApplyNo ,A.cysalinPayNo ,A.cysalinApplySeq ,A.cysalinPayYear ,A.cysalinDecideSeq    --A.bnkBankNo, A.bnksBankSubNo
";
            return SQLString;
        }

        /// <summary>
        /// Unlike SelectSQL, this text has no parameter filter, so any column choice, narrowing or
        /// ordering must come from pSELECT, pWHERE and pORDER.
        /// </summary>
        protected override string SelectAnySQL(string pSELECT, string pWHERE, string pORDER)
        {
            string SQLString = @"
SELECT TOP 100 PERCENT *
    FROM cysalinPayDtl A
    WHERE 1 = 1
    ORDER BY  A.cysalinYear ,A.cysalinDecideNo ,A.cysalinApplyNo ,A.cysalinPayNo ,A.cysalinApplySeq ,A.cysalinPayYear ,A.cysalinDecideSeq    ---A.bnkBankNo, A.bnksBankSubNo
";
            // The base text and the three caller clauses go to DataBaseExt.SelectExtension, and
            // its result is returned as is.
            SQLString = DataBaseExt.SelectExtension(SQLString, pSELECT, pWHERE, pORDER);

            return SQLString;
        }

        /// <summary>
        /// Lists 32 columns and then 32 parameters in the same order, each parameter named after
        /// its column. Adding a column therefore means adding it to both lists here and to the SET
        /// list in UpdateSQL.
        /// </summary>
        protected override string InsertSQL()
        {
            string SQLString = @"
INSERT INTO cysalinPayDtl
    (
	--  bnkBankNo, bnksBankSubNo, bnksBankSubName, bnksBankSubAlias, bnksToBankSubNo
    --, bnksToBankSubDate, bnksOldName, bnksMemo, bnksCreateDate, bnksStopFlag
    --, bnksStopDate
	  cysalinYear,
cysalinApplyNo,
cysalinDecideNo,
cysalinPayYear,
cysalinPayNo,
cysalinApplySeq,
cysalinDecideSeq,
cysalinPayeeNo,
cysalinPayeeName,
cysalinOutlayYear,
cysalinOutlayCode,
cysalinBgtSourceCode,
cysalinAccKind,
cysalinBizCode,
cysalinMoney,
cysalinMemo,
cysalinFinalKind,
cysalinFinalDate,
FK_VisaNo,
FK_DetailNo,
cysalinPlanCode,
cysalinExchNo,
cysalinExchMakeDate,
cysalinExchPassDate,
cysalinEstimateMoney,
cysalinFee,
cysalinPreMoney,
cysalinCash,
cysalinBgtDepCode,
tsbtemp,
cysalinPayNoMapping,
cysalinGroupNo

	)
VALUES
    (
	--@bnkBankNo, @bnksBankSubNo, @bnksBankSubName, @bnksBankSubAlias, @bnksToBankSubNo
    --, @bnksToBankSubDate, @bnksOldName, @bnksMemo, @bnksCreateDate, @bnksStopFlag
    --, @bnksStopDate
	 @cysalinYear,
@cysalinApplyNo,
@cysalinDecideNo,
@cysalinPayYear,
@cysalinPayNo,
@cysalinApplySeq,
@cysalinDecideSeq,
@cysalinPayeeNo,
@cysalinPayeeName,
@cysalinOutlayYear,
@cysalinOutlayCode,
@cysalinBgtSourceCode,
@cysalinAccKind,
@cysalinBizCode,
@cysalinMoney,
@cysalinMemo,
@cysalinFinalKind,
@cysalinFinalDate,

@FK_VisaNo,
@FK_DetailNo,
@cysalinPlanCode,
@cysalinExchNo,
@cysalinExchMakeDate,
@cysalinExchPassDate,

@cysalinEstimateMoney,
@cysalinFee,
@cysalinPreMoney,
@cysalinCash,
@cysalinBgtDepCode,
@tsbtemp,
@cysalinPayNoMapping,
@cysalinGroupNo

	)
";
            return SQLString;
        }

        protected override string DeleteSQL(string pWHERE)
        {
            // Each filter is skipped when its parameter is null, so if every key parameter is null
            // this statement matches every row in cysalinPayDtl.
            string SQLString = @"
DELETE A
    FROM cysalinPayDtl A
    WHERE 1 = 1
    --AND (A.bnkBankNo = @bnkBankNo OR @bnkBankNo IS NULL)
    --AND (A.bnksBankSubNo = @bnksBankSubNo OR @bnksBankSubNo IS NULL)
	AND (A.cysalinYear = @cysalinYear OR @cysalinYear IS NULL)
AND (A.cysalinDecideNo = @cysalinDecideNo OR @cysalinDecideNo IS NULL)
AND (A.cysalinApplyNo = @cysalinApplyNo OR @cysalinApplyNo IS NULL)
AND (A.cysalinPayNo = @cysalinPayNo OR @cysalinPayNo IS NULL)
AND (A.cysalinApplySeq = @cysalinApplySeq OR @cysalinApplySeq IS NULL)
AND (A.cysalinPayYear = @cysalinPayYear OR @cysalinPayYear IS NULL)
AND (A.cysalinDecideSeq = @cysalinDecideSeq OR @cysalinDecideSeq IS NULL)

";
            // The statement and pWHERE go to DataBaseExt.DeleteSqlExtension, and its result is
            // returned unchanged.
            return DataBaseExt.DeleteSqlExtension(SQLString, pWHERE);
        }

        /// <summary>
        /// The SET list and the WHERE filter read the same parameters, so each key column is
        /// written with the value the row was matched on. This statement alone cannot move a row to
        /// a new key. A null key parameter both drops its filter and writes NULL into that column
        /// of every matched row.
        /// </summary>
        protected override string UpdateSQL(string pSET, string pWHERE)
        {
            string SQLString = @"
UPDATE A
    SET 
	    -- bnkBankNo = @bnkBankNo
        --,bnksBankSubNo = @bnksBankSubNo
        --,bnksBankSubName = @bnksBankSubName
        --,bnksBankSubAlias = @bnksBankSubAlias
        --,bnksToBankSubNo = @bnksToBankSubNo
        --,bnksToBankSubDate = @bnksToBankSubDate
        --,bnksOldName = @bnksOldName
        --,bnksMemo = @bnksMemo
        --,bnksCreateDate = @bnksCreateDate
        --,bnksStopFlag = @bnksStopFlag
        --,bnksStopDate = @bnksStopDate
		cysalinYear = @cysalinYear,
cysalinApplyNo = @cysalinApplyNo,
cysalinDecideNo = @cysalinDecideNo,
cysalinPayYear = @cysalinPayYear,
cysalinPayNo = @cysalinPayNo,
cysalinApplySeq = @cysalinApplySeq,
cysalinDecideSeq = @cysalinDecideSeq,
cysalinPayeeNo = @cysalinPayeeNo,
cysalinPayeeName = @cysalinPayeeName,
cysalinOutlayYear = @cysalinOutlayYear,
cysalinOutlayCode = @cysalinOutlayCode,
cysalinBgtSourceCode = @cysalinBgtSourceCode,
cysalinAccKind = @cysalinAccKind,
cysalinBizCode = @cysalinBizCode,
cysalinMoney = @cysalinMoney,
cysalinMemo = @cysalinMemo,
cysalinFinalKind = @cysalinFinalKind,
cysalinFinalDate = @cysalinFinalDate,

FK_VisaNo = @FK_VisaNo,
FK_DetailNo = @FK_DetailNo,
cysalinPlanCode = @cysalinPlanCode,
cysalinExchNo = @cysalinExchNo,
cysalinExchMakeDate = @cysalinExchMakeDate,
cysalinExchPassDate = @cysalinExchPassDate,

cysalinEstimateMoney=@cysalinEstimateMoney,
cysalinFee=@cysalinFee,
cysalinPreMoney=@cysalinPreMoney,
cysalinCash=@cysalinCash,
cysalinBgtDepCode=@cysalinBgtDepCode,
tsbtemp=@tsbtemp,
cysalinPayNoMapping=@cysalinPayNoMapping,
cysalinGroupNo=@cysalinGroupNo

    FROM cysalinPayDtl A
    WHERE 1 = 1
    --AND (A.bnkBankNo = @bnkBankNo OR @bnkBankNo IS NULL)
    --AND (A.bnksBankSubNo = @bnksBankSubNo OR @bnksBankSubNo IS NULL)
	AND (A.cysalinYear = @cysalinYear OR @cysalinYear IS NULL)
AND (A.cysalinDecideNo = @cysalinDecideNo OR @cysalinDecideNo IS NULL)
AND (A.cysalinApplyNo = @cysalinApplyNo OR @cysalinApplyNo IS NULL)
AND (A.cysalinPayNo = @cysalinPayNo OR @cysalinPayNo IS NULL)
AND (A.cysalinApplySeq = @cysalinApplySeq OR @cysalinApplySeq IS NULL)
AND (A.cysalinPayYear = @cysalinPayYear OR @cysalinPayYear IS NULL)
AND (A.cysalinDecideSeq = @cysalinDecideSeq OR @cysalinDecideSeq IS NULL)

";
            // The statement, pSET and pWHERE go to DataBaseExt.UpdateSqlExtension, and its result
            // is returned unchanged.
            return DataBaseExt.UpdateSqlExtension(SQLString, pSET, pWHERE);
        }

    }
}
