using System;

namespace cylaria.Core
{
	/// <summary>
	/// A row of SYS_Window
	/// </summary>
	public class WindowInfo
	{
		public int ID;
		public int DesktopID;
		public string PanelSide;
		public int ActionID;
		public int OrderIndex;
		public string Title;
		public bool UseFrame;
		public string FramePath;
	}
}
