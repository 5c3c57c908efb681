// Stand-in for the Helpshift SDK: HelpshiftSdk, the support desk; it sends nothing and logs what it would show.
namespace Helpshift {
	public class HelpshiftSdk {
		static HelpshiftSdk instance;

		public static HelpshiftSdk getInstance() {
			if (instance == null) {
				instance = new HelpshiftSdk();
			}
			return instance;
		}

		public void install(string apiKey, string domainName, string appId) {
		}

		public void login(string identifier, string name, string email) {
		}

		public void showConversation() {
		}

		public void showFAQs() {
			System.Console.WriteLine("[Helpshift] FAQ");
		}

		public void showAlertToRateAppWithURL(string url) {
		}
	}
}
