/*
 * Single-entity settings component holding a test flag and the URL and secret strings used for an
 * API.
 */
using Entitas;
using Entitas.CodeGenerator;
using Mahjong.Shared;

namespace Mahjong.Client {

	[PersistentAttribute]
	[SingleEntity]
	public class ShopSettingsComponent : IComponent {

		public bool isTest;
		public string garvoTiaAPIUrl;
		public string garvoTiaAPISecret;
	}
}
