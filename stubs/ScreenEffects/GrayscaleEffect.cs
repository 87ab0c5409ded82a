// Stand-in for Unity's GrayscaleEffect image effect: keeps its amount, renders nothing.
using UnityEngine;

public class GrayscaleEffect : MonoBehaviour
{
	public float effectAmount;
}
