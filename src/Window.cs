/*
 * Base user control for a portal window. It stores the window's placement values and reads its ID
 * from the request's ID query parameter when none was set. It can look up the domain keyword for
 * an action, and it loads the window's settings once and keeps them. ShowAdminMenu builds a
 * horizontal admin menu whose child links each carry WindowID, so WindowID must resolve to the
 * right window before the menu is built.
 */
using System;
using System.Collections;
using System.Web.UI.WebControls;

namespace cylaria.Core
{
	/// <summary>
	/// 置顶页面组件
	/// </summary>
	public abstract class Window:System.Web.UI.UserControl
	{

		protected override void OnInit(EventArgs e)
		{
			this.Load +=new EventHandler(Window_Load);
			base.OnInit (e);
		}

		private void Window_Load(object sender,EventArgs e)
		{

		}


		/// { property define
		private string title ="" ;
		/// <summary>
		/// Zero means not yet known, and the WindowID getter then falls back to the query string.
		/// </summary>
		private int _windowID = 0;
		private string _DesktopID = "";
		private string _Panel = "";
		private int _ActionID = 0;
		private string _ControlPath = "";
		private string _Domain="";
		private string _Action ="";

		public Window()
		{
			
		}
		public int WindowID
		{
			get{
				// A missing ID parameter gives 0 from Convert.ToInt32, so the field stays 0 and
				// the query string is read again on every access; a non-numeric value throws
				// FormatException.
				if(_windowID==0)
					_windowID = System.Convert.ToInt32(Request.QueryString["ID"]);
				return _windowID;
			}
			set{_windowID = value;}
		}
		public string DesktopID
		{
			set{_DesktopID = value;}
			get{return _DesktopID;}
		}
		public string Panel
		{
			set{_Panel = value;}
			get{return _Panel;}
		}
		public int ActionID
		{
			set{_ActionID = value;}
			get{return _ActionID;}
		}
		public string ControlPath
		{
			set{_ControlPath = value;}
			get{return _ControlPath;}
		}
		public string Domain
		{
			set{_Domain = value;}
			get{return this._Domain;}
		}
		public string Action
		{
			set{_Action = value;}
			get{return this._Action;}
		}
		public string Title
		{
			set{title=value;}
			get{return title;}
		}
		/// } 

		
		public string GetDomainKeyword(int actionID)
		{
			// Joins the action to its domain so one scalar query returns the keyword, with the
			// action ID bound as a parameter.
			string strSQLDes = "SELECT SYS_Domain.Keyword  FROM SYS_Action INNER JOIN  SYS_Domain ON SYS_Action.DomainID = SYS_Domain.ID WHERE  SYS_Action.ID=@ActionID";
			DataParameter dp = new DataParameter("@ActionID",actionID);
			object domainKeyword = DataFactory.ExecuteScalar(strSQLDes,dp);
			// No matching action gives null and an empty string is returned; a NULL keyword
			// arrives as DBNull, whose ToString is also empty.
			if(domainKeyword!=null)
				return domainKeyword.ToString();
			else
				return "";
		}

		#region { create admin menu /admin/windowsetting.aspx?
		private System.Web.UI.WebControls.MenuItem CreateMenu(string text,string url,string imageurl)
		{
			System.Web.UI.WebControls.MenuItem item = new System.Web.UI.WebControls.MenuItem();
			item.Text=text;
			item.NavigateUrl = url;
			item.ImageUrl = imageurl;
			return item;
		}

