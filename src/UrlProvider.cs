using System;
using System.Web;

namespace cylaria.Core
{
	/// <summary>
	/// Friendly addresses, which vsRewrite turns back into pages with their query
	/// </summary>
	public class UrlProvider
	{
		/// <summary>
		/// AdminUrl("module","windowmove","5","up") gives ~/admin/module/windowmove/5/up.aspx,
		/// made absolute against the application's path.
		/// </summary>
		public static string AdminUrl(params string[] parts)
		{
			return VirtualPathUtility.ToAbsolute("~/admin/"+string.Join("/",parts)+".aspx");
		}
	}
}
