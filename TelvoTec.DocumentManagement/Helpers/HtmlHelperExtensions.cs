/*
 * Builds an HTML label string by putting the target id and the label text into a fixed template.
 */
using System.Web.Mvc;

namespace TelvoTec.DocumentManagement.Helpers
{
	public static class HtmlHelperExtensions
	{
		public static string Label(this HtmlHelper helper, string labelFor, string labelText)
		{
			string input = "<label for=':for'>:text</label>";

			input = input.Replace(":for", labelFor);
			input = input.Replace(":text", labelText);

			return input;
		}
	}
}
