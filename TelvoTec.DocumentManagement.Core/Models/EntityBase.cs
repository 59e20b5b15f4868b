/*
 * Base for persisted models, giving each an integer ID that starts at zero.
 */
namespace TelvoTec.DocumentManagement.Core.Models
{
    public class EntityBase
    {
        public EntityBase()
        {
            ID = 0;
        }

        public virtual int ID { get; set; }
    }
}
