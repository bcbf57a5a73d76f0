/*
 * Exercises the client's onboarding flow through the statically imported OnboardingRig helpers:
 * scene sequence elements queued with PlayableSequenceUtility, dialog onboardings advanced by
 * taps, and overlay onboardings that a mission's trigger starts to highlight, point at or lift
 * tiles and UI until the player acts. Each test boots its own rig, builds a board or UI piece,
 * starts a mission, runs frames and then inspects the shown onboarding window, tile locks, layers,
 * pointers and tutorial events. The private helpers build a shared tile layout and reduce per-tile
 * state to space-separated names, so expectations read as short strings.
 */
using System.Collections.Generic;
using System.Linq;
using Entitas;
using Mahjong.Client;
using MahjongTaleClient.Onboarding;
using MahjongTaleClient.SharedScripts.Enums.Dialogs;
using MahjongTaleClient.UnityScripts.Tools.Sequences;
using MahjongTaleClient.Utilities;
using MahjongTaleLogic.Communication.Enumerations;
using UnityEngine;
using Xunit;
using static MahjongTale.Tests.Client.OnboardingRig;

namespace MahjongTale.Tests.Client
{
    public class OnboardingTests
    {
        [Fact]
        public void SceneSequencePlaysElementsOneAfterAnother()
        {
            // Each test scopes its rig to a using block, so the rig is disposed when the test
            // ends.
            using (OnboardingRig.Boot())
            {
                // Only the first element added plays at once; the others wait behind it, which is
                // why Played reads 1, 0, 0.
                var steps = new[] { new Step(), new Step(), new Step() };
                foreach (var step in steps) PlayableSequenceUtility.AddElementToSceneSequence(step);
                Assert.Equal(new[] { 1, 0, 0 }, steps.Select(s => s.Played));

                // Finishing the playing element starts exactly the next one and leaves the third
                // waiting.
                steps[0].Finish();
                Assert.Equal(new[] { 1, 1, 0 }, steps.Select(s => s.Played));
                steps[1].Finish();
                steps[2].Finish();
                // With all three finished the sequence is idle, so an element added now plays
                // immediately instead of queuing.
                var late = new Step();
                PlayableSequenceUtility.AddElementToSceneSequence(late);
                Assert.Equal(new[] { 1, 1, 1, 1 }, steps.Concat(new[] { late }).Select(s => s.Played));
                // However many elements pass through, the sequence is held by a single scene
                // entity with the PlayableSequence component.
                Assert.Single(Pools.scene.GetEntities(Matcher.AllOf(SceneComponentIds.PlayableSequence)));
            }
        }

        [Fact]
        public void DialogOnboardingShowsItsPartsOnTapsThenTheCustomDialog()
        {
            using (var rig = OnboardingRig.Boot())
            {
                // Parts P0 to P3 of mission-start dialog 0_0_0; a _CHARACTER key picks a part's
                // speaker, and only Mouse_0 moves the text to slot 1 with the Mouse sprite, while
                // dragon_0 and parts with no speaker key are expected in slot 0 with the Fox
                // sprite.
                Translate("IDS_DIALOG_MISSION_START_0_0_0_P0", "Welcome!");
                Translate("IDS_DIALOG_MISSION_START_0_0_0_P1", "Squeak.");
                Translate("IDS_DIALOG_MISSION_START_0_0_0_P1_CHARACTER", "Mouse_0");
                Translate("IDS_DIALOG_MISSION_START_0_0_0_P2", "Who?");
                Translate("IDS_DIALOG_MISSION_START_0_0_0_P2_CHARACTER", "dragon_0");
                Translate("IDS_DIALOG_MISSION_START_0_0_0_P3", "Let's play.");
                // One free tile is enough to check that the board is locked while the dialog is up
                // and unlocked after it.
                var tiles = Board(new object[] { "A", TileType.Dragons_1, 0, 0, 0, true });
                var customCompleted = 0;
                var after = new Step();
                // No overlay trigger is given, yet the mission-start dialog appears from the parts
                // translated above; the custom dialog and the step are queued behind it.
                StartMission(rig, null);
                PlayableSequenceUtility.AddElementToSceneSequence(new CustomDialogSequenceElement(new[] { "IDS_LEVEL" }, () => customCompleted++));
                PlayableSequenceUtility.AddElementToSceneSequence(after);
                // Ten frames give the dialog window time to open before its text is read.
                rig.Frame(10);

                Assert.Equal("Welcome!", Text(0));
                Assert.NotEqual(0, OpeningSounds());
                Assert.Same(Fox, Shown().Contents[0].AvatarImage.sprite);
                Assert.True(Locked(tiles["A"]));
                Tap(rig);
                Assert.Equal("Squeak.", Text(1));
                Assert.Same(Mouse, Shown().Contents[1].AvatarImage.sprite);
                Tap(rig);
                Assert.Equal("Who?", Text(0));
                Assert.Same(Fox, Shown().Contents[0].AvatarImage.sprite);
                Tap(rig);
                Assert.Equal("Let's play.", Text(0));
                // Each part reports one tutorial event when shown: P3 once, and P0 to P3 four
                // times in total, so no part is reported twice.
                Assert.Equal(1, TutorialEvents("IDS_DIALOG_MISSION_START_0_0_0_P3"));
                Assert.Equal(4, Enumerable.Range(0, 4).Sum(part => TutorialEvents("IDS_DIALOG_MISSION_START_0_0_0_P" + part)));

                // The custom dialog appears in the same single onboarding window, and its
                // IDS_LEVEL key reads Level, a translation the rig supplies.
                Tap(rig);
                Assert.Single(Object.FindObjectsOfType<OnboardingWindowStructure>());
                Assert.Equal("Level", Text(0));
                // The last tap closes the window, runs the completion callback once, starts the
                // queued step and unlocks the tiles.
                Tap(rig);
                Assert.Null(Shown());
                Assert.Equal(1, customCompleted);
                Assert.Equal(1, after.Played);
                Assert.False(Locked(tiles["A"]));
            }
        }

