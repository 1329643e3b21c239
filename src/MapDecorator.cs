/*
 * Empty MonoBehaviour with no fields or behavior of its own.
 */
using UnityEngine;
using Bejeweled.Events;
using Bejeweled;

public class MapDecorator : MonoBehaviour
{
}