		public void ShowAdminMenu()
		{
			System.Web.UI.WebControls.Menu menuRoot = new System.Web.UI.WebControls.Menu();
			menuRoot.Orientation = Orientation.Horizontal;
			menuRoot.DynamicMenuStyle.BackColor = System.Drawing.ColorTranslator.FromHtml("#CAD5EA");
			menuRoot.DynamicMenuStyle.HorizontalPadding = Unit.Pixel(1);
			menuRoot.DynamicMenuStyle.BorderStyle = BorderStyle.Solid;
			menuRoot.DynamicMenuStyle.BorderWidth = Unit.Pixel(1);
			menuRoot.DynamicHoverStyle.BackColor = System.Drawing.Color.FloralWhite;
			menuRoot.DynamicMenuItemStyle.CssClass="window_admin_menu";
			// Inserting at index 0 makes the menu render ahead of any content the window already
			// holds.
			this.Controls.AddAt(0,menuRoot);

			// The top item has only an icon, with empty text and URL, and serves as the anchor for
			// the commands added below it.
			System.Web.UI.WebControls.MenuItem item = CreateMenu("","",this.ResolveUrl("~/images/menuadmin.gif"));			
			menuRoot.Items.Add(item);

			item.ChildItems.Add(CreateMenu("&nbsp;Properties",UrlProvider.AdminUrl("module","window",WindowID.ToString()),this.ResolveUrl("~/images/edit.gif")));
			item.ChildItems.Add(CreateMenu("&nbsp;Setting",SettingUrl,this.ResolveUrl("~/images/setting.gif")));
			item.ChildItems.Add(CreateMenu("&nbsp;Move Up",UrlProvider.AdminUrl("module","windowmove",WindowID.ToString(),"up"),this.ResolveUrl("~/images/icon-up.gif")));
			item.ChildItems.Add(CreateMenu("&nbsp;Move Down",UrlProvider.AdminUrl("module","windowmove",WindowID.ToString(),"down"),this.ResolveUrl("~/images/icon-down.gif")));

			// panel list
			if(PortalUtils.Panels!=null)
			{
				// Adds one move target per panel; for example, panels with IDs Left and Right add
				// "To Left" and "To Right", each passing the panel ID as the windowmove argument.
				for(int i=0;i<PortalUtils.Panels.Count;i++)
				{
					System.Web.UI.Control ctl = (System.Web.UI.Control)PortalUtils.Panels[i];
					item.ChildItems.Add(CreateMenu("&nbsp;To "+ctl.ID,UrlProvider.AdminUrl("module","windowmove",WindowID.ToString(),ctl.ID),this.ResolveUrl("~/images/menu.gif")));
				}
			}

			// javascript delete function
			if(!this.Page.ClientScript.IsClientScriptBlockRegistered("delete_window"))
			{
				string strDeleteJs = @"
<script language='javascript'>
    function to_delete_url(url)
    {
        if(confirm('do you really want to delete?'))
            window.location.href=url;
    }
</script>";
				this.Page.ClientScript.RegisterClientScriptBlock(typeof(string),"delete_window",strDeleteJs);
			}
			// Delete does not link straight to the windowmove delete URL but calls to_delete_url,
			// which navigates only after the user confirms.
			string urlDelButton = "javascript:to_delete_url('"+UrlProvider.AdminUrl("module","windowmove",WindowID.ToString(),"delete")+"');";

			item.ChildItems.Add(CreateMenu("&nbsp;Copy",UrlProvider.AdminUrl("module","windowmove",WindowID.ToString(),"copy"),this.ResolveUrl("~/images/copy.gif")));
			item.ChildItems.Add(CreateMenu("&nbsp;Delete",urlDelButton,this.ResolveUrl("~/images/delete.gif")));
		}


		#endregion

		#region SettingUrl
		public string SettingUrl
		{
			get
			{
				// Carries both IDs; for example, window 12 with action 3 passes "12" and "3" to
				// AdminUrl.
				return UrlProvider.AdminUrl("module","windowsetting",WindowID.ToString(),ActionID.ToString());
			}
		}

		#endregion

		#region GetSetting
		private Hashtable settings = null;
		/// <summary>
		/// Settings are loaded on the first call and kept for the life of this part.
		/// </summary>
		public string GetSetting(string name)
		{
			// The table is fetched for the WindowID current at the first call, and a later change
			// to WindowID does not reload it.
			if(settings == null)
				settings = SettingController.GetSettingHashTable(WindowID);

			if(settings.ContainsKey(name))
				return settings[name].ToString();
			else
				return "";
		}
		#endregion
	}
}
