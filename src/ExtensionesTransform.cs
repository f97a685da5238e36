/*
 * Sets only the z of a transform's local position, keeping x and y.
 */
using UnityEngine;

public static class ExtensionesTransform {

	public static void SetLocalPositionZ(this Transform pTransform, float pZ){
		Vector3 vPosicion = pTransform.localPosition;
		vPosicion.z = pZ;
		pTransform.localPosition = vPosicion;
	}
}
