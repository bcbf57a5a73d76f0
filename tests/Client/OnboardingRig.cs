/*
 * Builds what the onboarding code meets in a scene and reads back what it did there. Setup helpers
 * write prefabs, config, progress and board entities into the static pools and scene the way the
 * game would. Probe helpers look at the shown onboarding window, at components on entities, at
 * animator flags, at queued sounds and at analytics events. A test calls Boot first, sets up its
 * mission and board, moves frames through the rig, then probes. Step is a sequence element whose
 * plays the test counts and whose end it reports by hand.
 */
using System.Collections.Generic;
using System.Linq;
using System.Reflection;
using Entitas;
using Mahjong.Client;
using Mahjong.Shared;
using MahjongTaleClient.Components.Gameplay;
using MahjongTaleClient.Onboarding;
using MahjongTaleClient.SharedScripts.Enums.Dialogs;
using MahjongTaleClient.UnityScripts.Tools.Sequences;
using MahjongTaleClient.UnityScripts.UI;
using MahjongTaleLogic.Communication.Enumerations;
using MahjongTaleLogic.Communication.Models.Gamestate;
using MahjongTaleLogic.Communication.Models.GlobalConfig;
using SharedScripts.Components.GlobalConfig;
using UnityEngine;
using UnityEngine.UI;

namespace MahjongTale.Tests.Client
{
    // What the onboarding meets in the game: the engine's part (the onboarding prefab with its two dialog contents,
    // hidden until the code shows them, cameras and dim button, the pointer, the avatars) and the missing game board's
    // part (tiles, the board camera, power-up buttons, the remaining-moves counter), put in place as Unity and the board
    // would.
    internal static class OnboardingRig
    {
        /// <summary>
        /// The avatars registered in Boot, kept so tests can compare an avatar image's sprite by
        /// reference.
        /// </summary>
        public static readonly Sprite Fox = new Sprite(), Mouse = new Sprite();

        public static ClientRig Boot()
        {
            var rig = new ClientRig(false);
            // The prefab's window starts hidden; contents 0 (Left) and 1 (Right) are the indices
            // Text takes.
            rig.Prefabs.DialogOnboarding = ClientRig.Prefab<OnboardingWindowStructure>((structure, root) =>
            {
                structure.WindowContainer = ClientRig.Child(root, "Window");
                structure.Contents = new[] { Content(structure.WindowContainer, "Left"), Content(structure.WindowContainer, "Right") };
                structure.WindowContainer.SetActive(false);
                structure.OverlayDimButton = ClientRig.Child(root, "Dim").AddComponent<Button>();
                structure.OverlayCamera = ClientRig.Child(root, "OverlayCamera").AddComponent<Camera>();
                structure.ForegroundCamera = ClientRig.Child(root, "ForegroundCamera").AddComponent<Camera>();
                structure.UiOverlayCamera = ClientRig.Child(root, "UiOverlayCamera").AddComponent<Camera>();
            }).gameObject;
            rig.Prefabs.OverlayOnboardingPointer = ClientRig.Prefab<Image>().gameObject;
            rig.Prefabs.DialogAvatars = new PrefabsComponent.DictionaryOfDialogAvatars { { DialogAvatar.fox_0, Fox }, { DialogAvatar.mouse_0, Mouse } };
            rig.Boot();
            return rig;
        }

        private static DialogOnboardingContent Content(GameObject parent, string name)
        {
            var root = ClientRig.Child(parent, name);
            root.AddComponent<RectTransform>();
            var content = root.AddComponent<DialogOnboardingContent>();
            content.AvatarImage = ClientRig.Child(root, "Avatar").AddComponent<Image>();
            // The tap-to-continue part starts hidden, as on the prefab.
            content.ToContinueContent = ClientRig.Child(root, "TapToContinue");
            content.ToContinueContent.SetActive(false);
            // TextContent is set through PopupsRig.Set, not through a public field like the
            // others.
            PopupsRig.Set(content, "TextContent", ClientRig.Child(root, "Text").AddComponent<Text>());
            return content;
        }

