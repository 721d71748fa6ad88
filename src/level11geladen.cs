using UnityEngine;


/// <summary>
/// Marks level 11 as loaded so Pig accepts its egg target at the gate.
/// </summary>
public class level11geladen : MonoBehaviour{
    
    private int level11wurdegeladen = 1; //der variable werden 1 gegeben

    private void Start() 
    {
        PlayerPrefs.SetInt("level11", level11wurdegeladen); //nun ist die variable level11wurdegeladen = level11 
    }
}
