using UnityEngine;


// UNIRATING

public class UniRate : MonoBehaviour {

}
