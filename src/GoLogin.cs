/*
 * Loads InitScene on enable whenever no LoginService instance exists.
 */
using UnityEngine;

public class GoLogin : MonoBehaviour
{
    void OnEnable()
    {
        if (!LoginService.hasInstance)
        {
            Application.LoadLevel("InitScene");
        }
    }

}
