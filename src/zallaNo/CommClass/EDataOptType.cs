/*
 * Chooses between ERP server data, valued 0, and local data.
 */
using System.Windows.Forms;

namespace zallaNo.CommClass
{
    public enum EDataOptType
    {
        eOptErpServerData = 0,
        eOptLocalData,
    }
}
