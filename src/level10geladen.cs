using UnityEngine;


/// <summary>
/// Marks level 10 as loaded so Pig accepts its egg target at the gate.
/// </summary>
public class level10geladen : MonoBehaviour{
    
    private int level10wurdegeladen = 1; //der variable werden 1 gegeben

    private void Start() 
    {
        PlayerPrefs.SetInt("level10", level10wurdegeladen); //nun ist die variable level10wurdegeladen = level10 
    }
}
