/*
 * Single-entity scene-pool component pairing an IResourcesBar with a Unity CanvasGroup.
 */
using Entitas;
using Entitas.CodeGenerator;
using UnityEngine;
using Mahjong.Shared;
using UnityEngine.UI;

namespace Mahjong.Client {
	[Scene]
    [SingleEntity]
	public class ResourcesBarComponent : IComponent {
        public IResourcesBar bar;
        public CanvasGroup canvasGroup;
	}
}
