/*
 * Pairs an exact pixel size with a scale. Match succeeds only when both width and height are
 * equal.
 */
using UnityEngine;

[System.Serializable]
public class tk2dCameraResolutionOverride {
	public int width, height;
	public float scale;
	
	public bool Match(int pixelWidth, int pixelHeight) {
		return pixelWidth == width && pixelHeight == height;
	}
}
