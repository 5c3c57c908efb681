// Stand-in for the Unity engine (UnityEngine): Texture2D, an image of a size; pixels are not kept.
namespace UnityEngine {
	public class Texture2D : Texture {
		internal Texture2D() {
		}

		public Texture2D(int width, int height) {
			this.width = width;
			this.height = height;
		}

		public Texture2D(int width, int height, TextureFormat format, bool mipmap) : this(width, height) {
		}

		public void ReadPixels(Rect source, int destX, int destY) {
		}

		public void Apply() {
		}

		// Takes the size from PNG or JPEG data; false (size unchanged) for anything else.
		public bool LoadImage(byte[] data) {
			if (data == null) {
				return false;
			}
			if (data.Length >= 24 && data[0] == 0x89 && data[1] == (byte)'P' && data[2] == (byte)'N' && data[3] == (byte)'G') {
				width = (data[16] << 24) | (data[17] << 16) | (data[18] << 8) | data[19];
				height = (data[20] << 24) | (data[21] << 16) | (data[22] << 8) | data[23];
				return true;
			}
			if (data.Length >= 4 && data[0] == 0xFF && data[1] == 0xD8) {
				int i = 2;
				while (i + 9 < data.Length && data[i] == 0xFF) {
					byte marker = data[i + 1];
					int length = (data[i + 2] << 8) | data[i + 3];
					// Start-of-frame markers C0-CF, but not DHT (C4), JPG (C8) or DAC (CC).
					if (marker >= 0xC0 && marker <= 0xCF && marker != 0xC4 && marker != 0xC8 && marker != 0xCC) {
						height = (data[i + 5] << 8) | data[i + 6];
						width = (data[i + 7] << 8) | data[i + 8];
						return true;
					}
					i += 2 + length;
				}
			}
			return false;
		}
	}
}
