using System;
using System.Text.RegularExpressions;
using System.Web;

namespace cylaria.Core
{
	/// <summary>
	/// Rewrites ~/{path}/{id}.aspx to ~/{path}.aspx?ID={id} and ~/{path}/{id}/{arg}.aspx to
	/// ~/{path}.aspx?ID={id}&amp;Arg={arg}, keeping the request's own query after them.
	/// </summary>
	public class vsRewrite
	{
		private static Regex friendlyUrl = new Regex(@"^(~/.+?)/(\d+)(/([^/]+))?\.aspx$",RegexOptions.IgnoreCase);

		public void rewriteURL(HttpApplication app)
		{
			HttpRequest request = app.Context.Request;
			Match m = friendlyUrl.Match(request.AppRelativeCurrentExecutionFilePath);
			if(!m.Success)
				return;

			string query = "ID="+m.Groups[2].Value;
			if(m.Groups[4].Success)
				query += "&Arg="+m.Groups[4].Value;
			if(request.Url.Query.Length>1)
				query += "&"+request.Url.Query.Substring(1);
			app.Context.RewritePath(m.Groups[1].Value+".aspx?"+query);
		}
	}
}
