/*
 * Each time the object is enabled, it gives the object's MeshRenderer, or else its
 * SkinnedMeshRenderer, the material at the saved skin index.
 */
using UnityEngine;

public class ApplyGunTexture : MonoBehaviour
{
	public Material[] mats;

	void OnEnable()
	{
		int skinId = PlayerPrefsManager.GetCurrentlySelectedSkinPref();
		if(GetComponent<MeshRenderer>())
		{
			GetComponent<MeshRenderer>().material = mats[skinId];
		}
		else
		{
			GetComponent<SkinnedMeshRenderer>().material = mats[skinId];
		}
	}
}
