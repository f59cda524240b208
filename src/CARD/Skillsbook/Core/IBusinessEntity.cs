/*
 * Marks an entity that is identified by a settable integer ID.
 */
namespace CARD.Skillsbook.Core
{
    public interface IBusinessEntity
    {
        int ID { get; set; }
    }
}
