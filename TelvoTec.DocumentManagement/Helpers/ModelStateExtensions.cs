/*
 * Copies each validation error into MVC model state, keyed by its property name, so the matching
 * form field shows the message.
 */
using System.Collections.Generic;
using System.Web.Mvc;
using TelvoTec.DocumentManagement.Infrastructure;

namespace TelvoTec.DocumentManagement.Helpers
{
	public static class ModelStateExtensions
	{
		public static void AddModelErrors(this ModelStateDictionary state, IEnumerable<ValidationError> errors)
		{
			foreach (ValidationError error in errors)
			{
				state.AddModelError(error.PropertyName, error.ErrorMessage);
			}
		}
	}
}
