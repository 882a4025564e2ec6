/*
 * Declares a service contract that deletes data selected by seven integer key values, returning an
 * int.
 */
namespace braraTo.Interface.Service
{
    using braraTo.Domain;

    /// <summary>
    /// ItsbPayDtlService
    /// </summary>
    public interface ItsbPayDtlService
    {
        int DeleteDataByKeys(int ptsbYear, int ptsbDecideNo, int ptsbApplyNo, int ptsbPayNo, int ptsbApplySeq, int ptsbPayYear, int ptsbDecideSeq);
    }
}