        [Fact]
        public void CollectingTilesOnboardingHighlightsAPairUntilItIsCollected()
        {
            using (var rig = OnboardingRig.Boot())
            {
                // Uses the shared layout from TileOnboarding; only the trigger differs between the
                // tile tests.
                var tiles = TileOnboarding(rig, OverlayOnboardingTrigger.CollectingTiles);
                Assert.Equal("Match two free tiles of the same kind to collect them.", Text());
                Assert.True(Shown().GetComponent<OnboardingBehaviour>().IsOpened);
                // The overlay cameras are expected at orthographic size 7 and depth -10.
                Assert.Equal(7, Shown().UiOverlayCamera.orthographicSize);
                Assert.Equal(-10, Shown().OverlayCamera.transform.position.z);
                // Both tiles of pair A are the only unlocked, foreground tiles, and both carry a
                // pointer.
                AssertHighlighted(tiles, "A1 A2", "A1 A2");

                // Collecting one tile of the pair keeps the window open and leaves the pointer
                // only on the tile still standing.
                tiles["A1"].isCollected = true;
                rig.Frame();
                Assert.NotNull(Shown());
                Assert.Equal("A2", Names(tiles, Pointed));
                tiles["A2"].isCollected = true;
                // Eight frames let the window finish closing; an empty list of locked names means
                // every tile is playable again.
                rig.Frame(8);
                Assert.Null(Shown());
                Assert.Equal("", Names(tiles, Locked));
            }
        }

        [Fact]
        public void BlockedTilesOnboardingHintsTheBlockingPairThenTheBlockedOne()
        {
            using (var rig = OnboardingRig.Boot())
            {
                var tiles = TileOnboarding(rig, OverlayOnboardingTrigger.PairingBlockedTiles);
                Assert.Equal("A tile is free when nothing lies on it and one of its sides is open.", Text());
                // All four tiles of the blocked setup are raised, but only the blocking pair L and
                // R is pointed at and hinted.
                AssertHighlighted(tiles, "L B R B2", "L R");
                Assert.Equal("L R", Names(tiles, Hinted));

                // With L gone, B has an open side, so the pointer moves to B, its twin B2 and the
                // remaining R, and all four tiles are hinted.
                tiles["L"].isCollected = true;
                rig.Frame();
                Assert.Equal("B R B2", Names(tiles, Pointed));
                Assert.Equal("L B R B2", Names(tiles, Hinted));
                // Collecting the rest of the highlighted tiles ends the onboarding and unlocks the
                // board.
                foreach (var name in new[] { "R", "B", "B2" }) tiles[name].isCollected = true;
                rig.Frame(8);
                Assert.Null(Shown());
                Assert.Equal("", Names(tiles, Locked));
            }
        }

