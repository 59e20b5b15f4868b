/*
 * Workshop model tying together its manager, its member Users and the Team it belongs to,
 * mirroring Team.Workshops.
 */
using System.Collections.Generic;

namespace TelvoTec.DocumentManagement.Core.Models
{
    public class Workshop : EntityBase
    {
        public virtual string Name { get; set; }
        public virtual User Manager { get; set; }
        public virtual IList<User> Members { get; set; }
        public virtual Team Team { get; set; }
    }
}
