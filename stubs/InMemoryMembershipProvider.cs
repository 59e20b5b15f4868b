// STAND-IN: replaces SqlMembershipProvider (Mono's default, which needs SQL Server) for this site.
// It keeps the users in memory, for as long as the provider lives, and has only what
// AccountMembershipService reaches; every other member says it is not supported.
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.Web.Security;

namespace TelvoTec.DocumentManagement.Stubs
{
    public class InMemoryMembershipProvider : MembershipProvider
    {
        private readonly Dictionary<string, InMemoryMembershipUser> _users =
            new Dictionary<string, InMemoryMembershipUser>(StringComparer.OrdinalIgnoreCase);
        /// <summary>
        /// The length starts at 6 here, while SqlMembershipProvider defaults to 7.
        /// </summary>
        private int _minRequiredPasswordLength = 6;

        public override void Initialize(string name, NameValueCollection config)
        {
            base.Initialize(name ?? GetType().Name, config);
            if (config != null && config["minRequiredPasswordLength"] != null)
                _minRequiredPasswordLength = int.Parse(config["minRequiredPasswordLength"]);
        }

        public override int MinRequiredPasswordLength
        {
            get { return _minRequiredPasswordLength; }
        }

        public override bool ValidateUser(string username, string password)
        {
            InMemoryMembershipUser user;
            // The password is compared as plain text, while SqlMembershipProvider stores hashed
            // passwords by default. Failed tries never lock the user out here.
            return _users.TryGetValue(username, out user) && user.Password == password;
        }

        public override MembershipUser CreateUser(string username, string password, string email, string passwordQuestion,
            string passwordAnswer, bool isApproved, object providerUserKey, out MembershipCreateStatus status)
        {
            // Only the name, the password length and a repeated name are checked. Question,
            // answer, isApproved and providerUserKey are ignored. There is no count of
            // non-alphanumeric characters and no repeated e-mail check, both of which
            // SqlMembershipProvider makes by default.
            if (string.IsNullOrEmpty(username))
                status = MembershipCreateStatus.InvalidUserName;
            else if (password == null || password.Length < MinRequiredPasswordLength)
                status = MembershipCreateStatus.InvalidPassword;
            else if (_users.ContainsKey(username))
                status = MembershipCreateStatus.DuplicateUserName;
            else
            {
                status = MembershipCreateStatus.Success;
                _users[username] = new InMemoryMembershipUser(this, username, email, password);
                return _users[username];
            }
            return null;
        }

        public override MembershipUser GetUser(string username, bool userIsOnline)
        {
            InMemoryMembershipUser user;
            return _users.TryGetValue(username, out user) ? user : null;
        }

        public override bool ChangePassword(string username, string oldPassword, string newPassword)
        {
            // A too-short new password gives false here, while SqlMembershipProvider throws an
            // ArgumentException.
            if (!ValidateUser(username, oldPassword) || newPassword == null || newPassword.Length < MinRequiredPasswordLength)
                return false;
            _users[username].Password = newPassword;
            return true;
        }

        /// <summary>
        /// A user that changes its password through the provider that made it, rather than through
        /// one looked up by name in the configuration.
        /// </summary>
        private class InMemoryMembershipUser : MembershipUser
        {
            private readonly InMemoryMembershipProvider _provider;

            public InMemoryMembershipUser(InMemoryMembershipProvider provider, string username, string email, string password)
                : base(provider.Name, username, username, email, null, null, true, false,
                    DateTime.Now, DateTime.Now, DateTime.Now, DateTime.Now, DateTime.MinValue)
            {
                _provider = provider;
                Password = password;
            }

            public string Password { get; set; }

            public override bool ChangePassword(string oldPassword, string newPassword)
            {
                return _provider.ChangePassword(UserName, oldPassword, newPassword);
            }
        }

        #region Not supported by this stand-in

        /// <summary>
        /// Each of these members throws here, while SqlMembershipProvider returns its setting or
        /// carries out the call.
        /// </summary>
        public override bool EnablePasswordRetrieval { get { throw new NotSupportedException(); } }
        public override bool EnablePasswordReset { get { throw new NotSupportedException(); } }
        public override bool RequiresQuestionAndAnswer { get { throw new NotSupportedException(); } }
        public override string ApplicationName { get { throw new NotSupportedException(); } set { throw new NotSupportedException(); } }
        public override int MaxInvalidPasswordAttempts { get { throw new NotSupportedException(); } }
        public override int PasswordAttemptWindow { get { throw new NotSupportedException(); } }
        public override bool RequiresUniqueEmail { get { throw new NotSupportedException(); } }
        public override MembershipPasswordFormat PasswordFormat { get { throw new NotSupportedException(); } }
        public override int MinRequiredNonAlphanumericCharacters { get { throw new NotSupportedException(); } }
        public override string PasswordStrengthRegularExpression { get { throw new NotSupportedException(); } }

        public override bool ChangePasswordQuestionAndAnswer(string username, string password, string newPasswordQuestion, string newPasswordAnswer) { throw new NotSupportedException(); }
        public override string GetPassword(string username, string answer) { throw new NotSupportedException(); }
        public override string ResetPassword(string username, string answer) { throw new NotSupportedException(); }
        public override void UpdateUser(MembershipUser user) { throw new NotSupportedException(); }
        public override bool UnlockUser(string userName) { throw new NotSupportedException(); }
        public override MembershipUser GetUser(object providerUserKey, bool userIsOnline) { throw new NotSupportedException(); }
        public override string GetUserNameByEmail(string email) { throw new NotSupportedException(); }
        public override bool DeleteUser(string username, bool deleteAllRelatedData) { throw new NotSupportedException(); }
        public override MembershipUserCollection GetAllUsers(int pageIndex, int pageSize, out int totalRecords) { throw new NotSupportedException(); }
        public override int GetNumberOfUsersOnline() { throw new NotSupportedException(); }
        public override MembershipUserCollection FindUsersByName(string usernameToMatch, int pageIndex, int pageSize, out int totalRecords) { throw new NotSupportedException(); }
        public override MembershipUserCollection FindUsersByEmail(string emailToMatch, int pageIndex, int pageSize, out int totalRecords) { throw new NotSupportedException(); }

        #endregion
    }
}