        [Fact]
        public void DifferentSizedTilesOnboardingHighlightsABigTileAndItsTwin()
        {
            using (var rig = OnboardingRig.Boot())
            {
                var tiles = TileOnboarding(rig, OverlayOnboardingTrigger.CollectingTilesOfDifferentSizes);
                Assert.Equal("Tiles of different sizes match too.", Text());
                // D1 carries the extra size entry of 4 and D2 is its same-type twin, so both are
                // raised and pointed at.
                AssertHighlighted(tiles, "D1 D2", "D1 D2");
                tiles["D1"].isCollected = true;
                tiles["D2"].isCollected = true;
                rig.Frame(8);
                Assert.Null(Shown());
                Assert.Equal("", Names(tiles, Locked));
            }

            // A big tile whose twin is not free, and no blocked tile between a pair: nothing to show, and the sequence goes on.
            using (var rig = OnboardingRig.Boot())
            {
                // D2's flag is false, so the big tile has no playable twin and there is no blocked
                // tile between a pair.
                Board(new object[] { "D1", TileType.Winds_1, 0, 8, 0, true, 4 }, new object[] { "D2", TileType.Winds_1, 4, 8, 0, false });
                // Both triggers are tried on the same board, one mission after the other.
                foreach (var trigger in new[] { OverlayOnboardingTrigger.CollectingTilesOfDifferentSizes, OverlayOnboardingTrigger.PairingBlockedTiles })
                {
                    StartMission(rig, trigger);
                    LoadBoard(rig);
                    var after = new Step();
                    PlayableSequenceUtility.AddElementToSceneSequence(after);
                    // With nothing to show, the onboarding element completes itself and the step
                    // queued after it starts at once.
                    Assert.Null(Shown());
                    Assert.Equal(1, after.Played);
                    // Finishing the step empties the sequence before the next trigger is tried.
                    after.Finish();
                }
            }
        }

        [Fact]
        public void LimitedMovesOnboardingLiftsThePulsingCounterUntilTheDimIsTapped()
        {
            using (var rig = OnboardingRig.Boot())
            {
                // The counter starts at 10 moves and sits under the game UI transform kept here
                // for the restore check.
                var counter = MovesCounter(10);
                var gameUi = counter.transform.parent;
                var tiles = Board(new object[] { "A1", TileType.Dragons_1, 0, 0, 0, true });
                StartMission(rig, OverlayOnboardingTrigger.LimitedMoves);
                LoadBoard(rig);
                // Two frames are enough for the window to open and lift the counter.
                rig.Frame(2);
                Assert.Equal("Your moves are limited in this level.", Text());
                // The counter is reparented into the onboarding window's container and scaled
                // above 1 by its pulse.
                Assert.Same(Shown().WindowContainer.transform, counter.transform.parent);
                Assert.True(counter.transform.localScale.x > 1);
                Assert.True(Locked(tiles["A1"]));

                // Tapping the dim puts the counter back under the game UI at scale one, stops its
                // tween and unlocks the board.
                Tap(rig);
                Assert.Null(Shown());
                Assert.Same(gameUi, counter.transform.parent);
                Assert.Equal(Vector3.one, counter.transform.localScale);
                Assert.False(DG.Tweening.DOTween.IsTweening(counter));
                Assert.False(Locked(tiles["A1"]));
            }
        }

        [Fact]
        public void PowerUpButtonOnboardingOnStartMovesTheButtonIntoTheOverlayUntilClicked()
        {
            using (var rig = OnboardingRig.Boot())
            {
                var tiles = Board(new object[] { "A1", TileType.Dragons_1, 0, 0, 0, true });
                var hint = PowerUpButtons();
                var button = hint.view.gameObject;
                var bar = button.transform.parent;
                // The translation is added after StartMission but before LoadBoard, and it still
                // shows, so the text is looked up once the board loads.
                StartMission(rig, OverlayOnboardingTrigger.UsingPowerUpFromButton, PowerUpType.Hint);
                Translate("IDS_ONBOARDING_HINT_FROM_BUTTON", "Tap the hint.");
                LoadBoard(rig);

                Assert.Equal("Tap the hint.", Text());
                Assert.Same(Shown().WindowContainer.transform, button.transform.parent);
                Assert.True(button.GetComponent<UnityEngine.UI.Button>().interactable);
                // A placeHolder stays in the bar while the button is lifted into the overlay.
                Assert.NotNull(bar.Find("placeHolder"));
                Assert.True(Pointed(hint));
                // A cloned image is placed in the window container at the button's position.
                Assert.Equal(button.transform.position, Shown().WindowContainer.transform.Find("Image(Clone)").position);
                Assert.True(Locked(tiles["A1"]));

                // Clicking the lifted button, not tapping the dim, ends this onboarding; eleven
                // frames let it close.
                button.GetComponent<UnityEngine.UI.Button>().onClick.Invoke();
                rig.Frame(11);
                Assert.Null(Shown());
                // The button returns to its bar, the placeholder goes and the pointer is removed.
                Assert.Same(bar, button.transform.parent);
                Assert.Null(bar.Find("placeHolder"));
                Assert.False(Pointed(hint));
                Assert.False(Locked(tiles["A1"]));
            }
        }

