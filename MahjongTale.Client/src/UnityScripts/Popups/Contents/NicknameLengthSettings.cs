/*
 * A serializable pair of minimum and maximum nickname length values.
 */
using System;

namespace Mahjong.Client
{
  [Serializable]
  public class NicknameLengthSettings
  {
    public int Min;
    public int Max;
  }
}
