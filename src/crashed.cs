/*
 * Declares an empty serializable MonoBehaviour that has no fields or methods.
 */
using System;
using UnityEngine;

[Serializable]
public class crashed : MonoBehaviour
{
}
