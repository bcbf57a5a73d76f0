using Entitas;
using Mahjong.Client;

namespace MahjongTaleClient.SharedScripts.Systems.UserInterface
{
	// Opens a window with a content when the server's message for it arrives: a WindowCreating entity with its title
	// and content for WindowBuildingSystem. The content reads the message if it needs it (the power-ups migration does,
	// and is done with it).
	public class WindowContentOpeningSystem : ReactiveSystem
	{
		private readonly WindowContentType _contentType;
		private readonly string _titleKey;

		/// <summary>
		/// Each server message type gets its own instance, with its own matcher, content and title
		/// key.
		/// </summary>
		public WindowContentOpeningSystem(IMatcher messageMatcher, WindowContentType contentType, string titleKey)
			: base(Pools.persistent, messageMatcher)
		{
			_contentType = contentType;
			_titleKey = titleKey;
		}

		protected override void Execute(Entity entity)
		{
			// The message entity is not destroyed here, so the window content can still read it.
			Pools.scene.CreateEntity()
				.IsWindowCreating(true)
				.AddTranslationKey(_titleKey)
				.AddWindowContent(_contentType);
		}
	}
}
