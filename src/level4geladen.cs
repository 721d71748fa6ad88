using UnityEngine;


/// <summary>
/// Marks level 4 as loaded so Pig accepts its egg target.
/// </summary>
public class level4geladen : MonoBehaviour{
    
    private int level4wurdegeladen = 1; //der variable werden 1 gegeben

    private void Start() 
    {
        PlayerPrefs.SetInt("level4", level4wurdegeladen); //nun ist die variable level4wurdegeladen = level4 
    }
}
