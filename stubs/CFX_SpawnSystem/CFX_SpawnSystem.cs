// Stand-in for Cartoon FX's CFX_SpawnSystem: the game only holds a reference to it.
using UnityEngine;

public class CFX_SpawnSystem : MonoBehaviour
{
}
