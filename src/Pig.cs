/*
 * Moves the pig along a drawn path of grid points, one cell per step, and probes each next cell
 * with a short raycast on the obstacle layer: a MovingBox free behind is pushed, a Friend is
 * collected into eier, a Gate ends the level. RunFollowPath starts MoveFollowPath, which runs
 * MoveObject per step and finally releases DrawPath and Line. Separately, CheckLevelClear runs
 * every frame and stores Score and Eier once the pig stands on a gate with a matching eier count.
 * Die, called from Spike, replaces all movement with the game-over sequence.
 */
using System.Collections;
using System.Collections.Generic;

using UnityEngine;

public class Pig : MonoBehaviour {

    private Animator _animtor;
    public Line _line;
    public DrawPath _drawPath;

    private int obstacleMask;
    private int gateMask;

    public GameObject starEffect;
    /// <summary>
    /// Running count carried between scenes through the Eier key: read in Start, raised by one per
    /// Friend collected, written back only when CheckLevelClear finds a match.
    /// </summary>
    private int eier; //eines aus fünf starts

    private int score; //für zwei, drei, vier oder fünf starts
    public AudioSource eiersound;

    // Use this for initialization
    void Start () {
        eier = PlayerPrefs.GetInt("Eier");
        // Resets the time scale in case the previous scene was left paused at 0 by
        // UIManager.Pause; otherwise Time.deltaTime and WaitForSeconds would stall every movement
        // coroutine.
        Time.timeScale = 1;
        _animtor = GetComponent<Animator>();
        obstacleMask = LayerMask.GetMask("Obstacle");
        gateMask = LayerMask.GetMask("Board");

        
    }
	
	// Update is called once per frame
	void Update () {
        CheckLevelClear();
	}

    /// <summary>
    /// Slides the transform to endPos over time seconds; rate is the fraction covered per second.
    /// Example: time 1.25 gives rate 0.8, so at 60 frames per second the loop ends after about 75
    /// frames. Vector3.Lerp clamps i to 1, so the last frame lands exactly on endPos.
    /// </summary>
    IEnumerator MoveObject(Transform thisTransform, Vector3 startPos, Vector3 endPos, float time) {
        Rotate(startPos, endPos);
        float i = 0.0f;
        float rate = 1.0f / time;
        while (i < 1.0f) {
            i += Time.deltaTime * rate;
            thisTransform.position = Vector3.Lerp(startPos, endPos, i);
            yield return null;
        }
    }

    /// <summary>
    /// Walks the path from index 1, so postList[0] is never a target and a list with fewer than two
    /// entries goes straight to the cleanup. Each step finds the direction, probes the cell ahead,
    /// then moves into it over 1.25 seconds.
    /// </summary>
    public IEnumerator MoveFollowPath(List<Transform> postList) {
        _animtor.SetBool("Walk", true);
        for (int i = 1; i < postList.Count; ++i) {
            Vector2 dir = GetPushDirection(postList[i]);
            // Only a hit on the obstacle layer within Common.Instance.offset triggers a reaction;
            // an empty cell falls through to the move below.
            if (CheckCollider(dir)) {
                // A MovingBox with nothing behind it is pushed: its own MoveFollowPath coroutine
                // runs on the Box while the pig keeps walking into the cell it leaves.
                if (!GetCollider(dir).gameObject.GetComponent<Box>().CheckCollider(dir)
                    && GetCollider(dir).tag == "MovingBox") {
                    _animtor.SetBool("Push", true);
                    StartCoroutine(GetCollider(dir).GetComponent<Box>().MoveFollowPath(dir));
                } else {
                    // A MovingBox that is itself blocked stops the walk: the pig turns to face it,
                    // shows the push animation for half a second, and break leaves the loop so the
                    // cleanup after it still runs.
                    if (GetCollider(dir).gameObject.GetComponent<Box>().CheckCollider(dir)
                    && GetCollider(dir).tag == "MovingBox") {
                        Rotate(transform.position, postList[i].position);
                        _animtor.SetBool("Push", true);
                        yield return new WaitForSeconds(0.5f);
                        _animtor.SetBool("Push", false);
                        _drawPath.ReleaseDrag();
                        break;
                        
                    }
                    if (GetCollider(dir).tag == "Friend"){
                        // Collecting a Friend raises eier by one, plays the sound, spawns the star
                        // effect where the Friend was and removes it; the pig then still moves
                        // into that cell.
                        eier= eier+1;
                        eiersound.Play();
                        Instantiate(starEffect, GetCollider(dir).transform.position, transform.rotation);
                        Destroy(GetCollider(dir).gameObject); // eier einsammeln
                        
                    } else if (GetCollider(dir).tag == "Gate") {
                        // This Gate branch shows the clear panel without storing Score or Eier,
                        // then destroys the pig, which also ends this coroutine before the cleanup
                        // after the loop.
                        LevelClear();
                        Destroy(gameObject);
                        
                    }
                }
            }
               // The wait equals the move time so the next step starts only after MoveObject has
               // reached postList[i]; changing one without the other makes steps overlap or pause.
               StartCoroutine(MoveObject(transform, transform.position, postList[i].position, 1.25f));
               yield return new WaitForSeconds(1.25f);
               _animtor.SetBool("Push", false);
        }
        // Reached after the last step or a blocked push: the walk animation stops and DrawPath and
        // Line release their drag and point data.
        _animtor.SetBool("Walk", false);
        _drawPath.ReleaseDrag();
        _line.ReleasePointData();
        
    } 

