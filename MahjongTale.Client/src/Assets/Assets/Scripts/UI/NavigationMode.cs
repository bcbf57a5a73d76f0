/*
 * Enum with two values, Auto and Manual, for choosing a navigation mode.
 */
using UnityEngine.Events;
using UnityEngine.UI;
using UnityEngine;


namespace UnityEngine.UI.Extensions
{
    public enum NavigationMode { Auto, Manual }
}
