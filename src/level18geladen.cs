using UnityEngine;


/// <summary>
/// Marks level 18 as loaded so Pig accepts its egg target at the gate.
/// </summary>
public class level18geladen : MonoBehaviour{
    
    private int level18wurdegeladen = 1; //der variable werden 1 gegeben

    private void Start() 
    {
        PlayerPrefs.SetInt("level18", level18wurdegeladen); //nun ist die variable level18wurdegeladen = level18 
    }
}