    public void RunFollowPath(List<Transform> postList) {
        StartCoroutine(MoveFollowPath(postList));
    }

    /// <summary>
    /// Faces the next cell by comparing grid indices: higher X on the same row gives 90 degrees,
    /// lower X gives -90, lower Y in the same column 0, higher Y 180; any other pair leaves the
    /// rotation unchanged.
    /// </summary>
    private void Rotate(Vector3 start, Vector3 end) {
        Point pStart = new Point(
            Common.Instance.GetXFromPosition(start.x), Common.Instance.GetXFromPosition(start.y)
            );

        Point pEnd = new Point(
            Common.Instance.GetXFromPosition(end.x), Common.Instance.GetXFromPosition(end.y)
            );

        if (pStart.X_INDEX < pEnd.X_INDEX && pStart.Y_INDEX == pEnd.Y_INDEX) {
            transform.rotation = Quaternion.Euler(0, 0, 90);
        }
        else if (pStart.X_INDEX > pEnd.X_INDEX && pStart.Y_INDEX == pEnd.Y_INDEX) {
            transform.rotation = Quaternion.Euler(0, 0, -90);
        }
        else if (pStart.X_INDEX == pEnd.X_INDEX && pStart.Y_INDEX > pEnd.Y_INDEX) {
            transform.rotation = Quaternion.Euler(0, 0, 0);
        }
        else if (pStart.X_INDEX == pEnd.X_INDEX && pStart.Y_INDEX < pEnd.Y_INDEX) {
            transform.rotation = Quaternion.Euler(0, 0, 180);
        }
    }

    /// <summary>
    /// A RaycastHit2D converts to false on a miss, so this is true only when the short ray hits an
    /// obstacle.
    /// </summary>
    private bool CheckCollider(Vector2 dir) {
        bool collider = false;
        if (Physics2D.Raycast(transform.position, dir, Common.Instance.offset, obstacleMask)) {
            collider = true;
        }
 
        return collider;
    }

    private Collider2D GetCollider(Vector2 dir) {
        Collider2D collider = null;
        if (Physics2D.Raycast(transform.position, dir, Common.Instance.offset, obstacleMask)) {
            collider = Physics2D.Raycast(transform.position, dir, Common.Instance.offset, obstacleMask).collider;
        }
        return collider;
        
    }

