/*
 * An empty MonoBehaviour with no members and no behavior of its own.
 */
using UnityEngine;

public class BaseShowObj : MonoBehaviour
{
}
