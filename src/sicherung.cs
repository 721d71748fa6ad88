using UnityEngine;
using UnityEngine.UI;

public class sicherung : MonoBehaviour
{
    private int score = 100;

    // Update is called once per frame
    private void Update()
    {
        //das game speichert den score und p
        PlayerPrefs.SetInt("Score", score);
        // Reads back the value just set, so this logs 100 every frame.
        int savedScore = PlayerPrefs.GetInt("Score");
        Debug.Log("Saved Score: " + savedScore);
    }
}
