/// <summary>
/// What a LoadRequest downloads, and so which LoadParam field carries the result: TXT fills
/// strText, IMAGE fills pTexture2D.
/// </summary>
public enum LoadFileType
{
	TXT,
	IMAGE
}
