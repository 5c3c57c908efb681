/*
 * Holds one mail as received and turns it into display text. System mail (nUID_From 0) builds its
 * sender, title and body from the MessageVO template for nMessageID. It replaces each "#d#"
 * placeholder with the pParamList entry of that digit, resolving "com@" keys through LM and some
 * ids through the monster and battle-source tables. Player mail shows the sender name with
 * alliance and server tags and takes its title and body directly from pParamList. Mails sort
 * newest first by uDate.
 */
using System;
using UnityEngine;
using System.Text;
using System.Collections.Generic;

public class MailVO : IComparable
{
    //----------------------------------
    // 成员变量
    //----------------------------------
    private	bool				 		m_bIsReaded;

	public int							nType;
	public int							nInstID;
	public int							nIndex;

	/// <summary>
	/// 0 marks system mail, which switches every text property to template expansion.
	/// </summary>
	public int							nUID_From;
	public data.UserSimpleInfo			pUserSimpleInfo;
	public data.UnionSimpleInfo			pUnionSimpleInfo;
	public int							nUID_To;

	/// <summary>
	/// Seconds since the Unix epoch; strDate formats this value and CompareTo sorts on it.
	/// </summary>
	public uint							uDate;

	public bool							bIsSaved;

	public int							nMessageID;
	/// <summary>
	/// For system mail, the values picked by each placeholder digit; for player mail, either
	/// [title, body] or just [body].
	/// </summary>
	public List<string>					pParamList;

	public int							nAttributeInfoID;

	private string						m_strMessage							= string.Empty;
	private string						m_strTitle								= string.Empty;
	public List<MapMarkVO>				pMapMarkVOList							= new List<MapMarkVO>();

	public string 						strFromName
	{
		get
		{
			if(nUID_From == 0)
			{
				string pFrom 			= pMessageVO.strFrom;
				int pIndex				= pFrom.IndexOf('#');
				
				// Each pass expands one placeholder and then scans again from the start, because
				// Replace has changed the string. Example: with pParamList ["North"], "From #0#"
				// becomes "From North". A placeholder whose digit has no parameter ends the loop
				// and stays in the text.
				while (pIndex != -1)
				{
					// A '#' that does not start a complete placeholder is skipped.
					if (!IsPlaceholderAt(pFrom, pIndex))
					{
						pIndex = pFrom.IndexOf('#', pIndex + 1);
						continue;
					}
					int nParamIndex 	= int.Parse(Encoding.ASCII.GetString(new byte[]{ (byte)pFrom[pIndex + 1] }));
					
					if(pParamList.Count - 1 < nParamIndex)
					{
						break;
					}
					
					string strParam 	= pParamList[nParamIndex];
					
					// A "com@" parameter is a localization key: its LM text goes in its place, and
					// MailReportTextReplaceUtil.ReplaceFrom then processes the result further.
					if( strParam.IndexOf ( "com@" ) != -1 )
					{
						pFrom = pFrom.Replace("#" + nParamIndex + "#", LM.getText(strParam));
						if( strParam.IndexOf ( "com@" ) != -1 )
						{
							pFrom = MailReportTextReplaceUtil.ReplaceFrom(pFrom, strParam );
						}
					}
					else
					{
						pFrom = pFrom.Replace("#" + nParamIndex + "#", strParam);
					}

					pIndex = pFrom.IndexOf('#');
				}

				return pFrom;
			}
			else if(pUserSimpleInfo != null)
			{
				// Puts the alliance tag in parentheses first, and adds "#server " only when the
				// sender's server differs from userPosition.k, e.g. "(AB) #3 Name". With no sender
				// info, the localized "com@UnKnowUser" text is returned.
				if(pUnionSimpleInfo != null && !string.IsNullOrEmpty(pUnionSimpleInfo.union_nick))
				{
					if(LoginService.Instance.userPosition != null && LoginService.Instance.userPosition.k != pUserSimpleInfo.server)
					{
						return "(" + pUnionSimpleInfo.union_nick + ") " + "#" + pUserSimpleInfo.server + " " + pUserSimpleInfo.name;
					}
					return "(" + pUnionSimpleInfo.union_nick + ") " + pUserSimpleInfo.name;
				}

				if(LoginService.Instance.userPosition != null && LoginService.Instance.userPosition.k != pUserSimpleInfo.server)
				{
					return "#" + pUserSimpleInfo.server + " " + pUserSimpleInfo.name;
				}
				return pUserSimpleInfo.name;
			}

			return LM.getText("com@UnKnowUser");
		}
	}
	
