/*
 * Holds two inspector-assigned UI images and defines no behavior.
 */
using UnityEngine;
using UnityEngine.UI;

public class OtherCtr : MonoBehaviour {

    [SerializeField]
    Image turG;
    [SerializeField]
    Image turG2;
}
