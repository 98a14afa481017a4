/// <summary>
/// Raised with a product's id when an in-app purchase has been paid.
/// </summary>
public static class InAppCustomEvents
{
	public static System.Action<int> UIEventTrigger;
}
