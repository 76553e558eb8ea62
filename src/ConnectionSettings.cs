/*
 * Points the connection at Database.db in the program's startup folder.
 */
using System.IO;
using System.Windows.Forms;

public static class ConnectionSettings
{
	public static string ConnectionString = "Data Source=" + Path.Combine(Application.StartupPath, "Database.db");
}
