/*
 * Stages of a task: none, preparing, started, running, failed, finished.
 */
namespace melviFen.ProjBussiness
{
    public enum EProcessState
    {
        eNoTask,
        ePreparing,
        eStart,
        eProcessing,
        eOccurException,
        eFinished
    }
}
