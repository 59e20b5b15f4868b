using System;
using System.Collections.Generic;
using System.Linq;
using TelvoTec.DocumentManagement.Core.Models.Repositories;
using TelvoTec.DocumentManagement.Core.Models;
using NHibernate;
using NHibernate.Criterion;

namespace TelvoTec.DocumentManagement.Infrastructure.DataAccess
{
    /// <summary>
    /// Encapsulates all data access operations for <see cref="Workshop"/> objects.
    /// </summary>
    public class WorkshopRepository : NHibernateRepository, IWorkshopRepository
    {
        /// <summary>
        /// Gets all workshops.
        /// </summary>
        /// <returns></returns>
        public Workshop[] GetAll()
        {
            IQuery query = Session.CreateQuery("from Workshop w order by w.Name asc");
            return query.List<Workshop>().ToArray();
        }

        /// <summary>
        /// Gets the workshop with the specified id.
        /// </summary>
        /// <param name="id"></param>
        /// <returns></returns>
        public Workshop GetByID(int id)
        {
            return (Workshop)Session.CreateCriteria(typeof(Workshop))
                .Add(Restrictions.Eq("ID", id)).UniqueResult();
        }

        /// <summary>
        /// Saves or updates the specified workshop.
        /// </summary>
        /// <param name="item"></param>
        public void Save(Workshop item)
        {
            // Save always inserts, even though the summary says save or update; passing an already
            // persistent workshop relies on NHibernate's handling of that case rather than an
            // update call.
            Session.Save(item);
        }

        /// <summary>
        /// Deletes the specified workshop.
        /// </summary>
        /// <param name="item"></param>
        public void Delete(Workshop item)
        {
            Session.Delete(item);
        }

        /// <summary>
        /// Determines whether the specified workshop is unique in the system. 
        /// </summary>
        /// <param name="id">
        /// The id of the workshop currently being edited.
        /// Send 0 to this parameter if you are editing a workshop that does not 
        /// yet exist in the database. (the workshop is new).
        /// </param>
        /// <param name="name">The workshop name to test for uniqueness.</param>
        /// <returns>True, if the workshop name is not used by another workshop.</returns>
        public bool IsUniqueName(int id, string name)
        {
            // The order of the conditions does not matter; parameters are bound by name.
            IQuery query = Session.CreateQuery(
                "select count(w) from Workshop w where w.Name=:name and ID<>:id"
            );
            // Only the argument is lowered, so a stored name with capitals matches only under a
            // case-insensitive collation.
            query.SetString("name", name.ToLower());
            // An id of 0 means no existing row is excluded, which suits a workshop not yet saved.
            query.SetInt32("id", id);

            object workshopCount = query.UniqueResult();
            // The result is a boxed long from HQL count; unboxing it as int would throw.
            return ((long)workshopCount == 0);
        }
    }
}
