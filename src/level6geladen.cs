using UnityEngine;


/// <summary>
/// Marks level 6 as loaded so Pig accepts its egg target.
/// </summary>
public class level6geladen : MonoBehaviour{
    
    private int level6wurdegeladen = 1; //der variable werden 1 gegeben

    private void Start() 
    {
        PlayerPrefs.SetInt("level6", level6wurdegeladen); //nun ist die variable level6wurdegeladen = level6 
    }
}
