using UnityEngine;


/// <summary>
/// Marks level 5 as loaded so Pig accepts its egg target.
/// </summary>
public class level5geladen : MonoBehaviour{
    
    private int level5wurdegeladen = 1; //der variable werden 1 gegeben

    private void Start() 
    {
        PlayerPrefs.SetInt("level5", level5wurdegeladen); //nun ist die variable level5wurdegeladen = level5 
    }
}
