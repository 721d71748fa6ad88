using UnityEngine;


/// <summary>
/// Marks level 1 as loaded so Pig accepts its egg target.
/// </summary>
public class level1geladen : MonoBehaviour{
    
    private int level1wurdegeladen = 1; //der variable werden 1 gegeben

    private void Start() 
    {
        PlayerPrefs.SetInt("level1", level1wurdegeladen); //nun ist die variable level1wurdegeladen = level1 
    }
}
