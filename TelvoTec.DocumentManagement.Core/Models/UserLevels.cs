/*
 * Ranks users from WorkshopMember (0) up to Administrator (5); User.UserLevel stores these as
 * ints.
 */
namespace TelvoTec.DocumentManagement.Core.Models
{
    public enum UserLevels
    {
        WorkshopMember = 0,
        WorkshopManager = 1,
        TeamManager = 2,
        ManagementTeamMember = 3,
        Director = 4,
        Administrator = 5
    }
}
