/*
 * Table contract: a settable TablePath and InitTable, which reports back through a bool callback.
 */
namespace SoltaTo.PB.Table
{
    public interface ITable
    {
        string TablePath { get; set; }

        void InitTable(System.Action<bool> initCallback);
    }
}
