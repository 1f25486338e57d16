/*
 * An empty MonoBehaviour type with no fields or methods of its own.
 */
using UnityEngine;

public class CoinsStatus : MonoBehaviour {
}
