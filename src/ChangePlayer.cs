/*
 * Acts as a character picker that cycles a UI Image through four sprites. nextchar and backchar
 * each play the hit sound, move count forward or back with wraparound, and store the matching
 * sprite in Image. Update copies Image to the Image component every frame.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.UIElements;

public class ChangePlayer : MonoBehaviour
{

    public AudioClip HitClip;
    public AudioSource HitSource;
    public Sprite Image;

    public Sprite a;
    public Sprite b;
    public Sprite c;
    public Sprite d;
    private int count;

    void Start()
    {

        HitSource.clip = HitClip;
        // count starts at 1 to match sprite a. Both step methods expect it to stay within 1 to 4
        // between calls.
        count = 1;
        Image = a;
    }

    // Update is called once per frame
    void Update()
    {
        GetComponent<UnityEngine.UI.Image>().sprite = Image;
    }

    void Awake()
    {

    }
    public void nextchar()
    {
        HitSource.Play();
        count+=1;
        if (count == 1)
        {
            Image = a;
        }
        else if (count == 2)
        {
            Image = b;
        }
        else if (count == 3)
        {
            Image = c;
        }
        else if (count == 4)
        {
            Image = d;
        }
        else if (count == 5)
        {
            // This is the forward wrap: stepping past d makes count 5, which resets it to 1 and
            // shows sprite a.
            Image = a;
            count = 1;
        }
        else if (count == 0)
        {
            Image = d;
            count = 4;

        }
    }
    public void backchar()
    {
        HitSource.Play();
        count -= 1;
        if (count == 1)
        {
            Image = a;
        }
        else if (count == 2)
        {
            Image = b;
        }
        else if (count == 3)
        {
            Image = c;
        }
        else if (count == 4)
        {
            Image = d;
        }
        else if (count == 5)
        {
            Image = a;
            count = 1;
        }
        else if (count == 0)
        {
            // This is the backward wrap: stepping back from a makes count 0, which becomes 4 and
            // shows sprite d.
            Image = d;
            count = 4;

        }
    }
}
