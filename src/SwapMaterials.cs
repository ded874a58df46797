/*
 * At start, replaces the material of every renderer on this object and its active children with a
 * new material using the given shader. Textures the old material has are copied into the
 * same-named slot of the new one, and also into its TwoSidedShading variant, when the new shader
 * has those slots; the diffuse and main colors are copied too.
 */
using UnityEngine;

public class SwapMaterials : MonoBehaviour
{
    public Shader shader;
    void Start()
    {
        // Inactive children are skipped, since this overload leaves out inactive objects.
        Renderer[] renderers = GetComponentsInChildren<Renderer>();
        foreach (Renderer renderer in renderers)
        {
            SwapTo(renderer, shader);
        }
    }

    void SwapTo(Renderer renderer, Shader shader)
    {
        Material m = new Material(shader);

        // The first read of renderer.material makes a copy for this renderer; later reads here
        // return that same copy.
        if (renderer.material.HasProperty("_MainTex"))
        {
            if(m.HasProperty("_MainTex"))
                m.SetTexture("_MainTex", renderer.material.GetTexture("_MainTex"));
            if (m.HasProperty("_MainTexTwoSidedShading"))
                m.SetTexture("_MainTexTwoSidedShading", renderer.material.GetTexture("_MainTex"));
        }
        if (renderer.material.HasProperty("_MainTexKnockedDown"))
        {
            if (m.HasProperty("_MainTexKnockedDown"))
                m.SetTexture("_MainTexKnockedDown", renderer.material.GetTexture("_MainTexKnockedDown"));
            if (m.HasProperty("_MainTexKnockedDownTwoSidedShading"))
                m.SetTexture("_MainTexKnockedDownTwoSidedShading", renderer.material.GetTexture("_MainTexKnockedDown"));
        }
        if (renderer.material.HasProperty("_MainTexOnFire"))
        {
            if(m.HasProperty("_MainTexOnFire"))
                m.SetTexture("_MainTexOnFire", renderer.material.GetTexture("_MainTexOnFire"));
            if(m.HasProperty("_MainTexOnFireTwoSidedShading"))
                m.SetTexture("_MainTexOnFireTwoSidedShading", renderer.material.GetTexture("_MainTexOnFire"));
        }
        // The burnt two-sided texture is copied only when the old material lacks the knocked-down
        // fire texture.
        if (renderer.material.HasProperty("_MainTexOnFireKnockedDown"))
        {
            if (m.HasProperty("_MainTexOnFireKnockedDown"))
                m.SetTexture("_MainTexOnFireKnockedDown", renderer.material.GetTexture("_MainTexOnFireKnockedDown"));
            if (m.HasProperty("_MainTexOnFireKnockedDownTwoSidedShading"))
                m.SetTexture("_MainTexOnFireKnockedDownTwoSidedShading", renderer.material.GetTexture("_MainTexOnFireKnockedDown"));
        }
        else if (renderer.material.HasProperty("_MainTexOnFireBurntTwoSidedShading"))
        {
            if (m.HasProperty("_MainTexOnFireBurntTwoSidedShading"))
                m.SetTexture("_MainTexOnFireBurntTwoSidedShading", renderer.material.GetTexture("_MainTexOnFireBurntTwoSidedShading"));
        }

        // Colors are copied only when the old material has them.
        if (renderer.material.HasProperty("_Diffuse"))
            m.SetColor("_Diffuse", renderer.material.GetColor("_Diffuse"));
        if(renderer.material.HasProperty("_Color"))
            m.SetColor("_Color", renderer.material.GetColor("_Color"));

        // Replaces the material and destroys the copy made by reading renderer.material.
        Destroy(renderer.material);
        renderer.material = m;
    }
}
