/*
 * Coroutines that play a frame-by-frame sprite animation on the shield image or on one life icon
 * and then hide that object; callers start them with StartCoroutine, and both step the same act
 * counter.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class LifeShieldAnimations : MonoBehaviour
{
    public Sprite[] texturasEscudo;
    public Sprite[] texturasLife;
    public GameObject[] lifesImg;
    public GameObject shieldImg;
    public float waitTime;
    int act;


    public IEnumerator StartAnimationShield()
    {
        act = 0;
        // Each sprite stays for waitTime seconds; with 4 sprites and waitTime 0.1, the object is
        // hidden after about 0.4 seconds.
        while (act < texturasEscudo.Length)
        {
            shieldImg.GetComponent<UnityEngine.UI.Image>().sprite = texturasEscudo[act];
            yield return new WaitForSeconds(waitTime);
            act++;
        }
        shieldImg.SetActive(false);
        act = 0;
        StopCoroutine(StartAnimationShield());
    }
    public IEnumerator StartAnimationLife(int life)
    {
        act = 0;
        while (act < texturasLife.Length)
        {
            // life indexes lifesImg directly, so it must be a valid slot.
            lifesImg[life].GetComponent<UnityEngine.UI.Image>().sprite = texturasLife[act];
            yield return new WaitForSeconds(waitTime);
            act++;
        }
        lifesImg[life].SetActive(false);
        act = 0;
        StopCoroutine(StartAnimationLife(life));
    }
}
