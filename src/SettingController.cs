using System;
using System.Collections;
using System.Data;

namespace cylaria.Core
{
	/// <summary>
	/// Reads the rows of SYS_WindowSetting
	/// </summary>
	public class SettingController
	{
		/// <summary>
		/// The settings of a window, name to value.
		/// </summary>
		public static Hashtable GetSettingHashTable(int windowID)
		{
			Hashtable settings = new Hashtable();
			DataTable dt = DataFactory.SelectTable("SELECT Name, Value FROM SYS_WindowSetting WHERE WindowID=@WindowID",new DataParameter("@WindowID",windowID));
			foreach(DataRow row in dt.Rows)
				settings[(string)row["Name"]] = row["Value"];
			return settings;
		}
	}
}
