using UnityEngine;

namespace SharedScripts.Utilities
{
  public static class TransformExtensions
  {
    // Puts the object and everything under it, inactive parts too, on the layer.
    public static void SetLayerWithChildren(this Transform transform, int layer)
    {
      // The result includes this transform itself, so the root object gets the layer too.
      foreach (var child in transform.gameObject.GetComponentsInChildren<Transform>(true))
        child.gameObject.layer = layer;
    }
  }
}
