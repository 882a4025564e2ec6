/*
 * Reserves a yearly case number and deletes payment detail rows together with their linked payment
 * records. getSystemNo opens its own connection and transaction from the given connection string,
 * gets the number through MsDbFun, and commits only when that call succeeds. The two delete
 * methods take the same five keys (year, apply number, decide number, pay year, pay number) and
 * pass a parameterized batch to DataBaseExt, which supplies the connection. The methods share no
 * state and can be called in any order.
 */
using System;
using System.Data.SqlClient;
using MyLibrary;
using ToolsFun;

namespace braraTo.DAT
{
    /// <summary>
    /// Holds no fields, so each call works only from its own arguments.
    /// </summary>
    public class braraTo01
    {
        /// <summary>
        /// 取得案號 (因為 sqlset 下語句是複製沒有SqlTransaction 所以另外寫一個)
        /// </summary>
        /// <returns></returns>
        public int getSystemNo(int tmpDefault_Year, string tmpConnectionTxt)
        {


            //調整連線字串
            System.Data.SqlClient.SqlConnection MyConnection = new System.Data.SqlClient.SqlConnection(tmpConnectionTxt);

            // tmpSysNo is returned only after the lookup succeeds; a failure leaves by the rethrow
            // instead.
            int tmpSysNo;
            tmpSysNo = 0;


            SqlTransaction My_SqlTransaction = null;
            // The connection must be open before BeginTransaction, and both objects go by ref so
            // the number lookup runs inside this same transaction.
            MyConnection.Open();
            //**********************交易開始*************************
            My_SqlTransaction = MyConnection.BeginTransaction();




            try
            {
                // The arguments name table actWay, year column acwYear and number column acwNo,
                // with a step of 1 for tmpDefault_Year. The result is turned into a string and
                // parsed, so a null result throws NullReferenceException and a non-integer one
                // throws FormatException, both before Commit.
                tmpSysNo = int.Parse(MsDbFun.GetDbTableYearInc("actWay", "acwYear", tmpDefault_Year, "acwNo", 1, false, ref MyConnection, ref My_SqlTransaction).ToString());
                // Commit runs only after parsing succeeds, so a failed lookup leaves the
                // transaction uncommitted.
                My_SqlTransaction.Commit();
                return tmpSysNo;

            }
            catch (Exception)
            {
                // The bare throw keeps the original stack trace and leaves cleanup to the finally
                // block.
                throw;
            }
            finally
            {
                // Runs on both success and failure, after the return value is already fixed.
                MyConnection.Close();
            }
        }

        /// <summary>
        /// 依傳來的資訊刪除 cysalinPayDtl 資料
        /// </summary>
        public void Del_cysalinPayDtl(int tmptsbYear, int tmptsbApplyNo, int tmptsbDecideNo, int tmptsbPayYear, int tmptsbPayNo)
        {
            string strSQL = @"
DELETE FROM  cysalinPayDtl

WHERE cysalinYear=@cysalinYear
AND  cysalinApplyNo=@cysalinApplyNo 
AND  cysalinDecideNo=@cysalinDecideNo
AND  cysalinPayYear=@cysalinPayYear
AND  cysalinPayNo=@cysalinPayNo ";
            // Values are bound as parameters; every detail row that matches all five keys is deleted,
            // and a row that differs in any one of them stays.
            SqlParameter[] aPara = {new System.Data.SqlClient.SqlParameter("@cysalinYear", tmptsbYear), 
                                     new System.Data.SqlClient.SqlParameter("@cysalinApplyNo", tmptsbApplyNo),
                                     new System.Data.SqlClient.SqlParameter("@cysalinDecideNo", tmptsbDecideNo),
                                     new System.Data.SqlClient.SqlParameter("@cysalinPayYear", tmptsbPayYear),
                                     new System.Data.SqlClient.SqlParameter("@cysalinPayNo", tmptsbPayNo)};
            // The DELETE is sent through SelectQueryData with the bound parameters; if no row
            // matches, nothing is removed.
            DataBaseExt.SelectQueryData(strSQL, aPara);



        }

