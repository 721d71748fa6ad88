using UnityEngine;


/// <summary>
/// Marks level 17 as loaded so Pig accepts its egg target at the gate.
/// </summary>
public class level17geladen : MonoBehaviour{
    
    private int level17wurdegeladen = 1; //der variable werden 1 gegeben

    private void Start() 
    {
        PlayerPrefs.SetInt("level17", level17wurdegeladen); //nun ist die variable level17wurdegeladen = level17 
    }
}
