<%@ Control Language="C#" Inherits="cylaria.Core.Window" %>
<script runat="server">
	void Page_Load(object sender,EventArgs e)
	{
		DataBind();
	}
</script>
<div class="<%# Domain %>"><h3><%# Title %></h3><%# GetSetting("text") %></div>