        public static void Translate(string key, string text)
        {
            // Overwrites any earlier text for the key.
            Pools.persistent.translatedTexts.texts[key] = text;
        }

        // The mission at the player's place (room 0, spot 0) triggers this onboarding; its briefing's play button starts it.
        public static void StartMission(ClientRig rig, OverlayOnboardingTrigger? trigger, PowerUpType? powerUp = null)
        {
            // One mission with no strategies; the trigger and its element (such as a power-up)
            // come straight from the arguments.
            var mission = new MissionConfiguration { Strategies = new List<GameModeStrategyConfiguration>(), TriggeredOnboarding = trigger, TriggeredOnboardingElement = powerUp };
            var spot = new SpotConfiguration { Missions = new List<MissionConfiguration> { mission } };
            var castle = new CastleConfiguration { Rooms = new List<RoomConfiguration> { new RoomConfiguration { Spots = new List<SpotConfiguration> { spot } } } };
            (Pools.persistent.globalConfigEntity ?? Pools.persistent.CreateEntity()).ReplaceComponent(PersistentComponentIds.GlobalConfig, new GlobalConfigComponent { castleConfig = castle });
            var progress = new CastleProgress { Rooms = new List<RoomProgress> { new RoomProgress { Spots = new List<SpotProgress> { new SpotProgress() } } } };
            // One room with one untouched spot, and the player placed at room 0, spot 0, so the
            // mission above is the one played.
            Pools.persistent.GetSingleEntity(PersistentMatcher.CurrentPlayer).ReplacePlayerProgress(progress).ReplaceCurrentRoom(0).ReplaceCurrentSpot(0);
            new GameObject("Briefing").AddComponent<BriefingContentBehaviour>().OnPlayButtonClicked();
            rig.Frame();
        }

        // The board's camera, and its tiles: name -> (type, x, y, z, interactive[, sizeY]) on the grid of half tiles.
        public static Dictionary<string, Entity> Board(params object[][] tiles)
        {
            // A fixed orthographic camera gives the same screen positions for tiles on every run.
            var camera = new GameObject("BoardCamera").AddComponent<Camera>();
            camera.orthographicSize = 7;
            camera.transform.position = new Vector3(1, 2, -10);
            Pools.scene.CreateEntity().AddComponent(SceneComponentIds.BoardCamera, new BoardCameraComponent { camera = camera });
            // Each row is cast exactly, so x, y, z and sizeY must be boxed ints and interactive a
            // bool, or the cast throws. For example, a row of name, type, 0, 0, 0, true yields a
            // tile of size 2 by 2.
            return tiles.ToDictionary(t => (string)t[0], t => Tile((TileType)t[1], (int)t[2], (int)t[3], (int)t[4], (bool)t[5], t.Length > 6 ? (int)t[6] : 2));
        }

        private static Entity Tile(TileType type, int x, int y, int z, bool interactive, int sizeY)
        {
            var view = new GameObject("Tile " + type);
            // The Animator is what Hinted inspects later.
            view.AddComponent<Animator>();
            var tile = Pools.scene.CreateEntity()
                .AddComponent(SceneComponentIds.Position, new PositionComponent { x = x, y = y, z = z })
                .AddComponent(SceneComponentIds.View, new ViewComponent { gameObject = view });
            tile.isInteractive = interactive;
            // Every tile is two half tiles wide; only its height varies.
            return tile.AddComponent(SceneComponentIds.Tile, new TileComponent { Type = type, sizeX = 2, sizeY = sizeY });
        }

        // The board has been loaded: what the tile, limited-moves and power-up-on-start onboardings wait for.
        public static void LoadBoard(ClientRig rig)
        {
            // One entity carrying both the load input and the board definition, then two frames
            // for the systems to react.
            Pools.scene.CreateEntity()
                .AddComponent(SceneComponentIds.LoadBoardInput, new LoadBoardInputComponent())
                .AddComponent(SceneComponentIds.BoardDefinition, new BoardDefinitionComponent());
            rig.Frame(2);
        }

