/*
 * User model holding login names, contact details, an integer access level, salted password data
 * and links to the workshop the user belongs to and any workshop or team they manage.
 */
namespace TelvoTec.DocumentManagement.Core.Models
{
    public class User : EntityBase
    {
        public User()
        {
            // New users start at the lowest rank, WorkshopMember (0), stored as an int rather than
            // the enum.
            UserLevel = (int)UserLevels.WorkshopMember;
        }

        public virtual string Username { get; set; }
        public virtual string Firstname { get; set; }
        public virtual string Lastname { get; set; }
        public virtual string Email { get; set; }
        public virtual int UserLevel { get; set; }

        // Password hashing
        public virtual string PasswordSalt { get; set; }
        public virtual string PasswordHash { get; set; }

        public virtual Workshop Workshop { get; set; }
        public virtual Workshop ManagesWorkshop { get; set; }
        public virtual Team ManagesTeam { get; set; }

        public virtual string Fullname
        {
            get
            {
                // Surname comes first: Lastname "X" and Firstname "Y" give "X Y"; a null part
                // concatenates as empty, leaving the space.
                return Lastname + " " + Firstname;
            }
        }
    }
}
