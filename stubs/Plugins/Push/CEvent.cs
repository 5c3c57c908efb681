// Stand-in for the UnionAssets.FLE event system of the Android/iOS native plug-ins: CEvent, one dispatched event.
namespace UnionAssets.FLE {
	public class CEvent {
		internal CEvent(object data) {
			this.data = data;
		}

		public object data { get; private set; }
	}
}
