/*
 * Waits lifeTime seconds, then fades every MeshRenderer under this object's parent over fadeTime
 * and destroys the parent. When fadeMat is set, every material slot on those renderers is first
 * replaced by fadeMat.
 */
using UnityEngine;
using System.Collections;

public class FadeOutAfterTime : MonoBehaviour {
	
	public float lifeTime;
	public float fadeTime;
	
	MeshRenderer[] objects;
	
	public Material fadeMat;
	
	Transform _trans;
	
	public FadeOutAfterTime() {}
	
	IEnumerator Start() {
		_trans = transform;
		objects = _trans.parent.GetComponentsInChildren<MeshRenderer>();
		// The fade begins once lifeTime has passed.
		yield return new WaitForSeconds(lifeTime);
		StartCoroutine(Fade(fadeTime));
	}
	IEnumerator Fade(float fadeTime) {
		Timer timer = new Timer(fadeTime);
		
		bool hasSetMat = false;
		// The outer loop lets the swap run once, and only when at least one renderer exists.
		foreach(MeshRenderer o in objects) {
			if(fadeMat != null) {
				if(!hasSetMat) {
					foreach(MeshRenderer mr in objects) {
						Material[] mats = mr.materials;
						Material[] newMats = new Material[mats.Length];
						for(int i = 0; i < newMats.Length; i++) {
							newMats[i] = fadeMat;
						}
						mr.materials = newMats;
					}
					hasSetMat = true;
				}
			}
		}
		
		while(timer.complete == false) {
			foreach(MeshRenderer o in objects) {
				foreach(Material m in o.materials) {
					if(m.HasProperty("_Color")){
						Color color = m.color;
						// Alpha falls from 1 to 0.2; halfway through, it is 1-0.5×0.8=0.6.
						// Materials without _Color keep their look.
						color.a = 1f - timer.normalizedValue*0.8f;
						m.color = color;
					}
				}
			}
			yield return null;
		}
		Destroy(_trans.parent.gameObject);
	}
}
