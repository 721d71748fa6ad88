using UnityEngine;


/// <summary>
/// Marks level 16 as loaded so Pig accepts its egg target at the gate.
/// </summary>
public class level16geladen : MonoBehaviour{
    
    private int level16wurdegeladen = 1; //der variable werden 1 gegeben

    private void Start() 
    {
        PlayerPrefs.SetInt("level16", level16wurdegeladen); //nun ist die variable level16wurdegeladen = level16 
    }
}
