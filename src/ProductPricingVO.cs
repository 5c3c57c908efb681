/*
 * One pricing tier, mapping currency codes to prices.
 */
using System.Collections.Generic;

public class ProductPricingVO
{
	public int nTier;
	public Dictionary<string ,double>  pPricingDirectory = new Dictionary<string, double>();
	
	public ProductPricingVO()
	{
	}
}
