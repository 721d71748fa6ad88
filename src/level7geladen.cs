using UnityEngine;


/// <summary>
/// Marks level 7 as loaded so Pig accepts its egg target.
/// </summary>
public class level7geladen : MonoBehaviour{
    
    private int level7wurdegeladen = 1; //der variable werden 1 gegeben

    private void Start() 
    {
        PlayerPrefs.SetInt("level7", level7wurdegeladen); //nun ist die variable level7wurdegeladen = level7 
    }
}
