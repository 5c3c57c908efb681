/*
 * Shared fields of forge config items, plus their sort order. Name and description are looked up
 * by nDescID on every access. strLevelIcon builds its path from nLevel, so level 3 gives
 * icon/forge/level/3. CompareTo orders by nID, then nLevel, places null first, and throws for
 * objects that are not ForgeBaseVO.
 */
using System;

public class ForgeBaseVO : IComparable
{
	public int nComposeTargetID;

	public int nDescID;

	public int nID;

	public int nLevel;

	public int nResID;

	public int nType;

	public virtual string strLevelIcon => "icon/forge/level/" + nLevel;

	public ForgeDescVO pForgeDescVO => ForgeDescConfProxy.GetInstance.GetForgeDescVOByID(nDescID);

	public virtual string strName => ForgeDescConfProxy.GetInstance.GetForgeDescVOByID(nDescID).strName;

	public virtual string strDesc => ForgeDescConfProxy.GetInstance.GetForgeDescVOByID(nDescID).strDesc;

	public int CompareTo(object pObject)
	{
		if (pObject == null)
		{
			return 1;
		}
		ForgeBaseVO forgeBaseVO = pObject as ForgeBaseVO;
		if (forgeBaseVO != null)
		{
			if (nID == forgeBaseVO.nID)
			{
				return nLevel.CompareTo(forgeBaseVO.nLevel);
			}
			return nID.CompareTo(forgeBaseVO.nID);
		}
		throw new ArgumentException("Object is not a ForgeBaseVO");
	}
}
