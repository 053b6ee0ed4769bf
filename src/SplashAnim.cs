/*
 * Plays a splash sequence in three stages. First, the first six objects in gObjs are shrunk to
 * zero and popped in 0.15 seconds apart. Next, 0.33 seconds after the sixth pop starts, the sprite
 * on gObjFade[0] fades in. One second after that, the text on gObjFade[1] fades in. The stages are
 * chained through Invoke, and index records progress: 0 to 5 during pops, 6 once all pops have
 * started, and 7 once the fades begin.
 */
using System.Collections;
using UnityEngine;

public class SplashAnim : MonoBehaviour
{
    public GameObject[] gObjs;
    public GameObject[] gObjFade;
    public float frameDuration;

    public float endScale;

    private int index;

    // Use this for initialization
    void Start()
    {
        foreach (var g in gObjs)
        {
            g.transform.localScale = new Vector3(0, 0, 0);
        }
        index = 0;
        PlayAnim();
    }

    private void PlayAnim()
    {
        Invoke("SendgObjForAnim", 0.15f);
    }

    /// <summary>
    /// The call that pops index 5 raises index to 6 and schedules StartOthers. Because PlayAnim has
    /// also queued one more call, that call finds index at 6 and schedules StartOthers a second
    /// time; it does not call PlayAnim again, so the chain ends there.
    /// </summary>
    private void SendgObjForAnim()
    {
        if(index <= 5)
        {
            StartCoroutine(PopIn(gObjs[index]));

            index++;

            PlayAnim();
        }
        if(index == 6)
        {
            Debug.Log(index);
            Invoke("StartOthers", 0.33f);
        }
    }

    private void StartOthers()
    {
        // The first of the two scheduled calls sets index to 7, so the second one does nothing.
        if (index == 6)
        {
            index = 7;
            StartCoroutine(FadeIn(gObjFade[0]));
            Invoke("StartText", 1);
        }
    }

    private void StartText()
    {
        // By this point the pops and the sprite fade have already read frameDuration, so only the
        // text fade uses 10.
        frameDuration = 10;
        StartCoroutine(FadeInText(gObjFade[1]));
    }


    IEnumerator FadeInText(GameObject g)
    {
        // With frameDuration at 10, alpha rises by 0.01 per step, taking about 100 steps to go
        // from 0 past 1.
        float frameSpeed = 1 / (frameDuration * 10);



        g.transform.GetComponent<TextMesh>().color = new Color(g.transform.GetComponent<TextMesh>().color.r, g.transform.GetComponent<TextMesh>().color.g, g.transform.GetComponent<TextMesh>().color.b, 0);

        while (g.transform.GetComponent<TextMesh>().color.a <= 1)
        {
            g.transform.GetComponent<TextMesh>().color = new Color(g.transform.GetComponent<TextMesh>().color.r, g.transform.GetComponent<TextMesh>().color.g, g.transform.GetComponent<TextMesh>().color.b, g.transform.GetComponent<TextMesh>().color.a + frameSpeed);

            yield return new WaitForSeconds(0);
        }
    }

    IEnumerator FadeIn(GameObject g)
    {
        float frameSpeed = 1 / (frameDuration * 5);

        g.transform.GetComponent<SpriteRenderer>().color = new Color(g.transform.GetComponent<SpriteRenderer>().color.r, g.transform.GetComponent<SpriteRenderer>().color.g, g.transform.GetComponent<SpriteRenderer>().color.b, 0);

        while (g.transform.GetComponent<SpriteRenderer>().color.a <= 1)
        {
            g.transform.GetComponent<SpriteRenderer>().color = new Color(g.transform.GetComponent<SpriteRenderer>().color.r, g.transform.GetComponent<SpriteRenderer>().color.g, g.transform.GetComponent<SpriteRenderer>().color.b, g.transform.GetComponent<SpriteRenderer>().color.a + frameSpeed); 

            yield return new WaitForSeconds(0);
        }
    }

    IEnumerator PopIn(GameObject g)
    {
        g.transform.localScale = new Vector3(0, 0, 0);
        // Scale starts at zero, so the first step is endScale times the square root of 3 divided
        // by frameDuration. For example, endScale 1 and frameDuration 10 give about 0.173, and the
        // step then grows by 0.005 each time.
        float frameSpeed = Vector3.Distance(g.transform.localScale, new Vector3(endScale, endScale, endScale)) / frameDuration;
        while (g.transform.localScale.x < endScale)
        {
            g.transform.localScale = new Vector3(g.transform.localScale.x + frameSpeed, g.transform.localScale.y + frameSpeed, g.transform.localScale.z + frameSpeed);
            frameSpeed += (0.005f);
            yield return new WaitForSeconds(0);
        }
        // If the last step overshot endScale, scale is stepped back by a step that shrinks by 0.05
        // each time.
        if (g.transform.localScale.x > endScale)
        {
            while (g.transform.localScale.x + frameSpeed > endScale)
            {
                g.transform.localScale = new Vector3(g.transform.localScale.x - frameSpeed, g.transform.localScale.y - frameSpeed, g.transform.localScale.z - frameSpeed);
                frameSpeed -= (0.05f);
                yield return new WaitForSeconds(0);
            }
        }
    }
}
