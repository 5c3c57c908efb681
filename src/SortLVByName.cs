/*
 * Editor-only helper. In edit mode, every Update sorts the BuildingLV spriteArr numerically by
 * sprite name. In play mode Start removes the component.
 */
using System.Collections.Generic;
using UnityEngine;

/// <summary>
/// 按图片名排序建筑lv图，以便完美解决41194这样的问题
/// </summary>
[ExecuteInEditMode]
public class SortLVByName : MonoBehaviour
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
        List<Sprite> sprites = GetComponent<BuildingLV>().spriteArr;
        sprites.Sort(delegate(Sprite p1, Sprite p2)
        {
            // Names must parse as integers. The numeric order puts "2" before "10".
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
