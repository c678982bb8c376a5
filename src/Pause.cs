using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.UIElements;

/// <summary>
/// P toggles pause; 0 is running and 1 is paused.
/// </summary>
public class Pause : MonoBehaviour
{
    public GameObject backbtn;
    public GameObject playbtn;
    private int pause;
    // Start is called before the first frame update
    void Start()
    {


        playbtn.SetActive(false);
        backbtn.SetActive(false);

    }

    // Update is called once per frame
    void Update()
    {
        

        // else if keeps a single P press from toggling twice in the same frame.
        if (Input.GetKeyDown(KeyCode.P) && pause == 0 )
        {
            pause = 1;
           
        }
        else if (Input.GetKeyDown(KeyCode.P) && pause == 1)
        {
            pause = 0;
        }

        if (pause == 1)
        {
            
            playbtn.SetActive(true);
            backbtn.SetActive(true);
            // A timeScale of 0 halts deltaTime-based logic, but Update still runs, so P keeps
            // working.
            Time.timeScale = 0;
        }
        else if (pause == 0)
        {
           
            playbtn.SetActive(false);
            backbtn.SetActive(false);
            // Resuming leaves the timeout's freeze in place, whatever order the scripts update in.
            if (TimeManager.timeValue > 0)
            {
                Time.timeScale = 1;
            }
        }
    }

    public void backscene()
    {
        // timeScale is not reset here, so it stays at 0 if the game was paused when this loads.
        SceneManager.LoadScene("PlayerSelect");
    }
    public void startbtn()
    {
        pause = 0;
    }
}
