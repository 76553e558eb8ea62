// Stand-in for the program's string table. The program keeps its strings hidden behind numbers,
// and they stay hidden: each call gives back its number as text.
public static class StringTable
{
	public static string Get(int id)
	{
		return id.ToString();
	}
}
