/*
 * Holds form data for a workshop: the name, the chosen manager and team as nullable ids with
 * display names, and the candidate lists for two drop-downs. WorkshopValidator requires Name,
 * ManagerId and TeamId.
 */
using System.Web.Mvc;
using TelvoTec.DocumentManagement.Core.Models;
using TelvoTec.DocumentManagement.Helpers;

namespace TelvoTec.DocumentManagement.Models
{
	public class WorkshopViewModel : ViewModelBase
	{
		#region Members

		private string _name;
		private int? _managerId;
		private string _managerName;
		private int? _teamId;
		private string _teamName;

		private User[] _managers;
		private Team[] _teams;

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

		/// <summary>
		/// Null means no team was picked, and the validator reports it under TeamId.
		/// </summary>
		public int? TeamId
		{
			get { return _teamId; }
			set { _teamId = value; }
		}

		public string TeamName
		{
			get { return _teamName; }
			set { _teamName = value; }
		}

		public User[] Managers
		{
			get { return _managers; }
			set { _managers = value; }
		}

		public Team[] Teams
		{
			get { return _teams; }
			set { _teams = value; }
		}

		/// <summary>
		/// This is rebuilt from Teams on every access, with ID as the value and Name as the text.
		/// </summary>
		public SelectList TeamList
		{
			get { return SelectListHelper.CreateSelectList(Teams, "ID", "Name"); }
		}

		public SelectList ManagerList
		{
			get { return SelectListHelper.CreateSelectList(Managers, "ID", "Fullname"); }
		}

		#endregion
	}
}
