using System;
using DG.Tweening;
using UnityEngine;
using UnityEngine.UI;

namespace MahjongTaleClient.UnityScripts.Extensions
{
  public static class ScrollRectExtensions
  {
    // Scrolls the content, in the given time, so that the point that far below its top is at the top of the view;
    // returns that distance (0 at most for a point above the top).
    public static float ScrollToVerticalPosition(this ScrollRect scrollRect, float position, float time)
    {
      var content = scrollRect.content;
      var targetPosition = Math.Max(0f, position);
      // Moves by the gap between the target and the current anchored y. For example, anchored y 40
      // and target 100 move the local y by 60.
      var localTarget = content.localPosition + new Vector3(0, targetPosition - content.anchoredPosition.y);
      // The tween is targeted at the scroll rect's object so it can be found or killed by that
      // target.
      content.DOLocalMove(localTarget, time).SetTarget(scrollRect.gameObject);
      return targetPosition;
    }
  }
}
