/*
 * An empty MonoBehaviour that defines no fields or methods.
 */
using UnityEngine;

namespace Mahjong.Client
{
    public class CastleBehaviour : MonoBehaviour
    {
    }
}
