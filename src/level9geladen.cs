using UnityEngine;


/// <summary>
/// Marks level 9 as loaded so Pig accepts its egg target.
/// </summary>
public class level9geladen : MonoBehaviour{
    
    private int level9wurdegeladen = 1; //der variable werden 1 gegeben

    private void Start() 
    {
        PlayerPrefs.SetInt("level9", level9wurdegeladen); //nun ist die variable level9wurdegeladen = level9 
    }
}
