/*
 * Holds an inspector-assigned list of sprites on a GameObject, for other code to read.
 */
using UnityEngine;
using System.Collections.Generic;

public class SpritesList : MonoBehaviour
{
    public List<Sprite> list;
}
