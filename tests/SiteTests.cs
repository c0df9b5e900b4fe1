/*
 * Checks the served site end to end: it stores a domain, an action, a window and one setting
 * straight in the database, then fetches pages over HTTP and looks for markup built from those
 * rows. Get turns an HTTP error into its status code and an empty body, so a test can assert on a
 * 404. The keyword carries the clock's ticks, so each run's domain row differs from earlier runs'.
 */
using System;
using System.IO;
using System.Net;
using Xunit;

namespace cylaria.Core.Tests
{
	/// <summary>
	/// Runs against the site that run.sh serves.
	/// </summary>
	[Collection("database")]
	public class SiteTests
	{
		private const string Site = "http://127.0.0.1:8080";

		private static string Get(string path,out HttpStatusCode status)
		{
			try
			{
				string body = new WebClient().DownloadString(Site+path);
				status = HttpStatusCode.OK;
				return body;
			}
			catch(WebException ex)
			{
				status = ((HttpWebResponse)ex.Response).StatusCode;
				return "";
			}
		}

		[Fact]
		public void WindowPageShowsStoredWindow()
		{
			string keyword = "domain"+DateTime.Now.Ticks;
			object domainID = DataFactory.ExecuteScalar("INSERT INTO SYS_Domain (Keyword) VALUES (@Keyword) RETURNING ID",new DataParameter("@Keyword",keyword));
			int actionID = (int)DataFactory.ExecuteScalar("INSERT INTO SYS_Action (DomainID) VALUES (@DomainID) RETURNING ID",new DataParameter("@DomainID",domainID));
			WindowInfo win = new WindowInfo();
			win.PanelSide = "Right";
			win.ActionID = actionID;
			win.Title = "Weather";
			win.FramePath = "";
			WindowController controller = new WindowController();
			controller.Insert(win);
			// The new window's ID is read back after Insert, so the pages below can be addressed
			// by it.
			int id = controller.GetLastestWindowID();
			DataFactory.Execute("INSERT INTO SYS_WindowSetting (WindowID, Name, Value) VALUES (@WindowID, 'text', 'Sunny')",new DataParameter("@WindowID",id));

			HttpStatusCode status;
			string page = Get("/window/"+id+".aspx",out status);
			Assert.Equal(HttpStatusCode.OK,status);
			Assert.Contains("<div class=\""+keyword+"\"><h3>Weather</h3>Sunny</div>",page);
			// The form posts to the friendly address, not to the rewritten window.aspx?ID= path.
			Assert.Contains("action=\"/window/"+id+".aspx\"",page);
			Assert.Contains("href=\"/admin/module/windowsetting/"+id+"/"+actionID+".aspx\"",page);
			Assert.Contains("href=\"/admin/module/windowmove/"+id+"/up.aspx\"",page);
			foreach(string panel in new string[]{"Left","Center","Right"})
				Assert.Matches("href=\"/admin/module/windowmove/"+id+"/"+panel+"\\.aspx\"><img[^>]*/>&nbsp;To "+panel+"<",page);
			Assert.Contains("function to_delete_url(url)",page);
			Assert.Contains("javascript:to_delete_url(&#39;/admin/module/windowmove/"+id+"/delete.aspx&#39;);",page);

			// the {id}/{arg} form reaches the same page, and the form posts back to it
			page = Get("/window/"+id+"/up.aspx?x=1",out status);
			// vsRewrite adds Arg=up and keeps x=1 in the query, yet the posted address keeps the
			// friendly form.
			Assert.Contains("action=\"/window/"+id+"/up.aspx?x=1\"",page);
			Assert.Contains("<h3>Weather</h3>",page);

			// No window has ID 0, so the page answers 404.
			Get("/window/0.aspx",out status);
			Assert.Equal(HttpStatusCode.NotFound,status);

			// a page that holds the part itself, so the part reads a setting before anything reads its WindowID
			string part = Path.Combine(AppDomain.CurrentDomain.BaseDirectory,"../../../../web/part.aspx");
			// This page holds only the Html part and no window, so the heading comes out empty
			// while the setting still shows.
			File.WriteAllText(part,"<%@ Page Language=\"C#\" %>\n<%@ Register TagPrefix=\"p\" TagName=\"Html\" Src=\"~/Parts/Html.ascx\" %>\n<p:Html runat=\"server\" />");
			try
			{
				Assert.Contains("<h3></h3>Sunny</div>",Get("/part.aspx?ID="+id,out status));
			}
			finally
			{
				// Deleting in finally means a failed assertion leaves no stray page behind.
				File.Delete(part);
			}
		}
	}
}
