/*
 * Adds no members to IMapper; it fixes the types to TeamViewModel and Team.
 */
using TelvoTec.DocumentManagement.Core.Models;
using TelvoTec.DocumentManagement.Models;

namespace TelvoTec.DocumentManagement.Helpers.Mappers
{
	public interface ITeamMapper : IMapper<TeamViewModel, Team>
	{
	}
}
