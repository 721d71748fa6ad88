using UnityEngine;


/// <summary>
/// Marks level 3 as loaded so Pig accepts its egg target.
/// </summary>
public class level3geladen : MonoBehaviour{
    
    private int level3wurdegeladen = 1; //der variable werden 1 gegeben

    private void Start() 
    {
        PlayerPrefs.SetInt("level3", level3wurdegeladen); //nun ist die variable level3wurdegeladen = level3 
    }
}
