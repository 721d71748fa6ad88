using UnityEngine;


/// <summary>
/// Marks level 12 as loaded so Pig accepts its egg target at the gate.
/// </summary>
public class level12geladen : MonoBehaviour{
    
    private int level12wurdegeladen = 1; //der variable werden 1 gegeben

    private void Start() 
    {
        PlayerPrefs.SetInt("level12", level12wurdegeladen); //nun ist die variable level12wurdegeladen = level12 
    }
}
