/*
 * Design record for one equipment item on top of ForgeBaseVO. A non-empty m_strName or m_strIcon
 * overrides the name or icon; otherwise the base name, or "icon/equipment/" plus nResID, is used.
 */
using System.Collections.Generic;
using data;
public class EquipmentVO : ForgeBaseVO{
	public string strMaterial = string.Empty;
	public int time;
	public int showType;
	public List<int> func;
	public List<int> funcLower;
	public List<int> funcParam;
	public int creatTime;
	public int cast;
	public int resolve;
	public string m_strName = string.Empty;
	public string m_strIcon = string.Empty;
	public int useLevel;
	public bool isspecial;
	public bool isevent;
	public EquipmentVO(){

	}
	
	public override string strName{
		get{
			if(m_strName == string.Empty)
				return base.strName;
			
			return m_strName;
		}
	}
	public string strIcon{
		get{
			if(m_strIcon == string.Empty)
				return "icon/equipment/" + nResID;
			
			return m_strIcon;
		}
	}
}
