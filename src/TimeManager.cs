using UnityEngine;
using UnityEngine.UI;

public class TimeManager : MonoBehaviour
{
    /// <summary>
    /// Static so CharacterController can add time; Start resets it to 20 on each scene load.
    /// </summary>
    public static float timeValue = 20;
    private Text TimeText;

    // Start is called before the first frame update
    void Start()
    {
        timeValue = 20;
        TimeText = GetComponent<Text>();
        TimeText.text = timeValue.ToString();
    }

    // Update is called once per frame
    void Update()
    {
        if(timeValue > 0)
        {
            timeValue -= Time.deltaTime;
        }

        // F0 rounds for display, so 0.4 shows as 0 while the countdown still runs.
        TimeText.text = timeValue.ToString("F0");

        if (timeValue <= 0)
        {
            // Running out freezes the game, and nothing shown restores timeScale.
            Time.timeScale = 0;
        }
    }
}