	public string						strTitle
	{
		get 
		{
			// Nothing is cached here: while no title is set and a parameter list exists, the title
			// is rebuilt on every get. A title set through the setter is returned unchanged.
			if(m_strTitle == string.Empty && pParamList != null)
			{
				string 	pTitle 			= string.Empty;
				
				if(nUID_From == 0)
				{
					pTitle 				= pMessageVO.strTitle;
					int pIndex			= pTitle.IndexOf('#');

					while (pIndex != -1)
					{
						// A '#' that does not start a complete placeholder is skipped.
						if (!IsPlaceholderAt(pTitle, pIndex))
						{
							pIndex = pTitle.IndexOf('#', pIndex + 1);
							continue;
						}
						int nParamIndex = int.Parse(Encoding.ASCII.GetString(new byte[]{ (byte)pTitle[pIndex + 1] }));
						
						if(pParamList.Count - 1 < nParamIndex)
						{
							break;
						}
						
						string strParam = pParamList[nParamIndex];

						// When battleHeXinTitle accepts parameter 0, "#2#" becomes the
						// "com@someonesCore" text formatted with strParam; that placeholder is
						// then gone, so the branches below find nothing left to replace.
						if( nParamIndex == 2 && pParamList.Count > 0 && pParamList[0].Length > 0 && battleHeXinTitle()   )
						{
							pTitle = pTitle.Replace ( "#" + nParamIndex + "#" , LM.getText("com@someonesCore", strParam) );
						}

						if(strParam.IndexOf ( "com@" ) != -1)
						{
							pTitle = pTitle.Replace("#" + nParamIndex + "#", LM.getText(strParam));
							if(strParam.IndexOf ( "com@" ) != -1)
							{
								pTitle = MailReportTextReplaceUtil.ReplaceTitle ( pTitle , strParam );
							}
						}
						else if ( ( pMessageVO.nID >= 23 && pMessageVO.nID <= 25 ) )
						{
							// For template ids 23–25 and 49–51, the parameter is a monster id and
							// is replaced by that monster's name.
							pTitle = pTitle.Replace("#" + nParamIndex + "#" , MonsterProxy.instance.getMonsterVOByID ( Int32.Parse ( pParamList [ nParamIndex ] ) ).name );
						}
						else if ( ( pMessageVO.nID >= 49 && pMessageVO.nID <= 51 ) )
						{
							pTitle = pTitle.Replace("#" + nParamIndex + "#" , MonsterProxy.instance.getMonsterVOByID ( Int32.Parse ( pParamList [ nParamIndex ] ) ).name );
						}
						else
						{
							pTitle = pTitle.Replace("#" + nParamIndex + "#", pParamList[nParamIndex]);
						}

						pIndex = pTitle.IndexOf('#');
					}
				}
				else
				{
					// For player mail, two or more parameters make the first one the title; a
					// single parameter shows the localized "com@NoTitle"; an empty list leaves the
					// title empty.
					if(pParamList.Count >= 2)
					{
						pTitle 		= pParamList [ 0 ];
					}
					else if ( pParamList.Count == 1 )
					{
						pTitle		= LM.getText( "com@NoTitle" );
					}
				}

				return pTitle;
			}

			return m_strTitle;
		}
		set {m_strTitle = value;}
	}
	/// <summary>
	/// True when parameter 0 has 'K' at position 1 and, after removing brackets, K, X and Y and
	/// splitting on ':', its third and fourth parts both parse to 255. Example: "(K:1:255:255)"
	/// becomes ":1:255:255", which splits into "", "1", "255", "255", so the result is true.
	/// </summary>
	private bool battleHeXinTitle()
	{
		int index	= pParamList[ 0 ].IndexOf( 'K' );
		if( index == 1 )
		{
			string coordinate 	= pParamList[ 0 ];
			coordinate			= coordinate.Replace( "(", string.Empty );
			coordinate			= coordinate.Replace( ")", string.Empty );
			coordinate			= coordinate.Replace( "K", string.Empty );
			coordinate			= coordinate.Replace( "X", string.Empty );
			coordinate			= coordinate.Replace( "Y", string.Empty );
			string[] coordinateParts		= coordinate.Split( char.Parse( ":" ) );
			int xCoordinate		= int.Parse( coordinateParts[2] );
			int yCoordinate		= int.Parse( coordinateParts[3] );
			if( xCoordinate == 255 && yCoordinate == xCoordinate )
			{
				return true;
			}
		}
		return false;
	}

