/*
 * Flashes the giant's renderer materials for damage and rage. It offers four effects: a short
 * white tint, a brief swap to rage materials, a highlight that rises and falls on the damage
 * materials, and a rage pulse that runs until StopPulse. Start copies the renderer's materials so
 * each swap can put them back. damageMats and rageMats are indexed in step with the renderer's
 * materials, so each needs at least as many entries as the renderer has.
 */
using System.Collections;
using System.Collections.Generic;
using UnityEngine;

public class GiantMaterialFlasher : MonoBehaviour
{
    public List<Material> damageMats;
    public List<Material> rageMats;
    private List<Material> originalMats;

    public Renderer mainRenderer;
    
    private bool pulsing = false;

    void Start()
    {
        // Renderer.materials returns the renderer's own material instances; these are what the
        // swaps later restore.
        originalMats = new List<Material>(mainRenderer.materials);
    }

    void Update()
    {
    }

    public void DamageFlash()
    {
        StartCoroutine(StartFlash(mainRenderer, Color.white, 0.15f));
    }

    public void RageFlash()
    {
        StartCoroutine(StartRageFlash(mainRenderer, 0.15f));
    }

    public void RagePulse()
    {
        pulsing = true;
        StartCoroutine(PulseRageFlashMats(mainRenderer));
    }

    public void StopPulse()
    {
        pulsing = false;
    }

    private IEnumerator StartFlash(Renderer targRenderer, Color flashColor, float flashTime)
    {
        Material[] mats = targRenderer.materials;
        int i = 0;

        while(i < mats.Length)
        {
            // The tint goes on the renderer's material instances and is set back to white after
            // flashTime.
            mats[i].SetColor("_Color", flashColor);
            i++;
        }

        targRenderer.materials = mats;
        yield return new WaitForSeconds(flashTime);
        i = 0;
        while(i < mats.Length)
        {
            mats[i].SetColor("_Color", Color.white);
            i++;
        }

        targRenderer.materials = mats;
    }

    /// <summary>
    /// One hit flash on the damage materials: the highlight rises to full at inSpeed and falls
    /// back to none at outSpeed (per second), then the original materials return. Example: 6 and 4
    /// take 1/6 s up and 1/4 s down.
    /// </summary>
    public IEnumerator FlashRoutine(float inSpeed, float outSpeed)
    {
        Material[] mats = mainRenderer.materials;
        for (int i = 0; i < mats.Length; i++)
            mats[i] = damageMats[i];

        mainRenderer.materials = mats;

        float amount = 0;
        // Mathf.Min stops the last step at exactly 1, so the loop ends and the fall starts from
        // full highlight.
        while (amount < 1)
        {
            amount = Mathf.Min(1, amount + inSpeed * Time.deltaTime);
            for (int i = 0; i < mats.Length; i++)
                mats[i].SetFloat("_HighlightAmount", amount);
            yield return null;
        }

        while (amount > 0)
        {
            amount = Mathf.Max(0, amount - outSpeed * Time.deltaTime);
            for (int i = 0; i < mats.Length; i++)
                mats[i].SetFloat("_HighlightAmount", amount);
            yield return null;
        }

        for (int i = 0; i < mats.Length; i++)
            mats[i] = originalMats[i];

        mainRenderer.materials = mats;
    }

    private IEnumerator StartRageFlash(Renderer targRenderer, float flashTime)
    {
        Material[] mats = targRenderer.materials;

        for (int i = 0; i < mats.Length; i++)
        {
            mats[i] = rageMats[i];
            mats[i].SetFloat("_HighlightAmount", 1f);
        }

        targRenderer.materials = mats;

        yield return new WaitForSeconds(flashTime);

        for (int i = 0; i < mats.Length; i++)
        {
            mats[i] = originalMats[i];
        }

        targRenderer.materials = mats;
    }

    private IEnumerator PulseRageFlashMats(Renderer targRenderer)
    {
        Material[] mats = targRenderer.materials;
        for (int i = 0; i < mats.Length; i++)
            mats[i] = rageMats[i];
        
        targRenderer.materials = mats;

        // With pulseTime 0.8, each half runs while the timer value is at most 0.4. The highlight
        // lerps from 0.5 to 0, then back from 0 to 0.5.
        float pulseTime = 0.8f;
        Timer timer = new Timer();

        // StopPulse is noticed only when a full down-and-up cycle ends; the original materials
        // then return.
        while(pulsing)
        {
            timer.Reset();
            
            while(timer.Value <= pulseTime / 2)
            {
                for (int i = 0; i < mats.Length; i++)
                {
                    mats[i].SetFloat("_HighlightAmount", Mathf.Lerp(0.5f, 0f, timer.Value / (pulseTime / 2)));
                }

                yield return null;
            }

            timer.Reset();

            while(timer.Value <= pulseTime / 2)
            {
                for (int i = 0; i < mats.Length; i++)
                {
                    mats[i].SetFloat("_HighlightAmount", Mathf.Lerp(0.0f, 0.5f, timer.Value / (pulseTime / 2)));
                }

                yield return null;
            }

        }

        for (int i = 0; i < mats.Length; i++)
            mats[i] = originalMats[i];

        targRenderer.materials = mats;
    }
}
