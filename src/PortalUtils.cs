using System;
using System.Collections;
using System.Web;

namespace cylaria.Core
{
	public class PortalUtils
	{
		/// <summary>
		/// The panel controls that the page registered for this request, null when it registered none.
		/// </summary>
		public static ArrayList Panels
		{
			get{return (ArrayList)HttpContext.Current.Items["Panels"];}
			set{HttpContext.Current.Items["Panels"] = value;}
		}
	}
}
