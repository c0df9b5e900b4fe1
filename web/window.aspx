<%@ Page Language="C#" %>
<%@ Import Namespace="cylaria.Core" %>
<script runat="server">
	/// <summary>
	/// The page that /window/{id}.aspx is rewritten to: shows the window of ?ID= in its panel.
	/// </summary>
	void Page_Init(object sender,EventArgs e)
	{
		PortalUtils.Panels = new ArrayList(new Control[]{Left,Center,Right});
		Window part = (Window)LoadControl("~/Parts/Html.ascx");
		WindowInfo win = new WindowController().Load(part.WindowID);
		if(win==null)
		{
			Response.StatusCode = 404;
			Response.End();
		}
		part.Title = win.Title;
		part.DesktopID = win.DesktopID.ToString();
		part.Panel = win.PanelSide;
		part.ActionID = win.ActionID;
		part.Domain = part.GetDomainKeyword(part.ActionID);
		FindControl(win.PanelSide).Controls.Add(part);
		part.ShowAdminMenu();
	}
</script>
<html>
<head runat="server"><title>window</title></head>
<body>
<cy:vsHtmlForm id="form" runat="server">
	<asp:PlaceHolder id="Left" runat="server" />
	<asp:PlaceHolder id="Center" runat="server" />
	<asp:PlaceHolder id="Right" runat="server" />
</cy:vsHtmlForm>
</body>
</html>
