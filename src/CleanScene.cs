/*
 * Ties RuntimeAni texture cleanup to the destruction of the object carrying this component.
 */
using UnityEngine;

public class CleanScene : MonoBehaviour
{

    void OnDestroy()
    {
        // 清理RuntimeAni里的纹理
        RuntimeAni.removeAllTexs();
    }

}
