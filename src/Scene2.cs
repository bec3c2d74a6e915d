/*
 * Pages a row of objects, Objs, 10 units left or right per tap across three positions, and dims
 * and disables whichever button would go past an end. F1Counter counts pages moved forward, and
 * F2Counter mirrors it with the opposite sign, so F2Counter always equals -F1Counter. Both buttons
 * are off while a slide runs, and the tween's oncomplete, nextBtnfalse or BackBtnfalse, turns back
 * on the ones that still lead somewhere.
 */
using UnityEngine;

public class Scene2 : MonoBehaviour
{
    /// <summary>
    /// F1Counter stays in 0 to 2 and F2Counter in 0 to -2, as long as only enabled buttons are
    /// pressed.
    /// </summary>
    public int F1Counter, F2Counter;
   
    void Start() {
        Camera.main.aspect = 3f / 2f;
       
        F1Counter = 0;
        F2Counter = 0;

        // The gallery opens at its first page, so Back starts disabled and at 40 percent alpha.
        GameObject.Find("BackBtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("BackBtn").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0.4f);
    }

    void NextBtn() {
        F1Counter++;
        F2Counter--;

        // Both buttons go off for the 0.5-second slide, so taps cannot stack moves.
        GameObject.Find("NextBtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("BackBtn").GetComponent<tk2dButton>().enabled = false;

        // Example: from the first page, two Next taps make F1Counter 1 and then 2; the second tap
        // reaches the last page, so Next is dimmed and stays off.
        if (F1Counter == 2)
        {
            Debug.Log("1");

            GameObject.Find("NextBtn").GetComponent<tk2dButton>().enabled = false;
            GameObject.Find("NextBtn").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0.4f);
            // x is taken from the current position, so each tap shifts Objs by 10 from wherever it
            // is now.
            iTween.MoveTo(GameObject.Find("Objs"), iTween.Hash("x", GameObject.Find("Objs").transform.position.x - 10, "time", 0.5, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "nextBtnfalse", "oncompletetarget", this.gameObject));
        }
        else
        {
            // Leaving the first page makes Back usable, so it is restored to full alpha; it stays
            // off until nextBtnfalse turns it on at the slide's end.
            GameObject.Find("BackBtn").GetComponent<tk2dButton>().enabled = false;
            GameObject.Find("BackBtn").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
            iTween.MoveTo(GameObject.Find("Objs"), iTween.Hash("x", GameObject.Find("Objs").transform.position.x - 10, "time", 0.5, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "nextBtnfalse", "oncompletetarget", this.gameObject));
        }
    }

    void BackBtn()
    {
        F1Counter--;
        F2Counter++;

        GameObject.Find("NextBtn").GetComponent<tk2dButton>().enabled = false;
        GameObject.Find("BackBtn").GetComponent<tk2dButton>().enabled = false;

        // Example: at the last page F2Counter is -2; one Back makes it -1 and a second makes it 0,
        // the first page, where Back is dimmed.
        if (F2Counter == 0)
        {
            Debug.Log("1");

            GameObject.Find("BackBtn").GetComponent<tk2dButton>().enabled = false;
            GameObject.Find("BackBtn").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 0.4f);
            iTween.MoveTo(GameObject.Find("Objs"), iTween.Hash("x", GameObject.Find("Objs").transform.position.x + 10, "time", 0.5, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "BackBtnfalse", "oncompletetarget", this.gameObject));
        }
        else
        {
            GameObject.Find("NextBtn").GetComponent<tk2dButton>().enabled = false;
            GameObject.Find("NextBtn").GetComponent<tk2dSprite>().color = new Color(1, 1, 1, 1);
            iTween.MoveTo(GameObject.Find("Objs"), iTween.Hash("x", GameObject.Find("Objs").transform.position.x + 10, "time", 0.5, "easetype", iTween.EaseType.easeOutElastic, "oncomplete", "BackBtnfalse", "oncompletetarget", this.gameObject));
        }
    }

    void nextBtnfalse() {
        // Runs after a forward slide; only at the last page does Next stay off.
        if (F1Counter == 2) 
        {
            GameObject.Find("NextBtn").GetComponent<tk2dButton>().enabled = false;
            GameObject.Find("BackBtn").GetComponent<tk2dButton>().enabled = true;
        }
        else 
        {
            GameObject.Find("NextBtn").GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("BackBtn").GetComponent<tk2dButton>().enabled = true;
        }
    }

    void BackBtnfalse()
    {
        // Runs after a backward slide; at the first page Back stays off, and Next always comes
        // back on.
        if (F2Counter == 0)
        {
            GameObject.Find("NextBtn").GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("BackBtn").GetComponent<tk2dButton>().enabled = false;
        }
        else
        {
            GameObject.Find("NextBtn").GetComponent<tk2dButton>().enabled = true;
            GameObject.Find("BackBtn").GetComponent<tk2dButton>().enabled = true;
        }
    }


    void Update()
    {
        // Keeps the screen in landscape-left every frame.
        Screen.orientation = ScreenOrientation.LandscapeLeft;
    }
}
