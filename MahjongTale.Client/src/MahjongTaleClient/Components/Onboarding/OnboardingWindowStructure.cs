using UnityEngine;
using UnityEngine.UI;

namespace MahjongTaleClient.Onboarding
{
	// The parts of the onboarding prefab (prefabs.DialogOnboarding) that the onboarding behaviours drive.
	public class OnboardingWindowStructure : MonoBehaviour
	{
		public GameObject WindowContainer;
		/// <summary>
		/// The dialog parts alternate between these contents, and they are slid in and out
		/// together.
		/// </summary>
		public DialogOnboardingContent[] Contents;
		public Button OverlayDimButton;
		public Camera OverlayCamera;
		public Camera ForegroundCamera;
		public Camera UiOverlayCamera;
	}
}
