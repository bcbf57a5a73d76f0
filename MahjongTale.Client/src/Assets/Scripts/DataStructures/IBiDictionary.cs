/*
 * Internal contract exposing both directions of a two-way mapping as non-generic IDictionary
 * views.
 */
using System.Collections;
using System.Collections.Generic;

namespace Mahjong.Shared.DataStructures
{
    internal interface IBiDictionary
    {
        IDictionary FirstToSecond { get; }
        IDictionary SecondToFirst { get; }
    }
}