        // The game screen's power-up buttons (hint, bomb) in their bar; returns the hint button's entity.
        public static Entity PowerUpButtons()
        {
            var bar = new GameObject("PowerUpsBar");
            Entity hint = null;
            // Hint comes last, so after the loop hint holds the hint button's entity. Each button
            // is 90 by 90 and starts not interactable.
            foreach (var type in new[] { PowerUpType.Bomb, PowerUpType.Hint })
            {
                var button = ClientRig.Child(bar, type.ToString());
                button.AddComponent<RectTransform>().sizeDelta = new Vector2(90, 90);
                button.AddComponent<Button>().interactable = false;
                button.AddComponent<GameplayPowerUpButtonBehaviour>();
                hint = Pools.scene.CreateEntity()
                    .AddComponent(SceneComponentIds.View, new ViewComponent { gameObject = button })
                    .AddComponent(SceneComponentIds.PowerUpButton, new PowerUpButtonComponent { type = type });
            }
            return hint;
        }

        public static GameObject MovesCounter(int movesLeft)
        {
            // The counter value is set on the scene before the counter component exists, so it can
            // read it when it starts.
            Pools.scene.ReplaceRemainingMovesCounter(movesLeft);
            var counter = ClientRig.Child(new GameObject("GameUi"), "Moves");
            counter.AddComponent<RemainingMovesCounter>();
            return counter;
        }

        public static void FailingStrategy()
        {
            Pools.scene.CreateEntity().AddComponent(SceneComponentIds.FailingGameModeStrategy, new FailingGameModeStrategyComponent());
        }

        // The onboarding window on screen (null when none).
        public static OnboardingWindowStructure Shown()
        {
            // Returns the first one found, or null when none is shown.
            return Object.FindObjectOfType<OnboardingWindowStructure>();
        }

        public static string Text(int content = 0)
        {
            // The text is that of the first Text under the chosen content.
            return Shown().Contents[content].GetComponentInChildren<Text>().text;
        }

        public static void Tap(ClientRig rig)
        {
            // Taps the dim button, then gives the onboarding ten frames to react.
            Shown().OverlayDimButton.onClick.Invoke();
            rig.Frame(10);
        }

        public static bool Locked(Entity tile)
        {
            return tile.HasComponent(SceneComponentIds.Locked);
        }

        public static bool Pointed(Entity entity)
        {
            return entity.HasComponent(SceneComponentIds.OnboardingPointer);
        }

        public static bool Hinted(Entity tile)
        {
            // Reads the animator's private _bools by reflection. A tile counts as hinted once a
            // Hint entry exists, whatever its value.
            var triggers = PopupsRig.Get<Dictionary<string, bool>>(tile.view.gameObject.GetComponent<Animator>(), "_bools");
            return triggers.ContainsKey("Hint");
        }

        public static int OpeningSounds()
        {
            // Counts queued sound entities that play the onboarding opening sound.
            return Pools.scene.GetEntities(Matcher.AllOf(SceneComponentIds.PlaySound))
                .Count(e => ((PlaySoundComponent)e.GetComponent(SceneComponentIds.PlaySound)).sound == Pools.persistent.sounds.OnboardingOpening);
        }

        public static int TutorialEvents(string step)
        {
            // Equals compares the boxed Step parameter with the given step by value.
            return Pools.persistent.GetEntities()
                .Where(e => e.HasComponent(PersistentComponentIds.AnalyticsEvent))
                .Select(e => (AnalyticsEventComponent)e.GetComponent(PersistentComponentIds.AnalyticsEvent))
                .Count(a => a.name == EventName.tutorial && a.category == EventCategory.tutorial && Equals(a.parameters["Step"], step));
        }
    }

    // A step of the scene's sequence that the test plays and finishes.
    internal class Step : PlayableSequenceElement
    {
        /// <summary>
        /// Counts how many times the sequence played this step.
        /// </summary>
        public int Played;

        public override void Play()
        {
            Played++;
        }

        public void Finish()
        {
            // Reports the end of playback whenever the test chooses, since Play only counts.
            ReportPlaybackFinished();
        }
    }
}
