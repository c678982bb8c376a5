/*
 * Holds a serialized nested object with a private timer and tree count.
 */
using UnityEngine;

public class UIVariable : MonoBehaviour
{
    [SerializeField] UIvariable UIvary;
    [System.Serializable]
    class UIvariable
    {
        float timer;
        int treeCounter;
    }
}
