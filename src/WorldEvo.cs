using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.UIElements;

public class WorldEvo : MonoBehaviour
{
    public Sprite Image;
    public Sprite WorldA;
    public Sprite WorldB;
    public Sprite WorldC;
    public Sprite WorldD;
    public Sprite WorldE;
    [SerializeField] GameObject black;
    [SerializeField] GameObject back;
    private int Worldcount;

    // Start is called before the first frame update
    void Start()
    {
        Image = WorldA;
    }

    // Update is called once per frame
    void Update()
    {
        // The sprite assigned here is the one chosen in the previous frame, so changes show one
        // frame late.
        GetComponent<SpriteRenderer>().sprite = Image;

        // Exact equality means each stage is entered only at that count; between counts the last
        // stage stays.
        if (CharacterController.TreeCounterforevo == 5)
        {
            Image = WorldB;

        }
        else if (CharacterController.TreeCounterforevo == 10)
        {
            Image = WorldC;

        }
        else if (CharacterController.TreeCounterforevo == 15)
        {
            Image = WorldD;

        }
        else if (CharacterController.TreeCounterforevo == 20)
        {
            Image = WorldE;

            // black and back are serialized, so the scene gives them.
            black.SetActive(true);
            back.SetActive(true);
            back.transform.position = new Vector3(5.5f,-1.5f,0);            
        }

    }
}
