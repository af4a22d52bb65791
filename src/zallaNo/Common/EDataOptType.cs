/*
 * Selects whether data operations target ERP server data or local data.
 */
namespace zallaNo.Common
{
    // 数据操作类型
    public enum EDataOptType
    {
        eOptErpServerData,
        eOptLocalData
    }
}
