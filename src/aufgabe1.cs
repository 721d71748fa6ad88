using UnityEngine;



/// <summary>
/// Opens and closes the delete confirmation panel.
/// </summary>
public class aufgabe1 : MonoBehaviour
{
    public GameObject nachfrageloeschen; //gameobject braucht man um nachfrageloeschen öffnen zu können

    public void schliessen() //nachfrageloeschen schließt sich
    {
        nachfrageloeschen.SetActive(false);
    }

    public void oeffen() //nachfrageloeschen öffnet sich
    {
        nachfrageloeschen.SetActive(true);
    }

}
