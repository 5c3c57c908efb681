/*
 * Holds one recharge entry with its store product IDs and price tier. The currency and price come
 * from SetPriceData when that has been called; otherwise the currency follows the system language
 * and the price comes from the tier's pricing table.
 */
using UnityEngine;

public class PurchaseIDVO
{
    private string        m_strCurrency = string.Empty;
    private double        m_dPrice;
    
	public int nID;
	public string strIOSPurchaseID;
	public string strAndroidPurchaseID;
	public int nTier;
	
	public PurchaseIDVO()
	{
	}
	
	public string strPurchaseID
	{
		get
		{
			return strAndroidPurchaseID;
		}
	}
	
	public string strCurrency 
    {
        get 
        {
            // An unset or empty currency falls back to the one mapped from the device's system
            // language.
            if (string.IsNullOrEmpty (m_strCurrency)) 
            {
                return LanguageToCurrency.GetInstance.GetCurrencyByLanguage (Application.systemLanguage.ToString());
            }
            
            return m_strCurrency;
        }
    }
    
    public string strCurrencySymbol
    {
    	get
    	{
    		return LanguageToCurrency.GetInstance.GetSymbolByCurrency(strCurrency);
    	}
    }
    
    public double dPrice 
    {
        get 
        {
        	// A stored price of 0 counts as unset, so the tier table is used. A currency missing
        	// from the table gives 0, and an unknown tier throws from GetProductPricingVOByTier.
        	if(m_dPrice == 0)
        	{
	            ProductPricingVO pProductPricingVO = ProductPricingConfProxy.GetInstance.GetProductPricingVOByTier(nTier);
	            
	            if(pProductPricingVO.pPricingDirectory.ContainsKey(strCurrency))
	            {
	            	return pProductPricingVO.pPricingDirectory[strCurrency];
	            }
	            else
	            {
	            	return 0;            
	            }
	        }
	        else
	        {
	        	return m_dPrice;
	        }
        }
    }
    
    public string strPrice
    {
    	get
    	{
    		string strResultPrice = string.Empty;
    		
    		double dPrice = this.dPrice;
    		
    		// A price of 0 shows the tier instead, such as symbol + " Tier 3"; otherwise 4.99
    		// becomes symbol + " 4.99".
    		if(dPrice == 0)
    		{
    			strResultPrice = "Tier " + nTier;
    		}
    		else
    		{
    			strResultPrice = dPrice.ToString("0.00");
    		}
    		
    		return strCurrencySymbol + " " + strResultPrice;
    	}
    }
    
    /// <summary>
    /// Overrides both values; passing a price of 0 brings back the tier-table fallback.
    /// </summary>
    public void SetPriceData(string strCurrency,double dPrice)
    {
        this.m_strCurrency = strCurrency;
        this.m_dPrice = dPrice;
    }
}
