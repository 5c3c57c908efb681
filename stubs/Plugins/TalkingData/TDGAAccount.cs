// Stand-in for the TalkingData game analytics SDK: TDGAAccount records nothing.
public class TDGAAccount {
	public static TDGAAccount SetAccount(string accountId) {
		return new TDGAAccount();
	}

	public void SetAccountType(AccountType type) {
	}

	public void SetAccountName(string accountName) {
	}

	public void SetLevel(int level) {
	}

	public void SetGameServer(string gameServer) {
	}
}
