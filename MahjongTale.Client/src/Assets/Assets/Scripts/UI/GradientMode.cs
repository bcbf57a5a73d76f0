/*
 * Two enums for gradient settings: a Global or Local mode, and one of four directions (vertical,
 * horizontal or either diagonal).
 */
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine;


namespace UnityEngine.UI.Extensions
{
    public enum GradientMode { Global, Local }
    public enum GradientDir { Vertical, Horizontal, DiagonalLeftToRight, DiagonalRightToLeft }
}
