/*
 * Distinguishes three download targets: materiel data, BPS structures and POS.
 */
namespace melviFen.Dlg
{
    /// <summary>
    /// 下载的活动的类型
    /// </summary>
    enum EDownLoadActiveType
    {
        eDownLoadMateriel,
        eDownLoadBPS,
        eDownLoadPOS
    }
}
