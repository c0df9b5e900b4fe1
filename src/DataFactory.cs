using System;
using System.Configuration;
using System.Data;
using Npgsql;

namespace cylaria.Core
{
	/// <summary>
	/// Runs SQL on the PostgreSQL database named by the ConnectionString app setting; each call
	/// opens its own connection and closes it.
	/// </summary>
	public class DataFactory
	{
		private static NpgsqlCommand CreateCommand(string sql,DataParameter[] parameters)
		{
			NpgsqlCommand cmd = new NpgsqlCommand(sql,new NpgsqlConnection(ConfigurationManager.AppSettings["ConnectionString"]));
			foreach(DataParameter dp in parameters)
				cmd.Parameters.AddWithValue(dp.Name,dp.Value);
			cmd.Connection.Open();
			return cmd;
		}

		public static object ExecuteScalar(string sql,params DataParameter[] parameters)
		{
			using(NpgsqlCommand cmd = CreateCommand(sql,parameters))
			using(cmd.Connection)
				return cmd.ExecuteScalar();
		}

		/// <summary>
		/// Returns the number of rows affected.
		/// </summary>
		public static int Execute(string sql,params DataParameter[] parameters)
		{
			using(NpgsqlCommand cmd = CreateCommand(sql,parameters))
			using(cmd.Connection)
				return cmd.ExecuteNonQuery();
		}

		public static DataTable SelectTable(string sql,params DataParameter[] parameters)
		{
			DataTable dt = new DataTable();
			using(NpgsqlCommand cmd = CreateCommand(sql,parameters))
			using(cmd.Connection)
				new NpgsqlDataAdapter(cmd).Fill(dt);
			return dt;
		}
	}
}
