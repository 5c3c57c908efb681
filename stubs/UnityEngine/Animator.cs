// Stand-in for the Unity engine (UnityEngine): Animator, holding the state it was told to play; animates nothing.
using System.Text;

namespace UnityEngine {
	public class Animator : Behaviour {
		private static uint[] s_CrcTable;

		private int m_StateHash;
		private float m_Speed = 1f;

		public float speed { get { return m_Speed; } set { m_Speed = value; } }

		public void Play(int stateNameHash, int layer = -1, float normalizedTime = float.NegativeInfinity) {
			m_StateHash = stateNameHash;
		}

		// Parameters drive no state machine here.
		public void SetTrigger(string name) {
		}

		public void SetInteger(string name, int value) {
		}

		public AnimatorStateInfo GetCurrentAnimatorStateInfo(int layerIndex) {
			return new AnimatorStateInfo(m_StateHash);
		}

		// CRC-32 of the name, as Unity hashes state and parameter names.
		public static int StringToHash(string name) {
			if (s_CrcTable == null) {
				uint[] table = new uint[256];
				for (uint n = 0; n < 256; n++) {
					uint c = n;
					for (int k = 0; k < 8; k++) {
						c = (c & 1) != 0 ? 0xEDB88320u ^ (c >> 1) : c >> 1;
					}
					table[n] = c;
				}
				s_CrcTable = table;
			}
			uint crc = 0xFFFFFFFFu;
			foreach (byte b in Encoding.UTF8.GetBytes(name)) {
				crc = s_CrcTable[(crc ^ b) & 0xFF] ^ (crc >> 8);
			}
			return (int)(crc ^ 0xFFFFFFFFu);
		}
	}
}
