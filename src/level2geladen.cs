using UnityEngine;


/// <summary>
/// Marks level 2 as loaded so Pig accepts its egg target.
/// </summary>
public class level2geladen : MonoBehaviour{
    
    private int level2wurdegeladen = 1; //der variable werden 1 gegeben

    private void Start() 
    {
        PlayerPrefs.SetInt("level2", level2wurdegeladen); //nun ist die variable level2wurdegeladen = level2 
    }
}
