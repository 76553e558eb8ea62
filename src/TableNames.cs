/// <summary>
/// Names the Mail table in one public, writable static field.
/// </summary>
public static class TableNames
{
	public static string Mail = "Mail";
}
