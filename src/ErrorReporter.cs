using System;
using System.IO;
using System.Windows.Forms;

/// <summary>
/// Every handler's catch block hands its error here. The entry is appended to Errors.log beside
/// the program and nothing is shown to the user.
/// </summary>
public static class ErrorReporter
{
	public static void Report(string message, string title, string time)
	{
		File.AppendAllText(Path.Combine(Application.StartupPath, "Errors.log"), time + " | " + title + Environment.NewLine + message + Environment.NewLine + Environment.NewLine);
	}
}
