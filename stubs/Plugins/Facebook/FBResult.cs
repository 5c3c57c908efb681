// Stand-in for the Facebook SDK (6.x API): FBResult, the text of an answer.
public class FBResult {
	public FBResult(string text) {
		Text = text;
	}

	public string Text { get; private set; }
}
