/*
 * Generic data-access contract for EntityBase types: list all, fetch by ID, save and delete.
 */
namespace TelvoTec.DocumentManagement.Core.Models.Repositories
{
    public interface IRepository<T> where T : EntityBase
    {
        T[] GetAll();
        T GetByID(int id);
        void Save(T item);
        void Delete(T item);
    }
}
