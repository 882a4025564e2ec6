using braraTo.DAT;


namespace braraTo.Biz
{
   public class braraToBase01
    {

		//自動取號用
		public int getSystemNo(int tmpDefault_Year, string tmpConnectionTxt)
		{
			// Each call builds a fresh braraTo01 and keeps no state here, so the serial number
			// comes only from the data layer for the given year and connection text.
			return new braraTo01().getSystemNo(tmpDefault_Year, tmpConnectionTxt);

		} //getSystemNo

        //刪除："獎助學金申請-獎助學金撥款資料檔-CysalinPayDtl"
        public void Del_cysalinPayDtl( int tmptsbYear, int tmptsbApplyNo, int tmptsbDecideNo, int tmptsbPayYear, int tmptsbPayNo )
        {
            new braraTo01().Del_cysalinPayDtl( tmptsbYear, tmptsbApplyNo, tmptsbDecideNo, tmptsbPayYear, tmptsbPayNo );

        } //Del_cysalinPayDtl

        //刪除："獎助學金申請-獎助學金撥款資料檔-CysalinPayDtl"--- 取消時使用
        public void Del_cysalinPayDtl_NoTrigger( int tmptsbYear, int tmptsbApplyNo, int tmptsbDecideNo, int tmptsbPayYear, int tmptsbPayNo )
        {
            // Used when a payout is cancelled; keep it apart from Del_cysalinPayDtl, which deletes the
            // same keys but without skipping triggers.
            new braraTo01().Del_cysalinPayDtl_NoTrigger( tmptsbYear, tmptsbApplyNo, tmptsbDecideNo, tmptsbPayYear, tmptsbPayNo );

        } //Del_cysalinPayDtl_NoTrigger


    } //braraToBase01
} ///namespace braraTo.Biz
