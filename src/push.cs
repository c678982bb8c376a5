using UnityEngine;

/// <summary>
/// Creates a bare object at (0, -5) in Start and moves it 3 units left every frame; frame rate sets
/// the speed, since nothing scales by deltaTime.
/// </summary>
public class push : MonoBehaviour
{

    GameObject targetMove;

    // Start is called before the first frame update
    void Start()
    {
        targetMove = new GameObject();
        targetMove.transform.position = new Vector2(0, -5);
        
    }

    // Update is called once per frame
    void Update()
    {
        targetMove.transform.position = new Vector2(targetMove.transform.position.x -3,targetMove.transform.position.y);
    }
}
