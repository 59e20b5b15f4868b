/*
 * Supplies an in-memory IWorkshopRepository holding three workshops with IDs 1 to 3, built once in
 * the constructor, for lookups in tests.
 */
namespace TelvoTec.DocumentManagement.Tests.Stubs
{
    using System;
    using System.Linq;
    using TelvoTec.DocumentManagement.Core.Models;
    using TelvoTec.DocumentManagement.Core.Models.Repositories;

    public class FakeWorkshopRepository :  IWorkshopRepository
    {
        private readonly Workshop[] _fakeWorkshops;

        public Workshop GetByID(int id)
        {
            // IDs outside 1 to 3, such as 0 or 4, find no match and give null.
            return _fakeWorkshops.FirstOrDefault(w => w.ID == id);
        }

        public void Save(Workshop item)
        {
            throw new NotImplementedException();
        }

        public void Delete(Workshop item)
        {
            throw new NotImplementedException();
        }

        public bool IsUniqueName(int id, string name)
        {
            throw new NotImplementedException();
        }

        public Workshop New()
        {
            // The new Workshop is not added to the array, so GetAll and GetByID never return it.
            return new Workshop();
        }

        public Workshop[] GetAll()
        {
            // Returns the shared backing array, not a copy, so changes to its elements persist
            // across calls.
            return _fakeWorkshops;
        }

        public FakeWorkshopRepository()
        {
            _fakeWorkshops = new[]
                         {
                            new Workshop
                            {
                                ID=1,
                                Name="Workshop no. 1"
                            },
                            new Workshop()
                            {
                                ID=2,
                                Name="Workshop no. 2"
                            },
                            new Workshop()
                            {
                                ID=3,
                                Name="Workshop no. 3"
                            }
                         };
        }
    }
}
