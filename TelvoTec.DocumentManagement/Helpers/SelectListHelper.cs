/*
 * Builds SelectLists for views, turning a null array into an empty list instead of passing it on.
 */
using System;
using System.Web.Mvc;

namespace TelvoTec.DocumentManagement.Helpers
{
    public static class SelectListHelper
    {
        public static SelectList CreateSelectList(Array array, string valueField, string displayField)
        {
            if (array == null)
                return new SelectList(new object[0]);

            return new SelectList(array, valueField, displayField);
        }
    }
}
