/*
 * Public no-argument methods that destroy this object, its hierarchy root, or its parent.
 */
using UnityEngine;

public class DestroyWhenAniEnd : MonoBehaviour
{

    public void kill()
    {
        GameObject.Destroy(gameObject);
    }
    public void killRoot()
    {
        GameObject.Destroy(transform.root.gameObject);
    }
    /// <summary>
    /// Needs a parent; a root object has none.
    /// </summary>
    public void killParent()
    {
        GameObject.Destroy(transform.parent.gameObject);
    }
}
