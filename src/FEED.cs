/*
 * Declares an empty component class named FEED, with no fields and no behaviour.
 */
using UnityEngine;

public class FEED : MonoBehaviour
{
}
