/*
 * Holds pricing entries keyed by tier; the constructor calls Initialize, whose OnInitialize runs
 * SetSource and then marks the instance initialized.
 */
using System;
using System.Collections.Generic;
using XmlParser;

public partial class ProductPricingConfProxy : TInstance<ProductPricingConfProxy>
{
	private Dictionary<int ,ProductPricingVO> m_pDictionary;
	
	public ProductPricingConfProxy()
	{	
		Initialize();	
	}
	
	protected override void OnInitialize ()
	{
		SetSource();
		
		m_bIsInit = true;
	}
	
	public Dictionary<int ,ProductPricingVO> pDictionary
	{
		get
		{
			if(m_pDictionary == null)
			{
				m_pDictionary = new Dictionary<int ,ProductPricingVO>();
			}
		
			return m_pDictionary;
		}
	}
	
	public ProductPricingVO GetProductPricingVOByTier(int nTier)
	{
		// An unknown tier throws instead of returning null, and PurchaseIDVO.dPrice passes that
		// exception on.
		if(m_pDictionary.ContainsKey(nTier))
		{
			return m_pDictionary[nTier];
		}
		
		throw new Exception("无法找到定价,Tier : " + nTier);
	}
}
