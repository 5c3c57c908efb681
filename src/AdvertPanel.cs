/*
 * Product carousel. It first checks that the purchase manager is initialized and that both config
 * proxies loaded. It then asks ProductConfProxy for the product list, fills a SimpleVList with
 * products whose nRank is above 2, and slides the list horizontally to the next item every five
 * seconds. Update gives each item the panel's width once that width becomes non-zero. A purchase
 * success reloads the list, while a load failure, an empty list or a failed precondition destroys
 * the panel.
 */
using DG.Tweening;
using System.Collections;
using UnityEngine;
using UnityEngine.UI;

public class AdvertPanel : MonoBehaviour
{
    private RectTransform m_pRectTransform;
    private SimpleVList m_pSimpleVList;
    /// <summary>
    /// Set once Update has given the items the panel width. Until then, the carousel waits an extra
    /// five seconds before each step.
    /// </summary>
    private bool m_bAdjustSize;
    private int m_nCount;
    /// <summary>
    /// Index of the item to slide to next; it wraps to 0 when it reaches the item count.
    /// </summary>
    private int m_nIndex;

    public AdvertPanel() { }

    //--------------------------------------------------------------------------------

    void Awake()
    {
        m_pRectTransform = transform.GetComponent<RectTransform>();
        m_pSimpleVList = this.GetTUI<SimpleVList>("Mask/List");
    }

    void Start()
    {
        if (!AInAppPurchaseManager.GetInstance.IsInit)
        {
            Destroy(gameObject);
            return;
        }
        if (PurchaseIDConfProxy.GetInstance.bLoadFail || ProductConfProxy.GetInstance.bLoadFail)
        {
            Destroy(gameObject);
            return;
        }
        AInAppPurchaseManager.GetInstance.AddEventListener("ON_PURCHASE_SUCCESS", LoadProduct);
        // The null event makes the first load take the same path as a reload after a purchase.
        LoadProduct(null);
    }

    //------------------------------------------------------------------------------------------------

    private void LoadProduct(TEvent pTEvent)
    {
        // The listeners are attached for each load, before the request, and OnComplete and OnFail
        // each detach both of them.
        ProductConfProxy.GetInstance.AddEventListener("ON_COMPLETE", OnComplete);
        ProductConfProxy.GetInstance.AddEventListener("ON_FAIL", OnFail);
        ProductConfProxy.GetInstance.RetrieveProductList();
    }

    //------------------------------------------------------------------------------------------------

    private IEnumerator BeginMove()
    {
        while (true)
        {
            if (!m_bAdjustSize)
            {
                yield return new WaitForSeconds(5.0f);
            }

            m_nCount = m_pSimpleVList.getRenderNum();

            if (m_nCount <= 1)
            {
                StopCoroutine(BeginMove());
                yield return null;
            }

            // Wraps around so the carousel cycles back to the first item.
            if (m_nIndex >= m_nCount) m_nIndex = 0;

            // The target X is the item's position negated and shifted left by half the panel
            // width. For example, an item at x = 800 in a 400-wide panel gives -800 - 200 = -1000,
            // tweened over 0.8 s.
            float fStartMove = -m_pSimpleVList.getRenderPos(m_nIndex).x;
            float fOffset = GetComponent<RectTransform>().rect.width / 2.0f;

            m_pSimpleVList.GetComponent<RectTransform>().DOLocalMoveX(fStartMove - fOffset, 0.8f);
            m_nIndex++;

            yield return new WaitForSeconds(5.0f);
        }
    }

    //------------------------------------------------------------------------------------------------

    private void OnFail(TEvent pTEvent)
    {
        ProductConfProxy.GetInstance.RemoveEventListener("ON_COMPLETE", OnComplete);
        ProductConfProxy.GetInstance.RemoveEventListener("ON_FAIL", OnFail);
        Destroy(gameObject);
    }

    //------------------------------------------------------------------------------------------------

    void Update()
    {
        if (!m_bAdjustSize)
        {
            // sizeDelta.x stays 0 until layout gives the panel its width, so sizing waits for the
            // first frame where it is non-zero and runs only once.
            if (m_pRectTransform.sizeDelta.x != 0)
            {
                m_bAdjustSize = true;
                int nTotal = m_pSimpleVList.getRenderNum();
                for (int i = 0; i < nTotal; i++)
                {
                    ARender pARender = m_pSimpleVList.getRender(i).GetComponent<ARender>();
                    if (pARender != null)
                    {
                        pARender.GetComponent<LayoutElement>().preferredWidth = m_pRectTransform.sizeDelta.x;
                    }
                }
            }
        }
    }

    //------------------------------------------------------------------------------------------------

    private void OnComplete(TEvent pTEvent)
    {
        ProductConfProxy.GetInstance.RemoveEventListener("ON_COMPLETE", OnComplete);
        ProductConfProxy.GetInstance.RemoveEventListener("ON_FAIL", OnFail);
        // Only products with nRank above 2 are listed.
        m_pSimpleVList.dataProvider = DataProviderUtil.getDataProvier(ProductConfProxy.GetInstance.GetALLAvailableProductVO().FindAll(delegate (ProductVO pVO) { return pVO.nRank > 2; }));

        if (m_pSimpleVList.dataProvider == null || m_pSimpleVList.dataProvider.Count == 0)
        {
            Destroy(gameObject);
        }
        else
        {
            // Index 1 makes the first slide go to the second item. StopAllCoroutines cancels the
            // carousel from any earlier load before a new one starts.
            m_nIndex = 1;
            StopAllCoroutines();
            StartCoroutine(BeginMove());
        }
    }

    //------------------------------------------------------------------------------------------------

    void OnDestroy()
    {
        // All three listeners are removed here, which covers destruction during a load as well as
        // after one.
        AInAppPurchaseManager.GetInstance.RemoveEventListener("ON_PURCHASE_SUCCESS", LoadProduct);
        ProductConfProxy.GetInstance.RemoveEventListener("ON_COMPLETE", OnComplete);
        ProductConfProxy.GetInstance.RemoveEventListener("ON_FAIL", OnFail);
    }
}