        [Fact]
        public void PowerUpButtonOnboardingWhenStuckClearsTheFailingStrategy()
        {
            using (var rig = OnboardingRig.Boot())
            {
                Board(new object[] { "A1", TileType.Dragons_1, 0, 0, 0, true }, new object[] { "B1", TileType.Dragons_2, 4, 0, 0, true });
                StartMission(rig, OverlayOnboardingTrigger.UsingPowerUpFromButtonWhenBlocked, PowerUpType.Hint);
                var hint = PowerUpButtons();
                LoadBoard(rig);
                // Nothing shows at load; this trigger waits for the player to be stuck.
                Assert.Null(Shown());

                // The key shows untranslated because no text was registered for it.
                FailingStrategy();
                Assert.Equal("IDS_ONBOARDING_HINT_FROM_BUTTON_WHEN_BLOCKED", Text());
                Assert.Same(Shown().WindowContainer.transform, hint.view.gameObject.transform.parent);
                // The failing strategy entity is removed, so the onboarding takes the place of the
                // failure.
                Assert.True(Pools.scene.IsGroupEmpty(SceneMatcher.FailingGameModeStrategy));
            }
        }

        [Fact]
        public void PowerUpButtonOnboardingOnTheLastMoveShowsTheHiddenButton()
        {
            using (var rig = OnboardingRig.Boot())
            {
                // The counter is 3 before the mission starts, then drops to 2, which is not yet
                // the last move.
                Pools.scene.ReplaceRemainingMovesCounter(3);
                StartMission(rig, OverlayOnboardingTrigger.UsingPowerUpFromButtonOnLastMove, PowerUpType.Hint);
                var hint = PowerUpButtons();
                // The button starts hidden so the test can see the onboarding activate it.
                hint.view.gameObject.SetActive(false);
                Board();
                LoadBoard(rig);
                Pools.scene.ReplaceRemainingMovesCounter(2);
                rig.Frame();
                Assert.Null(Shown());

                // Dropping to 1 shows the onboarding without running a frame.
                Pools.scene.ReplaceRemainingMovesCounter(1);
                Assert.Equal("IDS_ONBOARDING_HINT_FROM_BUTTON_ON_LAST_MOVE", Text());
                Assert.True(hint.view.gameObject.activeInHierarchy);
                Assert.True(Pointed(hint));
            }
        }

        [Fact]
        public void OverlayOnboardingStartsOnlyForTheMissionsTriggerAndOnlyOnce()
        {
            using (var rig = OnboardingRig.Boot())
            {
                var tiles = Board(new object[] { "A1", TileType.Dragons_1, 0, 0, 0, true }, new object[] { "A2", TileType.Dragons_1, 8, 0, 0, true });
                // A mission with no trigger, then one with the weather trigger, shows nothing on
                // this board.
                StartMission(rig, null);
                LoadBoard(rig);
                Assert.Null(Shown());
                StartMission(rig, OverlayOnboardingTrigger.UsingWeatherFromTile);
                LoadBoard(rig);
                Assert.Null(Shown());

                // Removing the translation makes the window show the raw key instead.
                Pools.persistent.translatedTexts.texts.Remove("IDS_ONBOARDING_COLLECTING_TILES");
                StartMission(rig, OverlayOnboardingTrigger.CollectingTiles);
                LoadBoard(rig);
                // Only one window opens even though LoadBoard has run three times.
                Assert.Single(Object.FindObjectsOfType<OnboardingWindowStructure>());
                Assert.Equal("IDS_ONBOARDING_COLLECTING_TILES", Text());
                tiles["A1"].isCollected = true;
                tiles["A2"].isCollected = true;
                // After the pair is collected, loading the board again does not repeat the
                // onboarding.
                rig.Frame(8);
                LoadBoard(rig);
                Assert.Null(Shown());
            }
        }

