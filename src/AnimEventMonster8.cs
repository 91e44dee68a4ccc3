/*
 * Disables the assigned 2D box collider when SetInvisible is called, ending its collisions.
 */
using UnityEngine;
using UnityEngine.SceneManagement;

public class AnimEventMonster8 : MonoBehaviour
{
    [SerializeField]
    private BoxCollider2D boxCollider;
    public void SetInvisible()
    {
        boxCollider.enabled = false; ;
    }
}
