/*
 * Form control that renders its base attributes into a buffer, then replaces the action value with
 * the HTML-encoded raw request URL, so the form posts back to the URL the browser asked for.
 */
using System;
using System.Web;
using System.Web.UI;
using System.Web.UI.HtmlControls;
using System.IO;

namespace cylaria.Core
{
	public class vsHtmlForm : HtmlForm
	{
		protected override void RenderAttributes(HtmlTextWriter writer) {

			StringWriter sw = new StringWriter();
			HtmlTextWriter htw = new HtmlTextWriter(sw);

			base.RenderAttributes(htw);

			string s = sw.ToString();
			int attributeIndex = s.IndexOf("action=\"");

			if (attributeIndex >= 0){

				// Starting at attributeIndex+8 skips the eight characters of action=", and the +1
				// makes the removed span include the closing quote.
				int endingQuoteIndex = s.IndexOf("\"", attributeIndex+8)+1;
				s = s.Remove(attributeIndex, endingQuoteIndex-attributeIndex);
				s = s.Insert(attributeIndex, "action=\"" + HttpUtility.HtmlAttributeEncode(HttpContext.Current.Request.RawUrl) + "\"");
			}
         
			writer.Write(s);
		}
	}
}
