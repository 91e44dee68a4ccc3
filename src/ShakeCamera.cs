/*
 * Shakes the camera and vibrates the device on Skill_Air_Sub_HealthMonster. The event sets shake
 * to 0.05, and Update jitters the camera around (0, 0, -10) by shakeAmount while both values
 * decay.
 */
using ObServerDispatcher;
using UnityEngine;

public class ShakeCamera : MonoBehaviour
{
    [SerializeField]
    GameObject camera;
    public float shake;
    [SerializeField]
    private float shakeAmount;
    float decreaseFactor = 0.1f;

    void Start()
    {
        this.RegisterListener(EventID.Skill_Air_Sub_HealthMonster, (sender, param) => {
            shake = 0.05f;
            Handheld.Vibrate();
        });
    }

    void Update()
    {
        if (shake > 0)
        {
            camera.transform.localPosition = new Vector3(Random.insideUnitSphere.x * shakeAmount, Random.insideUnitSphere.y * shakeAmount, -10);
            // At 0.1 per second, 0.05 of shake lasts about half a second. After that, the camera
            // recentres and shakeAmount resets to 0.2.
            shake -= Time.deltaTime * decreaseFactor;
            shakeAmount -= Time.deltaTime * decreaseFactor;
        }
        else
        {
            camera.transform.localPosition = new Vector3(0, 0, -10);
            shakeAmount = .2f;
            shake = 0.0f;
        }
    }
}
