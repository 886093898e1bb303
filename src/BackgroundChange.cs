/*
 * Keeps one scene-wide instance and, on request, shows exactly one randomly picked background
 * sprite while hiding the rest.
 */
using System;
using System.Collections.Generic;
using UnityEngine;

public class BackgroundChange : MonoBehaviour
{
    public static BackgroundChange inst;

    public List<SpriteRenderer> backgroundList;

    void Awake()
    {
        if (inst == null)
        {
            inst = this;
        }
        else if (inst != this)
        {
            Destroy(gameObject);
        }
    }

    // 백그라운드 변경
    public void ChangeBackground()
    {
        for (int i = 0; i < backgroundList.Count; i++)
        {
            backgroundList[i].gameObject.SetActive(false);
        }
        // Integer Random.Range excludes the upper bound, so x always indexes the list; an empty
        // list throws.
        int x = UnityEngine.Random.Range(0, backgroundList.Count);
        backgroundList[x].gameObject.SetActive(true);
    }
}
