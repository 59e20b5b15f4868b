/*
 * Holds form data for creating or editing a user: the plaintext password and its confirmation,
 * plus the chosen workshop id and the workshop options. UserMapper hashes Password when writing,
 * and it leaves both password fields empty when reading.
 */
using System.Web.Mvc;
using TelvoTec.DocumentManagement.Core.Models;
using TelvoTec.DocumentManagement.Helpers;

namespace TelvoTec.DocumentManagement.Models
{
	public class UserViewModel : ViewModelBase
	{
		#region Members

		private string _username;
		private string _firstname;
		private string _lastname;
		private string _email;
		private int _userLevel;
		private string _password;
		private string _passwordConfirm;

		/// <summary>
		/// Null means no workshop, and UserMapper then clears the user's workshop.
		/// </summary>
		private int? _workshopID;
		private Workshop[] _workshops;

		#endregion

		#region Properties

		public string Username
		{
			get { return _username; }
			set { _username = value; }
		}

		public string Firstname
		{
			get { return _firstname; }
			set { _firstname = value; }
		}

		public string Lastname
		{
			get { return _lastname; }
			set { _lastname = value; }
		}

		public string Email
		{
			get { return _email; }
			set { _email = value; }
		}

		public int UserLevel
		{
			get { return _userLevel; }
			set { _userLevel = value; }
		}

		public string Password
		{
			get { return _password; }
			set { _password = value; }
		}

		/// <summary>
		/// UserMapper does not read this field.
		/// </summary>
		public string PasswordConfirm
		{
			get { return _passwordConfirm; }
			set { _passwordConfirm = value; }
		}

		public int? WorkshopID
		{
			get { return _workshopID; }
			set { _workshopID = value; }
		}

		public Workshop[] Workshops
		{
			get { return _workshops; }
			set { _workshops = value; }
		}

		/// <summary>
		/// This is rebuilt from Workshops on each read, with ID as the value and Name as the text.
		/// </summary>
		public SelectList WorkshopList
		{
			get { return SelectListHelper.CreateSelectList(Workshops, "ID", "Name"); }
		}

		#endregion
	}
}
