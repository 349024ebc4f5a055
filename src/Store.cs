/// <summary>
/// Store.
/// </summary>
public enum Store
{
	Google=0,
	Amazon=1,
	iOS=2
}
