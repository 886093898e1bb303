/*
 * Pooled coin that gets a random upward push on each enable and turns itself off two seconds
 * later. The integer Random.Range excludes its max, so the push is x -30..29 and y 100..199.
 */
using System.Collections;
using UnityEngine;

public class Coin : MonoBehaviour
{
    Rigidbody2D rb2d;

    Coroutine timeCheck;
    void Awake()
    {
        rb2d = GetComponent<Rigidbody2D>();
    }
    void OnDisable()
    {
        StopCoroutine(timeCheck);
    }
    void OnEnable()
    {
        Vector2 Force = new Vector2(Random.Range(-30, 30), Random.Range(100, 200));
        rb2d.AddForce(Force);
        timeCheck = StartCoroutine(timer());
    }


    IEnumerator timer()
    {
        yield return new WaitForSeconds(2f);
        gameObject.SetActive(false);
    }
}