        [Fact]
        public void PowerUpOnBlockOnboardingWaitsUntilOnlyPowerUpsCanHelp()
        {
            using (var rig = OnboardingRig.Boot())
            {
                // A1 and A2 form a free pair; C has no partner on the board.
                var tiles = Board(new object[] { "A1", TileType.Dragons_1, 0, 0, 0, true }, new object[] { "A2", TileType.Dragons_1, 8, 0, 0, true },
                    new object[] { "C", TileType.Dragons_2, 4, 0, 0, true });
                StartMission(rig, OverlayOnboardingTrigger.UsingPowerUpFromButtonWhenBlocked, PowerUpType.Hint);
                PowerUpButtons();
                LoadBoard(rig);
                // A failure while pair A can still be matched does not open the onboarding and
                // leaves the failure in place.
                FailingStrategy();
                Assert.Null(Shown());
                Assert.False(Pools.scene.IsGroupEmpty(SceneMatcher.FailingGameModeStrategy));

                // The earlier failure is cleared and the pair is collected, so only C is left and
                // no ordinary move remains.
                Pools.scene.TryDestroySingleEntity(SceneMatcher.FailingGameModeStrategy);
                tiles["A1"].isCollected = true;
                tiles["A2"].isCollected = true;
                FailingStrategy();
                Assert.NotNull(Shown());
                Assert.True(Pools.scene.IsGroupEmpty(SceneMatcher.FailingGameModeStrategy));
                // A failure while the window is open keeps its entity and does not open a second
                // window.
                FailingStrategy();
                Assert.Single(Object.FindObjectsOfType<OnboardingWindowStructure>());
                Assert.False(Pools.scene.IsGroupEmpty(SceneMatcher.FailingGameModeStrategy));
            }
        }

        [Fact]
        public void TileOnboardingsPickTheTilesTheBoardAllowsOnceTheStartingAnimationEnds()
        {
            using (var rig = OnboardingRig.Boot())
            {
                // O1 and O2 lie at height 2 on either side over B at height 1; N is not free and
                // B2 is B's twin.
                var tiles = Board(
                    new object[] { "N", TileType.Dragons_1, 0, 12, 0, false }, new object[] { "O1", TileType.Dragons_3, 3, 4, 2, true },
                    new object[] { "B", TileType.Dragons_2, 4, 4, 1, false }, new object[] { "O2", TileType.Dragons_3, 5, 4, 2, true },
                    new object[] { "B2", TileType.Dragons_2, 12, 0, 0, true });
                // An entity with GameStartingAnimation holds every tile locked while it exists.
                var animation = Pools.scene.CreateEntity().AddComponent(SceneComponentIds.GameStartingAnimation, new GameStartingAnimationComponent());
                StartMission(rig, OverlayOnboardingTrigger.PairingBlockedTiles);
                LoadBoard(rig);
                rig.Frame(8);
                // An empty list of unlocked tiles means nothing was highlighted during the
                // animation.
                Assert.Equal("", Names(tiles, t => !Locked(t)));
                Pools.scene.DestroyEntity(animation);
                rig.Frame();
                // Once the animation ends, the blocked onboarding picks O1 and O2 as the blocking
                // pair over B.
                AssertHighlighted(tiles, "O1 B O2 B2", "O1 O2");
                foreach (var tile in tiles.Values) tile.isCollected = true;
                rig.Frame(8);
                Assert.Null(Shown());
            }

            using (var rig = OnboardingRig.Boot())
            {
                // E is big but has no twin, while D1 is big with the same-type D2, so the
                // onboarding picks D.
                var tiles = Board(
                    new object[] { "E", TileType.Winds_2, 0, 0, 0, true, 4 }, new object[] { "F1", TileType.Winds_3, 4, 0, 0, true },
                    new object[] { "F2", TileType.Winds_3, 8, 0, 0, true }, new object[] { "D1", TileType.Winds_1, 0, 8, 0, true, 4 },
                    new object[] { "D2", TileType.Winds_1, 4, 8, 0, true });
                StartMission(rig, OverlayOnboardingTrigger.CollectingTilesOfDifferentSizes);
                LoadBoard(rig);
                rig.Frame(6);
                AssertHighlighted(tiles, "D1 D2", "D1 D2");
                // Collecting F and one of the D pair leaves the window open and pointing at D2.
                tiles["F1"].isCollected = true;
                tiles["F2"].isCollected = true;
                tiles["D1"].isCollected = true;
                rig.Frame(8);
                Assert.NotNull(Shown());
                Assert.Equal("D2", Names(tiles, Pointed));
                tiles["D2"].isCollected = true;
                rig.Frame(8);
                Assert.Null(Shown());
            }
        }

