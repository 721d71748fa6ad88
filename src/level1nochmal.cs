/*
 * Restarts one of eighteen game scenes from a button, with one public method per scene: nochmalN
 * loads scene gameN, then hides the panel assigned to pauseausblenden.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class level1nochmal : MonoBehaviour
{
    /// <summary>
    /// Must be assigned in the inspector; every method calls SetActive on it after requesting the
    /// load.
    /// </summary>
    public GameObject pauseausblenden; //da muss man das panelmenü reinziehen

    public void nochmal1() 
    {
        // LoadScene in single mode swaps scenes only after the current frame, so the SetActive
        // call below still runs on this scene's panel; Time.timeScale is not reset here, Pig.Start
        // and UIManager.Start set it to 1 when they run in the loaded scene.
        SceneManager.LoadScene("game1"); //hier in der Klammer muss man den sceneanme ändern, sonst alles gleich
        pauseausblenden.SetActive(false);
    }
    
     /// <summary>
     /// Adding a level means adding a method with the next number and its scene name and wiring it
     /// to a button; the name strings must match the scene names in the build settings.
     /// </summary>
     public void nochmal2() 
    {
        SceneManager.LoadScene("game2");
        pauseausblenden.SetActive(false);
    }
    
     public void nochmal3() 
    {
        SceneManager.LoadScene("game3");
        pauseausblenden.SetActive(false);
    }
    
     public void nochmal4() 
    {
        SceneManager.LoadScene("game4");
        pauseausblenden.SetActive(false);
    }
    
     public void nochmal5() 
    {
        SceneManager.LoadScene("game5");
        pauseausblenden.SetActive(false);
    }
    
     public void nochmal6() 
    {
        SceneManager.LoadScene("game6");
        pauseausblenden.SetActive(false);
    }
    
     public void nochmal7() 
    {
        SceneManager.LoadScene("game7");
        pauseausblenden.SetActive(false);
    }
    
     public void nochmal8() 
    {
        SceneManager.LoadScene("game8");
        pauseausblenden.SetActive(false);
    }
    
     public void nochmal9() 
    {
        SceneManager.LoadScene("game9");
        pauseausblenden.SetActive(false);
    }
    
     public void nochmal10() 
    {
        SceneManager.LoadScene("game10");
        pauseausblenden.SetActive(false);
    }
    
     public void nochmal11() 
    {
        SceneManager.LoadScene("game11");
        pauseausblenden.SetActive(false);
    }
    
     public void nochmal12() 
    {
        SceneManager.LoadScene("game12");
        pauseausblenden.SetActive(false);
    }
    
     public void nochmal13() 
    {
        SceneManager.LoadScene("game13");
        pauseausblenden.SetActive(false);
    }
    
     public void nochmal14() 
    {
        SceneManager.LoadScene("game14");
        pauseausblenden.SetActive(false);
    }
    
     public void nochmal15() 
    {
        SceneManager.LoadScene("game15");
        pauseausblenden.SetActive(false);
    }
    
     public void nochmal16() 
    {
        SceneManager.LoadScene("game16");
        pauseausblenden.SetActive(false);
    }
    
     public void nochmal17() 
    {
        SceneManager.LoadScene("game17");
        pauseausblenden.SetActive(false);
    }
    
     public void nochmal18() 
    {
        SceneManager.LoadScene("game18");
        pauseausblenden.SetActive(false);
    }
}
