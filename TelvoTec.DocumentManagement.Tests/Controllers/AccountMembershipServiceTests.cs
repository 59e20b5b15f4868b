/*
 * Drives AccountMembershipService over the in-memory membership provider. The minimum length of 6
 * must come through from the provider. A created user validates only with its current password. A
 * change given a wrong old password fails and keeps the old password.
 */
namespace TelvoTec.DocumentManagement.Tests.Controllers
{
    using System.Web.Security;
    using NUnit.Framework;
    using TelvoTec.DocumentManagement.Controllers;
    using TelvoTec.DocumentManagement.Stubs;

    [TestFixture]
    public class AccountMembershipServiceTests
    {
        [Test]
        public void CreatedUserValidatesWithItsPasswordOnlyAndCanChangeIt()
        {
            var service = new AccountMembershipService(new InMemoryMembershipProvider());

            Assert.AreEqual(6, service.MinPasswordLength);
            Assert.AreEqual(MembershipCreateStatus.Success, service.CreateUser("jdoe", "secret1", "jdoe@mail.example"));
            Assert.IsTrue(service.ValidateUser("jdoe", "secret1"));
            Assert.IsFalse(service.ValidateUser("jdoe", "secret2"));
            Assert.IsFalse(service.ChangePassword("jdoe", "secret2", "secret3"));
            Assert.IsTrue(service.ChangePassword("jdoe", "secret1", "secret3"));
            Assert.IsTrue(service.ValidateUser("jdoe", "secret3"));
            Assert.IsFalse(service.ValidateUser("jdoe", "secret1"));
        }
    }
}