     /// <summary>
     /// Reads the level1 to level18 flags, which the levelNgeladen scripts set to 1 in Start and
     /// which stay stored. While the pig overlaps a Board-layer collider tagged Gate, each block
     /// needs one specific eier total and its own flag; a match stores its block number as Score,
     /// stores eier, shows the clear panel and deactivates the pig. Example: eier 7 with level2 set
     /// gives Score 2.
     /// </summary>
     void CheckLevelClear() { //checkt ob mindestens ein stern vorhanden ist um das level in ein neues level zu wechseln (dafür level.cs und panelmenü.cs)
        int levelwurdegeladen1 = PlayerPrefs.GetInt("level1");
        int levelwurdegeladen2 = PlayerPrefs.GetInt("level2");
        int levelwurdegeladen3 = PlayerPrefs.GetInt("level3");
        int levelwurdegeladen4 = PlayerPrefs.GetInt("level4");
        int levelwurdegeladen5 = PlayerPrefs.GetInt("level5");
        int levelwurdegeladen6 = PlayerPrefs.GetInt("level6");
        int levelwurdegeladen7 = PlayerPrefs.GetInt("level7");
        int levelwurdegeladen8 = PlayerPrefs.GetInt("level8");
        int levelwurdegeladen9 = PlayerPrefs.GetInt("level9");
        int levelwurdegeladen10 = PlayerPrefs.GetInt("level10");
        int levelwurdegeladen11 = PlayerPrefs.GetInt("level11");
        int levelwurdegeladen12 = PlayerPrefs.GetInt("level12");
        int levelwurdegeladen13 = PlayerPrefs.GetInt("level13");
        int levelwurdegeladen14 = PlayerPrefs.GetInt("level14");
        int levelwurdegeladen15 = PlayerPrefs.GetInt("level15");
        int levelwurdegeladen16 = PlayerPrefs.GetInt("level16");
        int levelwurdegeladen17 = PlayerPrefs.GetInt("level17");
        int levelwurdegeladen18 = PlayerPrefs.GetInt("level18");


        // Nothing on gateMask under the pig means no check; if no block matches, the test simply
        // repeats next frame.
        if (Physics2D.OverlapPoint(transform.position, gateMask)) { //hier muss man das level, die anzahl der sterne und das eier variieren
            Collider2D gate = Physics2D.OverlapPoint(transform.position, gateMask);
            if ((gate.tag == "Gate") & (eier == 3) & (levelwurdegeladen1 == 1)) {
                score = 1;
                PlayerPrefs.SetInt("Score", score); //übernimmt die sterneanzahl
                PlayerPrefs.SetInt("Eier", eier);
                LevelClear();
                // Deactivating the pig stops Update, so this block cannot fire again on the next
                // frame, and also stops its coroutines.
                gameObject.SetActive(false);

            }
            if ((gate.tag == "Gate") & (eier == 7) & (levelwurdegeladen2 == 1)) {
                score = 2;
                PlayerPrefs.SetInt("Score", score);
                PlayerPrefs.SetInt("Eier", eier);
                LevelClear();
                gameObject.SetActive(false);

            }
            if ((gate.tag == "Gate") & (eier == 10) & (levelwurdegeladen3 == 1)) {
                score = 3;
                PlayerPrefs.SetInt("Score", score);
                PlayerPrefs.SetInt("Eier", eier);
                LevelClear();
                gameObject.SetActive(false);
            }
            if ((gate.tag == "Gate") & (eier == 13) & (levelwurdegeladen4 == 1)) {
                score = 4;
                PlayerPrefs.SetInt("Score", score);
                PlayerPrefs.SetInt("Eier", eier);
                LevelClear();
                gameObject.SetActive(false);

            }
            if ((gate.tag == "Gate") & (eier == 16) & (levelwurdegeladen5 == 1)) {
                score = 5;
                PlayerPrefs.SetInt("Score", score);
                PlayerPrefs.SetInt("Eier", eier);
                LevelClear();
                gameObject.SetActive(false);

            }
            if ((gate.tag == "Gate") & (eier == 19) & (levelwurdegeladen6 == 1)) {
                score = 6;
                PlayerPrefs.SetInt("Score", score);
                PlayerPrefs.SetInt("Eier", eier);
                LevelClear();
                gameObject.SetActive(false);

            }
            if ((gate.tag == "Gate") & (eier == 22) & (levelwurdegeladen7 == 1)) {
                score = 7;
                PlayerPrefs.SetInt("Score", score);
                PlayerPrefs.SetInt("Eier", eier);
                LevelClear();
                gameObject.SetActive(false);

            }
            if ((gate.tag == "Gate") & (eier == 23) & (levelwurdegeladen8 == 1)) {
                score = 8;
                PlayerPrefs.SetInt("Score", score);
                PlayerPrefs.SetInt("Eier", eier);
                LevelClear();
                gameObject.SetActive(false);

            }
            if ((gate.tag == "Gate") & (eier == 26) & (levelwurdegeladen9 == 1)) {
                score = 9;
                PlayerPrefs.SetInt("Score", score);
                PlayerPrefs.SetInt("Eier", eier);
                LevelClear();
                gameObject.SetActive(false);

            }
            if ((gate.tag == "Gate") & (eier == 28) & (levelwurdegeladen10 == 1)){
                score = 10;
                PlayerPrefs.SetInt("Score", score);
                PlayerPrefs.SetInt("Eier", eier);
                LevelClear();
                gameObject.SetActive(false);

            }
            if ((gate.tag == "Gate") & (eier == 30) & (levelwurdegeladen11 == 1)){
                score = 11;
                PlayerPrefs.SetInt("Score", score);
                PlayerPrefs.SetInt("Eier", eier);
                LevelClear();
                gameObject.SetActive(false);

            }
            if ((gate.tag == "Gate") & (eier == 34) & (levelwurdegeladen12 == 1)){
                score = 12;
                PlayerPrefs.SetInt("Score", score);
                PlayerPrefs.SetInt("Eier", eier);
                LevelClear();
                gameObject.SetActive(false);

            }
            if ((gate.tag == "Gate") & (eier == 38) & (levelwurdegeladen13 == 1)){
                score = 13;
                PlayerPrefs.SetInt("Score", score);
                PlayerPrefs.SetInt("Eier", eier);
                LevelClear();
                gameObject.SetActive(false);

            }
            if ((gate.tag == "Gate") & (eier == 42) & (levelwurdegeladen14 == 1)){
                score = 14;
                PlayerPrefs.SetInt("Score", score);
                PlayerPrefs.SetInt("Eier", eier);
                LevelClear();
                gameObject.SetActive(false);
            }
            if ((gate.tag == "Gate") & (eier == 46) & (levelwurdegeladen15 == 1)) {
                score = 15;
                PlayerPrefs.SetInt("Score", score);
                PlayerPrefs.SetInt("Eier", eier);
                LevelClear();
                gameObject.SetActive(false);

            }
            if ((gate.tag == "Gate") & (eier == 50) & (levelwurdegeladen16 == 1)) {
                score = 16;
                PlayerPrefs.SetInt("Score", score);
                PlayerPrefs.SetInt("Eier", eier);
                LevelClear();
                gameObject.SetActive(false);

            }
            if ((gate.tag == "Gate") & (eier == 54) & (levelwurdegeladen17 == 1)) {
                score = 17;
                PlayerPrefs.SetInt("Score", score);
                PlayerPrefs.SetInt("Eier", eier);
                LevelClear();
                gameObject.SetActive(false);

            }
            if ((gate.tag == "Gate") & (eier == 57) & (levelwurdegeladen18 == 1)) {
                score = 18;
                PlayerPrefs.SetInt("Score", score);
                PlayerPrefs.SetInt("Eier", eier);
                LevelClear();
                gameObject.SetActive(false);

            }

        }

    }

