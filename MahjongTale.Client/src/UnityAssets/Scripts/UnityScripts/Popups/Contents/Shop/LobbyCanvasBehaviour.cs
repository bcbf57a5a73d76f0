/*
 * A MonoBehaviour with an empty body, adding no behaviour of its own.
 */
using UnityEngine;

namespace Mahjong.Client
{
    public class LobbyCanvasBehaviour : MonoBehaviour
    {
    }
}
