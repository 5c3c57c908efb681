// Stand-in for the Helpshift SDK: HelpshiftSdk, the support desk; it shows and sends nothing.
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
		}

		public void showAlertToRateAppWithURL(string url) {
		}
	}
}
