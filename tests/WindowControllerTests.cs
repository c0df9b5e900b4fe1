/*
 * Round-trips one window through the controller: Insert must report one row, the new ID comes from
 * GetLastestWindowID, and Load must give back every field as stored, both before and after an
 * Update that changes Title and UseFrame.
 */
using System;
using Xunit;

namespace cylaria.Core.Tests
{
	[Collection("database")]
	public class WindowControllerTests
	{
		[Fact]
		public void InsertLoadUpdate()
		{
			WindowController controller = new WindowController();
			WindowInfo win = new WindowInfo();
			win.DesktopID = 3;
			win.PanelSide = "Left";
			win.ActionID = 7;
			win.OrderIndex = 2;
			win.Title = "news";
			win.UseFrame = true;
			win.FramePath = "/frame.aspx";
			Assert.Equal(1,controller.Insert(win));
			win.ID = controller.GetLastestWindowID();

			WindowInfo loaded = controller.Load(win.ID);
			Assert.Equal(new object[]{win.ID,3,"Left",7,2,"news",true,"/frame.aspx"},
				new object[]{loaded.ID,loaded.DesktopID,loaded.PanelSide,loaded.ActionID,loaded.OrderIndex,loaded.Title,loaded.UseFrame,loaded.FramePath});

			win.Title = "links";
			win.UseFrame = false;
			Assert.Equal(1,controller.Update(win));
			loaded = controller.Load(win.ID);
			Assert.Equal("links",loaded.Title);
			Assert.False(loaded.UseFrame);

			// Load returns null for an ID that matches no row.
			Assert.Null(controller.Load(0));
		}
	}
}
