/*
 * Keeps an access token fresh by polling. A persistent AdmAuthenticationCheckQueue calls
 * CheckQueue about once a second, and when no request is running and the token is near expiry,
 * LoadAdmAccessToken posts client-credential form fields. Later ticks read the finished response
 * into the shared AdmAccessToken and record its lifetime and fetch time. GetAccessToken returns
 * that same object at once, possibly still empty, and makes sure the polling object exists.
 */
using System.Collections.Generic;
using UnityEngine;

using System.Net.Security;
using System.Security.Cryptography.X509Certificates;

namespace Assets.Scripts.translate
{
	public class AdmAuthentication : TInstance<AdmAuthentication>
	{
		public static string DatamarketAccessUri = "https://datamarket.accesscontrol.windows.net/v2/OAuth2-13";
		
		AdmAccessToken m_pAdmAccessToken;
		WWW m_pWWW;
		
		/// <summary>
		/// Token lifetime from expires_in, the timestamp when it was received, and the timestamp
		/// when the current request started; all are 0 until a token is loaded.
		/// </summary>
		uint m_uExpiresTime =0;
		uint m_uGetTime =0;
		uint m_uLoadTime =0;
		
		bool m_bIsLoading = false;
		bool m_bIsLoadToken = false;
		
		protected override void OnInitialize()
		{
			base.OnInitialize();
			
			m_pAdmAccessToken = new AdmAccessToken();
			
			BeginCheckQueue();
			
			m_bIsInit = true;
		}
		
		public AdmAccessToken GetAccessToken()
		{
			BeginCheckQueue();
			return m_pAdmAccessToken;
		}

		
		/// <summary>
		/// In the editor and desktop players no request is sent and m_bIsLoading stays false, so
		/// every later tick calls this again.
		/// </summary>
		void LoadAdmAccessToken()
		{
			if(Application.isEditor || Application.platform == RuntimePlatform.OSXPlayer || Application.platform == RuntimePlatform.WindowsPlayer)
				return;
			
			WWWForm pWWWForm = new WWWForm ();
			pWWWForm.AddField ("client_id", TInstance<PlatformConfig>.GetInstance.Translate_ClientId);
			pWWWForm.AddField ("client_secret", TInstance<PlatformConfig>.GetInstance.Translate_ClientSecret);
			pWWWForm.AddField ("scope", "http://api.microsofttranslator.com");
			pWWWForm.AddField ("grant_type", "client_credentials");

			m_pWWW = new WWW(DatamarketAccessUri, pWWWForm);

			// fixed android WWW time-out problem. 
			m_pWWW.threadPriority = ThreadPriority.High;
			
			m_bIsLoading = true;
			m_uLoadTime = TimeUtil.GetTimeStamp ();
			
			 
			Debug.Log("Start Load AdmAccessToken - " + m_uLoadTime);
		}
		
		/// <summary>
		/// Creates the polling object only when none exists in the scene; only a newly created one
		/// is given CheckQueue as its callback.
		/// </summary>
		void BeginCheckQueue()
		{
			AdmAuthenticationCheckQueue checkQueue = Object.FindObjectOfType<AdmAuthenticationCheckQueue> ();
			if (checkQueue == null) 
			{
				checkQueue = new GameObject ("AdmAuthenticationCheckQueue").AddComponent<AdmAuthenticationCheckQueue> ();
				checkQueue.hCallAction = CheckQueue;
			}
		}
		
		void CheckQueue()
		{
			if (m_bIsLoading == false) 
			{
				// Refreshes when 30 seconds or less remain: with expires_in 600 fetched at time T,
				// a reload starts once the timestamp reaches T+570. While both fields are still 0
				// the test is always true, so the first tick loads.
				if(TimeUtil.GetTimeStamp() - m_uGetTime + 30 >= m_uExpiresTime)
				{
					LoadAdmAccessToken();
				}
				return;
			}
			
			if(m_pWWW != null && string.IsNullOrEmpty(m_pWWW.error))
			{
				if (m_pWWW.isDone)
				{
					Dictionary<string,object> dict = MiniJSON.Json.Deserialize (m_pWWW.text) as Dictionary<string,object>;
					if(dict != null)
					{
						if(dict.ContainsKey("error"))
						{
							TInstance<TalkingDataManager>.GetInstance.OnAdmAccessTokenResult (RequestResult.Fail);
							// Caught by the queue component, which logs it and destroys itself;
							// the next GetAccessToken call creates a new one.
							throw new System.Exception(m_pWWW.text);
						}
						
						m_bIsLoadToken = true;
						
						
						// A missing key or a non-numeric expires_in throws here and ends in the
						// same catch.
						m_pAdmAccessToken.access_token = dict["access_token"].ToString ();
						m_pAdmAccessToken.expires_in = dict["expires_in"].ToString ();
						m_pAdmAccessToken.scope = dict["scope"].ToString ();
						m_pAdmAccessToken.token_type = dict["token_type"].ToString ();
						
						m_uExpiresTime = uint.Parse(m_pAdmAccessToken.expires_in);
						m_uGetTime = TimeUtil.GetTimeStamp();
						
						TInstance<TalkingDataManager>.GetInstance.OnAdmAccessTokenResult (RequestResult.Success);
						
						DebugUtil.Log("Load AdmAccessToken Success");
					}

					// Also reached when the body is not a JSON object, which leaves the old token
					// in place and lets the next tick run the expiry test again.
					m_pWWW.Dispose();
					m_pWWW = null;
					m_bIsLoading = false;
				}
				else if(TimeUtil.GetTimeStamp() - m_uLoadTime > 60)
				{
					TInstance<TalkingDataManager>.GetInstance.OnAdmAccessTokenResult (RequestResult.TimeOut);
					
					DebugUtil.Log("Load AdmAccessToken Time Out");
					m_pWWW.Dispose();
					m_pWWW = null;
					LoadAdmAccessToken();
				}

			}
			else
			{
				TInstance<TalkingDataManager>.GetInstance.OnAdmAccessTokenResult (RequestResult.Fail);
				m_bIsLoading = false;
				Debug.Log(m_pWWW.error);
			}
		}
		
		public bool bIsLoading
		{
			get{return m_bIsLoading;}
		}
		
		public bool bIsLoadToken
		{
			get{return m_bIsLoadToken;}
		}
	}
	
	public class AdmAccessToken
	{
		public string access_token{get;set;} 
		public string token_type{get;set;} 
		public string expires_in{get;set;} 
		public string scope{get;set;} 
	}
}
