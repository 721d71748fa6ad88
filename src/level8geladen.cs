using UnityEngine;


/// <summary>
/// Marks level 8 as loaded so Pig accepts its egg target.
/// </summary>
public class level8geladen : MonoBehaviour{
    
    private int level8wurdegeladen = 1; //der variable werden 1 gegeben

    private void Start() 
    {
        PlayerPrefs.SetInt("level8", level8wurdegeladen); //nun ist die variable level8wurdegeladen = level8 
    }
}
