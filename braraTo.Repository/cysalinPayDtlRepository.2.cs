/*
 * Builds the SQL text for reading, inserting, updating and deleting cysalinPayDtl rows and hands
 * it to the GenericADORepository base through overridden methods. Select, update and delete share
 * one optional filter on seven key columns, where each named parameter either matches its column
 * or, when NULL, drops out. The delete, update and free-form select templates go with the caller's
 * pSELECT, pWHERE, pORDER or pSET fragments to DataBaseExt helpers, while the keyed select and the
 * insert text are returned as they are. No method here holds state, so they can be called in any
 * order.
 */
using System;

using Core.Repository;
using MyLibrary;

using braraTo.Domain;
using braraTo.Interface;

namespace braraTo.Repository
{
    /// <summary>
    /// Supplies the cysalinPayDtl statements to GenericADORepository, which runs them. This class opens
    /// no connection itself.
    /// </summary>
    public class cysalinPayDtlRepository : GenericADORepository<cysalinPayDtl>, IDisposable
    {
        /// <summary>
        /// Both strings go to the base unchanged; this class keeps no copy of its own.
        /// </summary>
        public cysalinPayDtlRepository(string pConnectionString, string pProviderName) : base(pConnectionString, pProviderName) { }


        #region SQL part

        protected override string SelectSQL()
        {
            // WHERE 1 = 1 lets every filter start with AND. Each filter passes when its parameter
            // is NULL, so with only @cysalinYear set, all rows of that year come back, sorted by
            // the seven keys in the ORDER BY sequence.
            string vSQL = @"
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

            return vSQL;
        }

        protected override string SelectAnySQL(string pSELECT, string pWHERE, string pORDER)
        {
            // This template names no @ parameters, so all narrowing and column choice come only
            // from the three fragments passed to SelectExtension below.
            string vSQL = @"
SELECT TOP 100 PERCENT *
    FROM cysalinPayDtl A
    WHERE 1 = 1
    ORDER BY  A.cysalinYear ,A.cysalinDecideNo ,A.cysalinApplyNo ,A.cysalinPayNo ,A.cysalinApplySeq ,A.cysalinPayYear ,A.cysalinDecideSeq    ---A.bnkBankNo, A.bnksBankSubNo
";

            return DataBaseExt.SelectExtension(vSQL, pSELECT, pWHERE, pORDER);
        }

        protected override string InsertSQL()
        {
            // The column list and the VALUES list pair by position. Each has 32 entries in the
            // same order, so adding or moving a column means editing both lists at the same place.
            // Every @ name here must be supplied as a parameter when the statement runs.
            string vSQL = @"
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

            return vSQL;
        }

        /// <summary>
        /// Each key filter is skipped when its parameter is NULL. With all seven keys NULL, every
        /// row in cysalinPayDtl is deleted unless pWHERE narrows the set.
        /// </summary>
        protected override string DeleteSQL(string pWHERE)
        {
            // The key filters are the same as in SelectSQL, so before pWHERE is applied, a
            // parameter set that reads a group of rows through SelectSQL deletes that same group
            // here.
            string vSQL = @"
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

            return DataBaseExt.DeleteSqlExtension(vSQL, pWHERE);
        }

        protected override string UpdateSQL(string pSET, string pWHERE)
        {
            // Each key parameter is both the new value in SET and the filter in WHERE, so a key
            // column is only rewritten to the value it already matched, and a row cannot be moved
            // to new keys through this text. A NULL key parameter drops its filter and also writes
            // NULL into that column on every matched row. The SET list names the same 32 columns
            // as InsertSQL, with cysalinGroupNo and cysalinPayNoMapping in swapped order, which is
            // harmless because each one is assigned by name.
            string vSQL = @"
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
cysalinGroupNo=@cysalinGroupNo,
cysalinPayNoMapping=@cysalinPayNoMapping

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

            return DataBaseExt.UpdateSqlExtension(vSQL, pSET, pWHERE);
        }


        #endregion SQL part

    }
}
