public static class TableNames
{
	public static string ij = "Mail";
}
