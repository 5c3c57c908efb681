/*
 * Editor-only helper. In edit mode, every Update sorts the bgSprites list of the BattleObjectBg
 * numerically by sprite name. In play mode Start removes the component.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 按图片名排序背景，以便完美解决41194这样的问题
/// 为了支持不同城市有不同的动作组合和数量，所以不能写死
/// </summary>
[ExecuteInEditMode]
public class SortBgByName : MonoBehaviour
{
    void Start()
    {
        if (Application.isPlaying)
        {
            Destroy(this);
        }
    }


    void Update()
    {
        List<Sprite> sprites = GetComponent<BattleObjectBg>().bgSprites;
         sprites.Sort(delegate(Sprite p1, Sprite p2)
        {
            // Every sprite name must be an integer or int.Parse throws. The numeric compare puts
            // "2" before "10", where a string sort would not.
            int n1 = int.Parse(p1.name);
            int n2 = int.Parse(p2.name);
            if (n1 < n2)
            {
                return -1;
            }
            else if (n1 > n2)
            {
                return 1;
            }
            return 0;

        });

    }

}
