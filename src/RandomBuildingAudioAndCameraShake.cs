/*
 * When something enters its trigger, plays one random audio asset and, if shake is on, drives the
 * shared camera shaker at a random intensity until it stops playing.
 */
using UnityEngine;
using System.Collections;

public class RandomBuildingAudioAndCameraShake : MonoBehaviour
{
    public float minInt;
    public float maxInt;
    public AudioAsset[] assets;
    public AudioPlayer player;
    CameraShaker cameraShaker;
    public bool shake = true; //switch camera shake on/off
    

    void Awake()
    {
        // About 15% of these objects face Left, the rest Front.
        AttackDirection attackDirection = Random.value < 0.15 ? AttackDirection.Left : AttackDirection.Front;
        GetComponent<AttackDirectionSprites>().direction = attackDirection;
    }

    private void OnTriggerEnter()
    {
        if (assets.Length > 0)
        {
            player.Play(assets[Random.Range(0, assets.Length)]);
        }

        if (shake)
        {
            StartCoroutine(CameraShake());
        }
    }

    IEnumerator CameraShake()
    {
        cameraShaker = CameraShaker.instance;
        cameraShaker.intensity = Random.Range(minInt, maxInt);
        while (cameraShaker.isPlaying)
            yield return null;
        // Resets intensity to 0 once the shaker reports it is no longer playing.
        cameraShaker.intensity = 0.0f;
        yield return null;
    }
}
