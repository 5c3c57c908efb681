/*
 * Once, in Start, when LM.isArab is true, swaps the world positions of target1 and target2. It
 * warns when their pivots differ, because moving to the same position with different pivots places
 * the rects differently. Both targets need a RectTransform, or reading pivot throws.
 */
using UnityEngine;

/// <summary>
/// 交换两个物体的位置，竟然还需要写脚本，这样策划怎么用啊
/// </summary>
public class SwitchPos : MonoBehaviour
{
    public GameObject target1;
    public GameObject target2;

    void Start()
    {
        // The swap happens only when LM.isArab is true.
        bool b = LM.isArab;
        //只有在阿拉伯语的情况下才能交换
        if (b)
        {
            // Keeps target1's position before it is overwritten.
            Vector3 position = target1.transform.position;
            if (target1.GetComponent<RectTransform>().pivot != target2.GetComponent<RectTransform>().pivot)
            {
                DebugUtil.LogWarning("正在交换两个pivot不相同的物体的位置");
            }
            target1.transform.position = target2.transform.position;
            target2.transform.position = position;
        }
    }

}
