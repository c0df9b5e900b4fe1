/*
 * Maps rows of the SYS_Window table to WindowInfo objects and back, using fixed parameterised SQL
 * run through DataFactory. Insert and Update bind each WindowInfo field to a named parameter. Load
 * fetches one row by ID and hands it to Converting, and GetLastestWindowID reads the highest ID in
 * the table. Every method rethrows any exception to its caller.
 */
using System;
using System.Data;
using System.Data.SqlTypes;
using System.Data.SqlClient;
using System.Xml.Serialization;

namespace cylaria.Core
{
	public class WindowController
	{
		public WindowController()
		{
		}
		
		#region _sql
		/// <summary>
		/// The insert statement supplies no ID value and selects none back.
		/// </summary>
		private const string INSERT_SYS_WINDOW = "INSERT INTO SYS_Window (DesktopID, PanelSide, ActionID, OrderIndex, Title, UseFrame, FramePath)  VALUES (@DesktopID, @PanelSide, @ActionID, @OrderIndex, @Title, @UseFrame, @FramePath)";
		private const string UPDATE_SYS_WINDOW = "UPDATE SYS_Window SET  DesktopID = @DesktopID,  PanelSide = @PanelSide,  ActionID = @ActionID,  OrderIndex = @OrderIndex,  Title = @Title,  UseFrame = @UseFrame,  FramePath = @FramePath  WHERE (ID = @ID)";
		private const string LOAD_SYS_WINDOW = "SELECT * FROM SYS_Window WHERE (ID = @ID)";
		#endregion
		
		#region { core function }
		
		/// <summary>
		/// insert a window
		/// </summary>
		/// <param name="win"></param>
		/// <returns></returns>
		public int Insert(WindowInfo win)
		{
			int id=0;
			try
			{
				DataParameter[] dp=new DataParameter[7];
				dp[0] = new DataParameter("@DesktopID", win.DesktopID);
				dp[1] = new DataParameter("@PanelSide", win.PanelSide);
				dp[2] = new DataParameter("@ActionID", win.ActionID);
				dp[3] = new DataParameter("@OrderIndex", win.OrderIndex);
				dp[4] = new DataParameter("@Title", win.Title);
				dp[5] = new DataParameter("@UseFrame", win.UseFrame);
				dp[6] = new DataParameter("@FramePath", win.FramePath);
				// Returns DataFactory.Execute's result as is.
				id=DataFactory.Execute(INSERT_SYS_WINDOW,dp);
			}
			catch(Exception ex)
			{
				throw ex;
			}

			return id;
		}

		/// <summary>
		/// update a window
		/// </summary>
		/// <param name="win"></param>
		/// <returns></returns>
		public int Update(WindowInfo win)
		{
			int id=0;
			try
			{
				DataParameter[] dp=new DataParameter[8];
				dp[0] = new DataParameter("@DesktopID", win.DesktopID);
				dp[1] = new DataParameter("@PanelSide", win.PanelSide);
				dp[2] = new DataParameter("@ActionID", win.ActionID);
				dp[3] = new DataParameter("@OrderIndex", win.OrderIndex);
				dp[4] = new DataParameter("@Title", win.Title);
				dp[5] = new DataParameter("@UseFrame", win.UseFrame);
				dp[6] = new DataParameter("@FramePath", win.FramePath);
				// @ID feeds only the WHERE clause, so a WindowInfo whose ID matches no row updates
				// nothing.
				dp[7] = new DataParameter("@ID", win.ID);
				id=DataFactory.Execute(UPDATE_SYS_WINDOW,dp);
			}
			catch(Exception ex)
			{
				throw ex;
			}

			return id;
		}

		/// <summary>
		/// convert datarow to window object
		/// </summary>
		/// <param name="row"></param>
		/// <returns></returns>
		public WindowInfo Converting(DataRow row)
		{
			WindowInfo win=null;
			try
			{
				win=new WindowInfo();
				// Direct casts need non-NULL columns of exactly these types; a NULL Title or
				// FramePath arrives as DBNull and throws InvalidCastException.
				win.ID = (int)row["ID"];
				win.DesktopID = (int)row["DesktopID"];
				win.PanelSide = (string)row["PanelSide"];
				win.ActionID = (int)row["ActionID"];
				win.OrderIndex = (int)row["OrderIndex"];
				win.Title = (string)row["Title"];
				// Convert.ToBoolean accepts a bit or an integer column, so 1 becomes true and 0
				// becomes false.
				win.UseFrame = Convert.ToBoolean(row["UseFrame"]);
				win.FramePath = (string)row["FramePath"];
			}
			catch(Exception ex)
			{
				throw ex;
			}
			return win;
		}

		/// <summary>
		/// load window by id
		/// </summary>
		/// <param name="ID"></param>
		/// <returns></returns>
		public WindowInfo Load(int ID)
		{
			WindowInfo win=null;
			try
			{
				DataParameter[] dp=new DataParameter[1];
				dp[0] = new DataParameter("@ID", ID);
				DataTable dt = DataFactory.SelectTable(LOAD_SYS_WINDOW,dp);
				// With no row, win stays null, so callers must check for null; only the first row
				// is converted.
				if(dt.Rows.Count>0)
					win=Converting(dt.Rows[0]);
			}
			catch(Exception ex)
			{
				throw ex;
			}
			return win;
		}

        /// <summary>
        /// get the lastest window id
        /// </summary>
        /// <returns>id</returns>
        public int GetLastestWindowID()
        {
            try
            {
                string sql = "select max(id) from sys_window";
                object id = DataFactory.ExecuteScalar(sql);
                // MAX over an empty table yields NULL, which arrives as DBNull, so the method
                // returns -1; with IDs 3, 7 and 9 it returns 9.
                if (id != null && id != DBNull.Value)
                    return Convert.ToInt32(id);
            }
            catch (Exception ex)
            {
                throw ex;
            }
            return -1;
        }

		#endregion
		
	}
}