    /// <summary>
    /// Turns the grid step toward targetPos into a unit vector for the raycasts, using the same
    /// comparisons as Rotate. Example: from cell (2,3) to (2,4) gives Vector2.up; a target not on
    /// the same row or column returns Vector2.zero.
    /// </summary>
    private Vector2 GetPushDirection(Transform targetPos) {
       
        Vector2 dir = Vector2.zero;
        Point pStart = new Point(
            Common.Instance.GetXFromPosition(transform.position.x), Common.Instance.GetXFromPosition(transform.position.y)
            );

        Point pEnd = new Point(
            Common.Instance.GetXFromPosition(targetPos.position.x), Common.Instance.GetXFromPosition(targetPos.position.y)
            );

        if (pStart.X_INDEX < pEnd.X_INDEX && pStart.Y_INDEX == pEnd.Y_INDEX) {
            dir = Vector2.right;
        }
        else if (pStart.X_INDEX > pEnd.X_INDEX && pStart.Y_INDEX == pEnd.Y_INDEX) {
            dir = Vector2.left;
        }
        else if (pStart.X_INDEX == pEnd.X_INDEX && pStart.Y_INDEX > pEnd.Y_INDEX) {
            dir = Vector2.down;
        }
        else if (pStart.X_INDEX == pEnd.X_INDEX && pStart.Y_INDEX < pEnd.Y_INDEX) {
            dir = Vector2.up;
        }
        return dir;
    }

    /// <summary>
    /// Called by Spike. StopAllCoroutines halts the walk mid-step, so DrawPath and Line are not
    /// released; GameOver is started afterwards so it is not stopped as well.
    /// </summary>
    public void Die() {
        _animtor.SetBool("Die", true);
        StopAllCoroutines();
        StartCoroutine(GameOver());
    }

    /// <summary>
    /// The half-second wait uses scaled time, giving the Die animation time to play before the
    /// panel appears.
    /// </summary>
    IEnumerator GameOver() {
        yield return new WaitForSeconds(0.5f);
        FindObjectOfType<UIManager>().GameOver();
        AudioManager.Instance.PlaySound("gameover");
    }

    void LevelClear() { //wenn am ziel in einem level,panelmenü.cs einsetzen

        FindObjectOfType<UIManager>().GameClear();
        AudioManager.Instance.PlaySound("levelclear");
    }

}
