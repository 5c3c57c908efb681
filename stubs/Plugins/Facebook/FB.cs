// Stand-in for the Facebook SDK (6.x API, static FB): a sign-in service that answers as one local user.
// Init succeeds, Login signs in that user with an id and token made on this machine (not real Facebook
// ones), API("/me...") answers the user's id and name, Logout signs out. Callbacks run at once.
using System;
using System.Security.Cryptography;
using System.Text;
using Facebook;
using UnityEngine;

public static class FB {
	static bool isInitialized;
	static bool isLoggedIn;
	static string userId = string.Empty;
	static string accessToken = string.Empty;

	public static bool IsInitialized { get { return isInitialized; } }
	public static bool IsLoggedIn { get { return isLoggedIn; } }
	public static string UserId { get { return userId; } }
	public static string AccessToken { get { return accessToken; } }

	public static void Init(InitDelegate onInitComplete, HideUnityDelegate onHideUnity = null, string authResponse = null) {
		isInitialized = true;
		if (onInitComplete != null) {
			onInitComplete();
		}
	}

	public static void Login(string scope = "", FacebookDelegate callback = null) {
		byte[] hash = Hash("user:" + SystemInfo.deviceUniqueIdentifier);
		userId = (BitConverter.ToUInt64(hash, 0) % 1000000000000000UL + 100000000000000UL).ToString();
		accessToken = "LOCAL" + Convert.ToHexString(Hash("token:" + SystemInfo.deviceUniqueIdentifier));
		isLoggedIn = true;
		if (callback != null) {
			callback(new FBResult("{\"user_id\":\"" + userId + "\",\"access_token\":\"" + accessToken + "\",\"is_logged_in\":true}"));
		}
	}

	public static void Logout() {
		isLoggedIn = false;
		userId = string.Empty;
		accessToken = string.Empty;
	}

	public static void ActivateApp() {
	}

	// Answers "/me..." with the local user's {id, name}; anything else, or a call while signed out,
	// with a graph error.
	public static void API(string query, HttpMethod method, FacebookDelegate callback = null) {
		string text;
		if (isLoggedIn && query.StartsWith("/me")) {
			text = "{\"id\":\"" + userId + "\",\"name\":" + System.Text.Json.JsonSerializer.Serialize(Environment.UserName) + "}";
		} else {
			text = "{\"error\":{\"message\":\"" + (isLoggedIn ? "Unsupported request" : "An active access token must be used") + "\"}}";
		}
		if (callback != null) {
			callback(new FBResult(text));
		}
	}

	static byte[] Hash(string s) {
		using (SHA256 sha = SHA256.Create()) {
			return sha.ComputeHash(Encoding.UTF8.GetBytes(s));
		}
	}

	// Base of the SDK's per-platform loaders (src/Facebook/IOSFacebookLoader.cs).
	public abstract class CompiledFacebookLoader : MonoBehaviour {
		protected abstract IFacebook fb { get; }
	}
}
