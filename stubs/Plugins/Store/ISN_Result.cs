// Stand-in for the iOS native plug-in: ISN_Result, whether a call succeeded and, if not, its error.
public class ISN_Result {
	internal ISN_Result(ISN_Error error) {
		this.error = error;
	}

	public bool IsSucceeded { get { return error == null; } }
	public ISN_Error error { get; private set; }
}
