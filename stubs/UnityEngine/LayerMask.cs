// Stand-in for the Unity engine (UnityEngine): LayerMask, layer names and numbers.
using System.Collections.Generic;

namespace UnityEngine {
	public struct LayerMask {
		// Unity's built-in layers, then the game's own (numbered from 8 as Unity's user layers are).
		private static readonly Dictionary<string, int> s_Layers = new Dictionary<string, int> {
			{ "Default", 0 },
			{ "TransparentFX", 1 },
			{ "Ignore Raycast", 2 },
			{ "Water", 4 },
			{ "UI", 5 },
			{ "avatarPanel", 8 },
			{ "battleArmy", 9 },
			{ "battleCity", 10 }
		};

		public static int NameToLayer(string layerName) {
			int layer;
			return s_Layers.TryGetValue(layerName, out layer) ? layer : -1;
		}

		public static string LayerToName(int layer) {
			foreach (KeyValuePair<string, int> pair in s_Layers) {
				if (pair.Value == layer) {
					return pair.Key;
				}
			}
			return "";
		}
	}
}
