// Stand-in for Unity's ScreenOverlay image effect: keeps its intensity, renders nothing.
using UnityEngine;

public class ScreenOverlay : MonoBehaviour
{
	public float intensity;
}
