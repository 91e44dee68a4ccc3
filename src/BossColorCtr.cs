/*
 * Flashes the boss sprite with the configured color for 0.05 seconds, then resets it to white; the
 * boss managers run it as a coroutine on each hit.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class BossColorCtr : MonoBehaviour
{
    [SerializeField]
    Color color;
 
    public IEnumerator ChangeColor()
    {
        GetComponent<SpriteRenderer>().material.color = color;
        yield return new WaitForSeconds(0.05f);
        GetComponent<SpriteRenderer>().material.color = new Color(1f, 1f, 1f);
    }
}
