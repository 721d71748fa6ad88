using UnityEngine;


/// <summary>
/// Marks level 14 as loaded so Pig accepts its egg target at the gate.
/// </summary>
public class level14geladen : MonoBehaviour{
    
    private int level14wurdegeladen = 1; //der variable werden 1 gegeben

    private void Start() 
    {
        PlayerPrefs.SetInt("level14", level14wurdegeladen); //nun ist die variable level14wurdegeladen = level14 
    }
}
