// Stand-in for the TalkingData game analytics SDK: AccountType, the kinds of account the game reports.
public enum AccountType {
	ANONYMOUS = 0,
	REGISTERED = 1,
	TYPE1 = 11
}
