/*
 * Deletes one payment detail row by its seven keys. Each call builds its own
 * cysalinPayDtlRepository from the two strings kept at construction and disposes it on return, so
 * no repository lives between calls.
 */
namespace braraTo.Service
{
    using braraTo.Domain;
    using braraTo.Interface.Service;
    using braraTo.Repository;

    /// <summary>
    /// tsbPayDtlService: cysalinPayDtl through cysalinPayDtlRepository
    /// </summary>
    public class tsbPayDtlService : ItsbPayDtlService
    {
        private readonly string vConnectionString;
        private readonly string vProviderName;

        public tsbPayDtlService(string pConnectionString, string pProviderName)
        {
            vConnectionString = pConnectionString;
            vProviderName = pProviderName;
        }

        /// <summary>
        /// 依七個主鍵刪除一筆 cysalinPayDtl, returns the count deleted
        /// </summary>
        public int DeleteDataByKeys(int ptsbYear, int ptsbDecideNo, int ptsbApplyNo, int ptsbPayNo, int ptsbApplySeq, int ptsbPayYear, int ptsbDecideSeq)
        {
            using (cysalinPayDtlRepository vRepository = new cysalinPayDtlRepository(vConnectionString, vProviderName))
            {
                // The arguments differ from property order: decide number comes second, apply
                // number third and pay year sixth. DbTests' (113, 7, 5, 2, 1, 114, 9) deletes the
                // row with apply 5, decide 7, pay year 114 and pay number 2. The null adds no
                // extra condition.
                return vRepository.Delete(new cysalinPayDtl
                {
                    cysalinYear = ptsbYear,
                    cysalinDecideNo = ptsbDecideNo,
                    cysalinApplyNo = ptsbApplyNo,
                    cysalinPayNo = ptsbPayNo,
                    cysalinApplySeq = ptsbApplySeq,
                    cysalinPayYear = ptsbPayYear,
                    cysalinDecideSeq = ptsbDecideSeq
                }, null);
            }
        }
    }
}
