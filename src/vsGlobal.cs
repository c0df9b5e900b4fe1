/*
 * Application class that rewrites the URL at BeginRequest and refreshes a cached tracking URL at
 * AuthenticateRequest. If either step throws, the error message is written into the response and
 * the request continues.
 */
using System;
using System.Configuration;
using System.Web;
using System.Web.Security;
using System.Web.SessionState;
using System.Web.UI;
using System.Web.UI.WebControls;
using System.Web.UI.HtmlControls;
namespace cylaria.Core
{
	public class vsGlobal : System.Web.HttpApplication
	{
		public override void Init()
		{
			BeginRequest +=new EventHandler(vsGlobal_BeginRequest);
			AuthenticateRequest+=new EventHandler(vsGlobal_AuthenticateRequest);
			base.Init();
		}
		private string getTrackUrl()
		{
			// The track_url app setting is cached in Application state; if the setting is absent,
			// null is cached and it is read from configuration again on each call.
			if(HttpContext.Current.Application["TrackUrl"]!=null)
				return HttpContext.Current.Application["TrackUrl"].ToString();
			
			string turl = ConfigurationSettings.AppSettings["track_url"];
			HttpContext.Current.Application["TrackUrl"]=turl;
			return turl;
		}
		private void vsGlobal_AuthenticateRequest(object sender, EventArgs e)
		{
			try{
				// ctu command come
				if(HttpContext.Current.Request.QueryString["CTU"]!=null)
					HttpContext.Current.Application["TrackUrl"]=null;

				// A CTU query parameter clears the cache first, so this call reloads track_url
				// from configuration.
				getTrackUrl();
			}
			catch(Exception ex){
				Response.Write(ex.Message);
			}
		}

		private void vsGlobal_BeginRequest(object sender, EventArgs e)
		{
			try{
				vsRewrite rw = new vsRewrite();
                rw.rewriteURL(Context.ApplicationInstance);
			}
			catch(Exception ex){
				Response.Write(ex.Message);
			}
		}
	}
}
