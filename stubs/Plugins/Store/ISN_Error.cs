// Stand-in for the iOS native plug-in: ISN_Error, the code and description of a failure.
public class ISN_Error {
	internal ISN_Error(int code, string description) {
		this.code = code;
		this.description = description;
	}

	public int code { get; private set; }
	public string description { get; private set; }
}
