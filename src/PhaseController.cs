using UnityEngine;

public class PhaseController : MonoBehaviour
{
    /// <summary>
    /// Static, so it is shared across scenes; nothing resets it.
    /// </summary>
    public static int phase;
    // Start is called before the first frame update
    void Start()
    {
    }

    // Update is called once per frame
    void Update()
    {
    }
}