        [Fact]
        public void DialogsEndWhereTheirPartsEndAndTheSequenceIgnoresStrayReports()
        {
            using (var rig = OnboardingRig.Boot())
            {
                // Only part P1 exists and there is no P0, so this dialog shows nothing and reports
                // no event.
                Translate("IDS_DIALOG_ROOM_ENTER_0_0_0_P1", "Never shown: there is no part 0.");
                var completed = 0;
                var after = new Step();
                PlayableSequenceUtility.AddElementToSceneSequence(new DialogOnboardingSequenceElement(DialogTrigger.RoomEnter, 0, 0, 0));
                // Only IDS_LEVEL is shown: one tap closes the dialog, so the later keys are never
                // displayed.
                PlayableSequenceUtility.AddElementToSceneSequence(new CustomDialogSequenceElement(new[] { "IDS_LEVEL", "IDS_UNTRANSLATED", "IDS_MAX" }, () => completed++));
                PlayableSequenceUtility.AddElementToSceneSequence(after);
                // Fifteen frames let the empty dialog pass and the custom one open.
                rig.Frame(15);
                Assert.Equal("Level", Text(0));
                Tap(rig);
                Assert.Null(Shown());
                Assert.Equal(1, completed);
                Assert.Equal(1, after.Played);
                // Keys that were never shown report no tutorial event.
                Assert.Equal(0, TutorialEvents("IDS_DIALOG_ROOM_ENTER_0_0_0_P1") + TutorialEvents("IDS_UNTRANSLATED") + TutorialEvents("IDS_MAX"));

                // Both steps queue behind after, which is still playing because it has not
                // finished.
                var queued = new Step();
                var last = new Step();
                PlayableSequenceUtility.AddElementToSceneSequence(queued);
                PlayableSequenceUtility.AddElementToSceneSequence(last);
                // A report from an element that has not started is ignored, so queued stays
                // unplayed.
                queued.Finish();
                Assert.Equal(0, queued.Played);
                // The first Finish starts queued; the second is a stray report and does not start
                // last.
                after.Finish();
                after.Finish();
                Assert.Equal(new[] { 1, 0 }, new[] { queued.Played, last.Played });
            }
        }

        // A board with a pair (A), a tile blocked between two of a kind (B between L and R, its twin B2) and a big
        // tile with its twin (D); the mission triggers the onboarding, the board loads, the tiles come forward.
        private static Dictionary<string, Entity> TileOnboarding(ClientRig rig, OverlayOnboardingTrigger trigger)
        {
            // L and R flank B on row 4 at the same height and B's flag is false, so B can be
            // collected only after one neighbour goes.
            var tiles = Board(
                new object[] { "A1", TileType.Dragons_1, 0, 0, 0, true }, new object[] { "A2", TileType.Dragons_1, 8, 0, 0, true },
                new object[] { "L", TileType.Dragons_3, 2, 4, 0, true }, new object[] { "B", TileType.Dragons_2, 4, 4, 0, false },
                new object[] { "R", TileType.Dragons_3, 6, 4, 0, true }, new object[] { "B2", TileType.Dragons_2, 12, 0, 0, true },
                new object[] { "D1", TileType.Winds_1, 0, 8, 0, true, 4 }, new object[] { "D2", TileType.Winds_1, 4, 8, 0, true });
            StartMission(rig, trigger);
            LoadBoard(rig);
            // Six frames let the tiles come forward before the caller checks them.
            rig.Frame(6);
            return tiles;
        }

        /// <summary>
        /// Highlighted tiles must be exactly the unlocked ones and exactly those on the
        /// OverlayForeground layer; pointed tiles are checked separately.
        /// </summary>
        private static void AssertHighlighted(Dictionary<string, Entity> tiles, string highlighted, string pointed)
        {
            var foreground = LayerMask.NameToLayer("OverlayForeground");
            Assert.Equal(highlighted, Names(tiles, t => !Locked(t)));
            Assert.Equal(highlighted, Names(tiles, t => t.view.gameObject.layer == foreground));
            Assert.Equal(pointed, Names(tiles, Pointed));
        }

        /// <summary>
        /// Lists matching names in the dictionary's enumeration order, joined with spaces; an empty
        /// string when none match.
        /// </summary>
        private static string Names(Dictionary<string, Entity> tiles, System.Func<Entity, bool> which)
        {
            return string.Join(" ", tiles.Where(t => which(t.Value)).Select(t => t.Key));
        }
    }
}
