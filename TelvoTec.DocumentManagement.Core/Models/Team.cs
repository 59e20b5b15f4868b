/*
 * Team model: a named entity with one manager User and a list of Workshops, linked back through
 * Workshop.Team.
 */
using System.Collections.Generic;

namespace TelvoTec.DocumentManagement.Core.Models
{
    public class Team : EntityBase
    {
        public virtual string Name { get; set; }
        public virtual User Manager { get; set; }
        public virtual IList<Workshop> Workshops { get; set; }
    }
}
