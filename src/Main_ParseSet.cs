/*
 * A MonoBehaviour with an empty body that adds no behaviour.
 */
using UnityEngine;

public class Main_ParseSet : MonoBehaviour {
}
