/*
 * Switches between the off and on sprites every five seconds, first five seconds after Start, and
 * while on kills any Pig-layer object covering the spike's position, checking each frame.
 */
using UnityEngine;

public class Spike : MonoBehaviour {

    public Sprite _on_sprite;
    public Sprite _off_sprite;
    private bool _on;

    private int pigMask;

    // Use this for initialization
    void Start () {
        _on = false;
        pigMask = LayerMask.GetMask("Pig");
        // ChangeStatus is called by name, so renaming the method silently stops the toggling.
        InvokeRepeating("ChangeStatus", 5, 5);
	}
	
	// Update is called once per frame
	void Update () {
        if (_on) {
            CheckCollider();
        }
	}

    void ChangeStatus() {
        if (!_on) {
            GetComponent<SpriteRenderer>().sprite = _on_sprite;
            _on = true;
        } else {
            GetComponent<SpriteRenderer>().sprite = _off_sprite;
            _on = false;
        }
    }

    public void CheckCollider() {
        if (Physics2D.OverlapPoint(transform.position, pigMask)) {
            Transform _pig = Physics2D.OverlapPoint(transform.position, pigMask).transform;
            _pig.gameObject.GetComponent<Pig>().Die();
        }
 
    }
}
