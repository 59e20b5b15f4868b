/*
 * Builds a user repository, printing and rethrowing any construction error, then writes each
 * available team manager's full name and ManagesTeam value.
 */
using System;
using TelvoTec.DocumentManagement.Core.Models.Repositories;
using TelvoTec.DocumentManagement.Infrastructure.DataAccess;

namespace TelvoTec.DocumentManagement.Console
{
    class Program
    {
        static void Main(string[] args)
        {
            IUserRepository userRepository = null;

            try
            {
                userRepository = new UserRepository();
            }
            catch (Exception ex)
            {
                System.Console.WriteLine(ex.Message);

                if(ex.InnerException != null)
                    System.Console.WriteLine(ex.InnerException.Message);

                // Rethrowing ends the program here; otherwise userRepository would stay null and
                // the call below would throw.
                throw;
            }
            

            var users = userRepository.GetAvailableTeamManagers();

            foreach (var user in users)
            {
                System.Console.WriteLine(user.Fullname);
                System.Console.WriteLine(user.ManagesTeam);
            }
            
            // Waits for Enter so the output stays visible.
            System.Console.ReadLine();

        }
    }
}
