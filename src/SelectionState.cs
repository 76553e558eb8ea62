/// <summary>
/// What RangeSelectionForm hands back: whether it was confirmed, and the checked items.
/// </summary>
public static class SelectionState
{
	public static bool IsConfirmed;

	public static string SelectedItems;
}