	public string 						strMessage
	{
		get 
		{
			if(m_strMessage == string.Empty && pParamList != null)
			{
				string 	pMessage = string.Empty;
				
				if(nUID_From == 0)
				{
					pMessage 	= pMessageVO.strDesc;			
					
					int pIndex	= pMessage.IndexOf('#');
					
					while (pIndex != -1)
					{
						// A '#' that does not start a complete placeholder is skipped.
						if (!IsPlaceholderAt(pMessage, pIndex))
						{
							pIndex = pMessage.IndexOf('#', pIndex + 1);
							continue;
						}
						int nParamIndex 	= int.Parse(Encoding.ASCII.GetString(new byte[]{ (byte)pMessage[pIndex + 1] }));
						
						if(pParamList.Count - 1 < nParamIndex)
						{
							break;
						}
						
						string strParam 	= pParamList[nParamIndex];
						
						if(strParam.IndexOf ( "com@" ) != -1)
						{
							pMessage = pMessage.Replace("#" + nParamIndex + "#", LM.getText(strParam));
							if(strParam.IndexOf ( "com@" ) != -1)
							{
								pMessage = MailReportTextReplaceUtil.ReplaceMessage ( pMessage , strParam );
							}
						}
						else if ( ( pMessageVO.nID >= 23 && pMessageVO.nID <= 25 ) )
						{
							pMessage = pMessage.Replace("#" + nParamIndex + "#" , MonsterProxy.instance.getMonsterVOByID ( Int32.Parse ( pParamList [ nParamIndex ] ) ).name );
						}
						else if ( ( pMessageVO.nID >= 49 && pMessageVO.nID <= 51 ) )
						{
							pMessage = pMessage.Replace("#" + nParamIndex + "#" , MonsterProxy.instance.getMonsterVOByID ( Int32.Parse ( pParamList [ nParamIndex ] ) ).name );
						}
						else if ( strParam.IndexOf ( "res@" ) != -1 )
						{
							// A "res@" parameter holds a numeric id after the prefix, e.g. "res@7"
							// gives 7, and is replaced by that battle source's name.
							pMessage = pMessage.Replace("#" + nParamIndex + "#", BattleSourceConfProxy.instance.getBattleSourceVOByID ( Int32.Parse ( strParam.Substring ( strParam.IndexOf ( "res@" ) + 4 ) ) ).name);
						}
						else
						{
							pMessage = pMessage.Replace("#" + nParamIndex + "#", strParam);
						}
						
						pIndex = pMessage.IndexOf('#');
					}
				}
				else
				{
					// A player mail's body is the second parameter, or the only one when there is
					// just one.
					if(pParamList.Count >= 2)
					{
						pMessage = pParamList[1];
					}
					else if(pParamList.Count == 1)
					{
						pMessage = pParamList[0];
					}
				}

				return pMessage;
			}

			return m_strMessage;
		}
		set {m_strMessage = value;}
	}
	
	public string 						strDate
	{
		get
		{
            DateTime startTime = new DateTime(1970, 1, 1, 0, 0, 0, DateTimeKind.Utc);
            // Appending seven zeros multiplies the seconds by 10,000,000, which gives TimeSpan
            // ticks. Example: uDate 90 lands 90 seconds after the epoch and is then shown in local
            // time.
            long lTime = long.Parse(uDate + "0000000");
            TimeSpan toNow = new TimeSpan(lTime);
            startTime = startTime.Add(toNow).ToLocalTime();

            return startTime.ToString("yyy/MM/dd HH:mm");
        }
	}
	
	public bool							bIsReaded
	{
		get {return m_bIsReaded;}
	}

	public MessageVO					pMessageVO
	{
		// Looked up again on every access; nothing is stored.
		get {return MessageConfProxy.GetInstance.GetMessageVOByID(nMessageID);}
	}

    //----------------------------------
    // 公共方法
    //----------------------------------
    public void SetReadStatus(bool bIsRead)
    {
        m_bIsReaded = bIsRead;
    }

	/// <summary>
	/// True when the '#' at nIndex starts a complete placeholder: "#", one digit, "#".
	/// </summary>
	public static bool IsPlaceholderAt(string strText, int nIndex)
	{
		// Example: in "a#1#b" index 1 passes, while "#x#" or a '#' within the last two characters
		// fails; the length check keeps both character reads inside the string.
		return nIndex + 2 < strText.Length && strText[nIndex + 1] >= '0' && strText[nIndex + 1] <= '9' && strText[nIndex + 2] == '#';
	}

	public int CompareTo(object pObject)
    {
        if (pObject == null)
			return 1;

		MailVO pMailVO = pObject as MailVO;
        
		if (pMailVO != null)
		{
			// The value is negated so that a larger uDate sorts first. A null argument counts as
			// smaller, and any object that is not a MailVO throws ArgumentException.
			return -this.uDate.CompareTo(pMailVO.uDate);
		}
		else
			throw new ArgumentException("Object is not a MailVO");
    }
}
