using UnityEngine;


/// <summary>
/// Marks level 13 as loaded so Pig accepts its egg target at the gate.
/// </summary>
public class level13geladen : MonoBehaviour{
    
    private int level13wurdegeladen = 1; //der variable werden 1 gegeben

    private void Start() 
    {
        PlayerPrefs.SetInt("level13", level13wurdegeladen); //nun ist die variable level13wurdegeladen = level13 
    }
}
