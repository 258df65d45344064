// Stand-in for the data provider (Borland.Data.Provider), which cannot be had. A connection with
// provider=Interbase hands on to FirebirdSql.Data.FirebirdClient; Firebird stands in for InterBase.
using System;
using System.Collections.Generic;
using FirebirdSql.Data.FirebirdClient;

namespace Borland.Data.Provider
{
	public class BdpConnection
	{
		public string ConnectionString { get; set; }
		public string ConnectionOptions { get; set; }

		/// <summary>Opens a Firebird connection: database=host:path gives the server and the database,
		/// username and password the user, sqldialect the dialect.</summary>
		internal FbConnection Open()
		{
			var settings = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
			foreach (string pair in (ConnectionString + ";" + ConnectionOptions).Split(';'))
			{
				int equals = pair.IndexOf('=');
				if (equals > 0)
					settings[pair.Substring(0, equals).Trim()] = pair.Substring(equals + 1).Trim();
			}
			if (!string.Equals(settings["provider"], "Interbase", StringComparison.OrdinalIgnoreCase))
				throw new NotSupportedException("Only provider=Interbase is handed on, to Firebird");
			string database = settings["database"];
			int colon = database.IndexOf(':');
			var builder = new FbConnectionStringBuilder
			{
				DataSource = database.Substring(0, colon),
				Database = database.Substring(colon + 1),
				UserID = settings["username"],
				Password = settings["password"],
				Dialect = int.Parse(settings["sqldialect"])
			};
			var connection = new FbConnection(builder.ToString());
			connection.Open();
			return connection;
		}
	}
}
