/// <summary>
/// Priorities for LoadManager.Load, passed where other callers write the number itself.
/// </summary>
public static class LoadPriority
{
	public const int Two = 2;
}
