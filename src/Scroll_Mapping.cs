/*
 * Scrolls the renderer's main texture left at 0.02 per second, with the vertical offset fixed at
 * 0.01.
 */
using UnityEngine;

public class Scroll_Mapping : MonoBehaviour
{
	private float Offset;
	private float ScrollSpeed = 0.02f;

	void Update ()
	{
		Offset += Time.deltaTime * ScrollSpeed;
		GetComponent<Renderer> ().material.mainTextureOffset = new Vector2 (-Offset, 0.01f);
	}
}
