/*
 * Holds form data for a team: its name, the chosen manager's id and name, and the candidate
 * managers for a drop-down.
 */
using System.Web.Mvc;
using TelvoTec.DocumentManagement.Core.Models;
using TelvoTec.DocumentManagement.Helpers;

namespace TelvoTec.DocumentManagement.Models
{
	public class TeamViewModel : ViewModelBase
	{
		#region Members

		private string _name;
		private int? _managerId;
		private string _managerName;

		private User[] _managers;

		#endregion

		#region Properties

		public string Name
		{
			get { return _name; }
			set { _name = value; }
		}

		public int? ManagerId
		{
			get { return _managerId; }
			set { _managerId = value; }
		}

		public string ManagerName
		{
			get { return _managerName; }
			set { _managerName = value; }
		}

		public User[] Managers
		{
			get { return _managers; }
			set { _managers = value; }
		}

		/// <summary>
		/// This is rebuilt from Managers on every read, passing ID as the value and Fullname as the
		/// text, so Managers must be set before the view renders.
		/// </summary>
		public SelectList ManagerList
		{
			get { return SelectListHelper.CreateSelectList(Managers, "ID", "Fullname"); }
		}

		#endregion
	}
}
