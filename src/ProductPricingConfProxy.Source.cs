using System.Collections.Generic;
using XmlParser;

/// <summary>
/// The table part of ProductPricingConfProxy: one row a tier and currency, the price of that tier
/// in that currency.
/// </summary>
public partial class ProductPricingConfProxy
{
	public void SetSource()
	{
		m_pDictionary = new Dictionary<int, ProductPricingVO>();

		XMLNode tXMLNode = new XMLParser().Parse(TResources.loadText("conf/productpricing_c", "xml"));
		XMLNodeList tXMLNodeList = tXMLNode.GetNodeList("ProductPricing_Tab>0>ProductPricing");

		for(int i = 0, len = tXMLNodeList.Count; i < len; i ++)
		{
			XMLNode tMyNode = tXMLNodeList[i] as XMLNode;
			int nTier = int.Parse(tMyNode.GetValue("productpricing_tier>0>_text"));
			if(!m_pDictionary.ContainsKey(nTier))
			{
				m_pDictionary[nTier] = new ProductPricingVO();
				m_pDictionary[nTier].nTier = nTier;
			}
			m_pDictionary[nTier].pPricingDirectory[tMyNode.GetValue("productpricing_currency>0>_text")] = double.Parse(tMyNode.GetValue("productpricing_price>0>_text"), System.Globalization.CultureInfo.InvariantCulture);
		}
	}
}
