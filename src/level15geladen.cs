using UnityEngine;


/// <summary>
/// Marks level 15 as loaded so Pig accepts its egg target at the gate.
/// </summary>
public class level15geladen : MonoBehaviour{
    
    private int level15wurdegeladen = 1; //der variable werden 1 gegeben

    private void Start() 
    {
        PlayerPrefs.SetInt("level15", level15wurdegeladen); //nun ist die variable level15wurdegeladen = level15 
    }
}
