/*
 * Provides menu button handlers that each play the hit sound and then load a scene by name:
 * PlayerSelect, SampleScene or Main.
 */
using UnityEngine;
using UnityEngine.UI;
using UnityEngine.SceneManagement;
using UnityEngine.UIElements;

public class NextScene : MonoBehaviour
{
    public AudioClip HitClip;
    public AudioSource HitSource;

    void Start() {

        HitSource.clip = HitClip;
    }

    public void Next()
    {
        HitSource.Play();
        SceneManager.LoadScene("PlayerSelect");
    }
    public void Nexttoplay()
    {
        HitSource.Play();
        SceneManager.LoadScene("SampleScene");
    }
    public void back()
    {
        HitSource.Play();
        SceneManager.LoadScene("Main");
    }
    void Update()
    {

    }
}
