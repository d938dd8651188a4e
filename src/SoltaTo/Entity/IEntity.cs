/*
 * Entity contracts: a component lifecycle, a value object carrying IDs, and a generic holder
 * constrained to that value object.
 */
namespace SoltaTo.Entity
{
    public interface IEntityComponent
    {
        void Init();
        void Refresh();
        void Update();
        /// <summary>
        /// When no argument is passed, isDestroyData is true.
        /// </summary>
        void Destroy(bool isDestroyData = true);
    }

    public interface IEntityVO
    {
        int ServerID { get; set; }
        int ConfigID { get; set; }
    }

    public interface IEntity<T> where T : IEntityVO
    {
        T EntityVO { get; set; }
    }
}
