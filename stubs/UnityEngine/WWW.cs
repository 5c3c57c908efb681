// Stand-in for the Unity engine (UnityEngine): WWW, a download started in the constructor and finished on a
// background task: HTTP GET (or POST of a WWWForm) through HttpClient, or a file:// read. A coroutine that
// yields it resumes once isDone.
using System;
using System.IO;
using System.Net.Http;
using System.Text;
using System.Threading.Tasks;

namespace UnityEngine {
	public sealed class WWW : IDisposable {
		private static readonly HttpClient s_Client = new HttpClient();

		private readonly string m_Url;
		private byte[] m_Bytes = new byte[0];
		private string m_Error;
		private volatile bool m_Done;

		public WWW(string url) : this(url, (WWWForm)null) {
		}

		public WWW(string url, WWWForm form) {
			m_Url = url;
			Task.Run(() => Fetch(form));
		}

		// Reads a file:// url (the game opens its expansion file this way); no cache is kept.
		public static WWW LoadFromCacheOrDownload(string url, int version) {
			return new WWW(url);
		}

		public ThreadPriority threadPriority { get; set; }

		public bool isDone {
			get { return m_Done; }
		}

		public float progress {
			get { return m_Done ? 1f : 0f; }
		}

		// Null unless the download failed.
		public string error {
			get { return m_Done ? m_Error : null; }
		}

		public byte[] bytes {
			get { return m_Done ? m_Bytes : new byte[0]; }
		}

		public string text {
			get {
				if (!m_Done) {
					return "";
				}
				string text = Encoding.UTF8.GetString(m_Bytes);
				return text.Length > 0 && text[0] == '\uFEFF' ? text.Substring(1) : text;
			}
		}

		// A blank texture: images are not decoded.
		public Texture2D texture {
			get { return new Texture2D(2, 2); }
		}

		// The texture is left as it is: images are not decoded.
		public void LoadImageIntoTexture(Texture2D tex) {
		}

		public void Dispose() {
		}

		async Task Fetch(WWWForm form) {
			try {
				if (m_Url.StartsWith("file://", StringComparison.OrdinalIgnoreCase)) {
					m_Bytes = File.ReadAllBytes(new Uri(m_Url).LocalPath);
				} else {
					HttpResponseMessage response;
					if (form == null) {
						response = await s_Client.GetAsync(m_Url);
					} else {
						response = await s_Client.PostAsync(m_Url, new FormUrlEncodedContent(form.m_Fields));
					}
					using (response) {
						m_Bytes = await response.Content.ReadAsByteArrayAsync();
						if (!response.IsSuccessStatusCode) {
							m_Error = (int)response.StatusCode + " " + response.ReasonPhrase;
						}
					}
				}
			} catch (Exception e) {
				m_Error = e.Message;
			} finally {
				m_Done = true;
			}
		}
	}
}
