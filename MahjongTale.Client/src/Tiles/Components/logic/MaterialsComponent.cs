/*
 * Holds shared Unity materials and two serialized tile colours on one entity. The colours are
 * private but exposed to Unity serialization, so they are set in the inspector. Each getter builds
 * its tinted material on first call by copying boardLevelMaterial, then returns that cached copy.
 * Later edits to boardLevelMaterial or to the colours do not reach a copy that already exists.
 */
using System;
using Entitas;
using Entitas.CodeGenerator;
using Mahjong.Shared;
using UnityEngine;

namespace Mahjong.Client {

  [Serializable]
  [PersistentAttribute]
  [SingleEntity]
  public class MaterialsComponent : IComponent {
    public Material shadowMaterial;
    public Material grayscaleMaterial;
    public Material boardLevelMaterial;
    public PhysicsMaterial2D bounceMaterial;
    /// <summary>
    /// SerializeField lets Unity serialize and show this private colour while other code cannot
    /// read or change it.
    /// </summary>
    [SerializeField]
    private Color interactiveTileColor;
    [SerializeField]
    private Color nonInteractiveTileColor;
    private Material _nonInteractiveTileMaterial;
    private Material _interactiveTileMaterial;
    public Material ShinySpriteMaterial;
    public Material DefaultSpriteMaterial;

    /// <summary>
    /// On first call, copies boardLevelMaterial with the non-interactive tint; later calls return
    /// the same instance.
    /// </summary>
    public Material GetNonInteractiveMaterial() {
      // Unity's overloaded == also treats a destroyed Material as null, so a destroyed cache is
      // rebuilt rather than returned; a null boardLevelMaterial makes the copy fail.
      if (_nonInteractiveTileMaterial == null) {
        _nonInteractiveTileMaterial = new Material(boardLevelMaterial) {color = nonInteractiveTileColor };
      }
      return _nonInteractiveTileMaterial;
    }

    /// <summary>
    /// Works like GetNonInteractiveMaterial but keeps its own cached copy tinted with
    /// interactiveTileColor.
    /// </summary>
    public Material GetInteractiveMaterial() {
      if (_interactiveTileMaterial == null) {
        _interactiveTileMaterial = new Material(boardLevelMaterial) { color = interactiveTileColor };
      }
      return _interactiveTileMaterial;
    }
  }
}