        /// <summary>
        /// 依傳來的資訊刪除 actPay、actPayVisa (僅限 Case) 及 cysalinPayDtl 資料
        /// </summary>
        public void Del_cysalinPayDtl_NoTrigger(int tmptsbYear, int tmptsbApplyNo, int tmptsbDecideNo, int tmptsbPayYear, int tmptsbPayNo)
        {
            // Order matters: actPay and actPayVisa are matched by joining cysalinPayDtl, so both
            // deletes must run before the cysalinPayDtl delete, or they would find no rows to remove.
            string strSQL = @"
--刪除主檔 actPay
Delete AP
From    dbo.actPay as AP   join  cysalinPayDtl  as tp ON
AP.acmYear = tp.cysalinYear
AND AP.acmNo =  tp.cysalinApplyNo
--AND AP.acmNo1      = 0
AND AP.acpPayYear = tp.cysalinPayYear
AND AP.acpPayNo=   tp.cysalinPayNoMapping
--CASE 才可以刪
join  cysalinApply as app on  app.cysalinYear = tp.cysalinYear
AND  app.cysalinApplyNo = tp.cysalinApplyNo
where app.cysalinKindNum ='Case'
AND  tp.cysalinYear=@cysalinYear
AND  tp.cysalinApplyNo=@cysalinApplyNo 
AND  tp.cysalinDecideNo=@cysalinDecideNo
AND  tp.cysalinPayYear=@cysalinPayYear
AND  tp.cysalinPayNo=@cysalinPayNo ;


--刪除明細檔  actPayVisa
Delete APV
From   dbo.actPayVisa   as APV    join  cysalinPayDtl as tp ON
APV.acmYear     = tp.cysalinYear
AND APV.acmNo       = tp.cysalinApplyNo
AND APV.acpPayYear  = tp.cysalinPayYear
AND APV.acpPayNo  =  tp.cysalinPayNoMapping   ----預撥號
AND APV.acvNo     = tp.cysalinApplySeq
AND APV.acmNo1    = tp.cysalinDecideSeq
AND APV.acvNo1    = 1
AND APV.acmNo2    = tp.cysalinDecideSeq
AND APV.acvNo2    = 1
AND APV.acvSubNo  = 1
AND APV.acmNoPrv = tp.cysalinApplyNo
--CASE 才可以刪
join  cysalinApply as app on  app.cysalinYear = tp.cysalinYear
AND  app.cysalinApplyNo = tp.cysalinApplyNo
where app.cysalinKindNum ='Case'
AND  tp.cysalinYear=@cysalinYear
AND  tp.cysalinApplyNo=@cysalinApplyNo 
AND  tp.cysalinDecideNo=@cysalinDecideNo
AND  tp.cysalinPayYear=@cysalinPayYear
AND  tp.cysalinPayNo=@cysalinPayNo ;

--刪除 cysalinPayDtl
DELETE FROM  cysalinPayDtl
WHERE cysalinYear=@cysalinYear
AND  cysalinApplyNo=@cysalinApplyNo 
AND  cysalinDecideNo=@cysalinDecideNo
AND  cysalinPayYear=@cysalinPayYear
AND  cysalinPayNo=@cysalinPayNo ";
            // The same five parameters serve all three statements. actPayVisa rows go only where
            // acvNo1, acvNo2 and acvSubNo are 1 and acmNo1 and acmNo2 equal the row's
            // cysalinDecideSeq. For an application whose cysalinKindNum is not 'Case', both joins
            // find nothing, so only the cysalinPayDtl rows are deleted and the actPay and
            // actPayVisa rows remain.
            SqlParameter[] aPara = {new System.Data.SqlClient.SqlParameter("@cysalinYear", tmptsbYear), 
                                     new System.Data.SqlClient.SqlParameter("@cysalinApplyNo", tmptsbApplyNo),
                                     new System.Data.SqlClient.SqlParameter("@cysalinDecideNo", tmptsbDecideNo),
                                     new System.Data.SqlClient.SqlParameter("@cysalinPayYear", tmptsbPayYear),
                                     new System.Data.SqlClient.SqlParameter("@cysalinPayNo", tmptsbPayNo)};
            // All three deletes go to the database as one batch in a single call.
            DataBaseExt.SelectQueryData(strSQL, aPara);



        }
    }
}
