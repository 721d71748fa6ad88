/*
 * Quits the application from a button, logging a message first.
 */
using UnityEngine;

public class ende : MonoBehaviour
{
    public void spielende() //spiel wird beendet
    {
        Debug.Log("Spiel beendet");
        Application.Quit();
    }
    
       
}
