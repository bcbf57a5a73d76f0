// Does the engine's part for Mahjong Tale's client (a host, not the engine): builds the boot scene in code, runs the
// frame loop on real time, prints the log (Debug.Log goes to the console), and runs a person's typed commands.
using System;
using System.Collections.Concurrent;
using System.Collections.Generic;
using System.Diagnostics;
using System.Linq;
using System.Reflection;
using System.Threading;
using Mahjong.Client;
using Mahjong.Shared;
using MahjongTaleClient;
using MahjongTaleClient.Network;
using MahjongTaleClient.UnityScripts.Popups.Contents;
using UnityEngine;
using UnityEngine.UI;
using UnityScripts.Popups.Contents;
using Debug = UnityEngine.Debug;
using Object = UnityEngine.Object;

namespace UnityHost
{
	/// <summary>
	/// All state is static and used by the main loop, apart from Input: BuildScene fills Fields and
	/// _servers before the loop starts, and Run reads them, so Run needs BuildScene to have run
	/// first.
	/// </summary>
	public static class Program
	{
		/// <summary>
		/// Printed once at start and returned for an unknown command or field name, so it serves as
		/// the help text.
		/// </summary>
		const string Commands = "commands: type host|ports|player <text>, choose <option number or name>, " +
			"click default|connect|autologin|close|download|ok|reconnect, wait <seconds>, show, quit";

		/// <summary>
		/// The console thread only enqueues and the main loop only dequeues, hence a concurrent
		/// queue; lines typed during a wait stay here until it ends.
		/// </summary>
		static readonly ConcurrentQueue<string> Input = new ConcurrentQueue<string>();
		/// <summary>
		/// Keyed by the word after type; each value pairs the InputField that receives the text
		/// with the handler Run calls right after setting it.
		/// </summary>
		static readonly Dictionary<string, KeyValuePair<InputField, Action>> Fields = new Dictionary<string, KeyValuePair<InputField, Action>>();
		static ServerChoosingListBehaviour _servers;

		public static int Main(string[] args)
		{
			Debug.isDebugBuild = !args.Contains("--release");
			Console.WriteLine((Debug.isDebugBuild ? "development" : "release") + " build; " + Commands);
			BuildScene();

			// At end of input, such as piped commands running out, ReadLine gives null and a quit
			// is queued, so the host still destroys its objects and returns 0; IsBackground keeps
			// this blocked thread from holding the process open.
			new Thread(() =>
			{
				string line;
				while ((line = Console.ReadLine()) != null) Input.Enqueue(line);
				Input.Enqueue("quit");
			}) { IsBackground = true }.Start();

			var clock = Stopwatch.StartNew();
			double last = 0, waitUntil = 0;
			while (true)
			{
				var now = clock.Elapsed.TotalSeconds;
				// The delta is real time since the previous step, with the sleep and the work
				// included: steps at 1.000 s and 1.021 s give 0.021f. The first step measures from
				// the clock's start, since last begins at 0.
				FrameLoop.Step((float)(now - last));
				last = now;
				string line;
				// one command a frame, as a person's input comes in frames
				if (now >= waitUntil && Input.TryDequeue(out line) && line.Trim().Length > 0)
				{
					// At most two pieces, so the rest keeps its spaces: 'type player some name'
					// gives 'type' and 'player some name', which Run splits again.
					var words = line.Trim().Split(new[] { ' ' }, 2, StringSplitOptions.RemoveEmptyEntries);
					var rest = words.Length > 1 ? words[1].Trim() : "";
					double seconds;
					if (words[0] == "quit")
					{
						FrameLoop.DestroyAll();
						return 0;
					}
					// 'wait 2.5' at 10 s sets waitUntil to 12.5, and the next line is taken in the
					// first frame at or after that; a wait without a number goes to Run, which
					// replies with the help text.
					if (words[0] == "wait" && double.TryParse(rest, out seconds)) waitUntil = now + seconds;
					else Console.WriteLine("> " + line + ": " + Run(words[0], rest));
				}
				// Paces the loop at one frame per 20 ms plus the frame's own work, so under 50
				// frames a second.
				Thread.Sleep(20);
			}
		}

		static string Run(string command, string rest)
		{
			var parts = rest.Split(new[] { ' ' }, 2);
			KeyValuePair<InputField, Action> field;
			switch (command)
			{
				case "type":
					if (!Fields.TryGetValue(parts[0], out field)) return "no such field; " + Commands;
					field.Key.text = parts.Length > 1 ? parts[1] : "";
					field.Value();
					return "ok";
				case "choose":
					var dropdown = _servers.GetComponent<Dropdown>();
					int index;
					// A number is used as the index as it is; otherwise the option text is matched
					// ignoring case. FindIndex's -1 for no match fails the range check below, as
					// does a number out of range.
					if (!int.TryParse(rest, out index)) index = dropdown.options.FindIndex(o => o.text.Equals(rest, StringComparison.OrdinalIgnoreCase));
					if (index < 0 || index >= dropdown.options.Count) return "options: " + string.Join(", ", dropdown.options.Select((o, i) => i + " " + o.text));
					dropdown.value = index;
					_servers.OnValueChanged();
					return "ok";
				case "click":
					// Names match ignoring case; if several buttons share a name, the last one
					// FindObjectsOfType returns is pressed.
					var button = Object.FindObjectsOfType<Button>().LastOrDefault(b => b.name.Equals(rest, StringComparison.OrdinalIgnoreCase));
					if (button == null) return "no such button on screen";
					button.onClick.Invoke();
					return "ok";
				case "show":
					var lines = Fields.Select(f => f.Key + ": " + f.Value.Key.text).ToList();
					// ElementAtOrDefault gives null for a value outside the options, so the line
					// then ends after 'server: '.
					lines.Add("server: " + _servers.GetComponent<Dropdown>().options.Select(o => o.text).ElementAtOrDefault(_servers.GetComponent<Dropdown>().value));
					lines.AddRange(Object.FindObjectsOfType<WindowBuilderBehaviour>().Select(w => "window: " + w.TitleField.text));
					lines.AddRange(Object.FindObjectsOfType<ConnectingWindowBehaviour>().Select(w => "window: connecting..."));
					return "\n  " + string.Join("\n  ", lines);
				default:
					return Commands;
			}
		}

		// The boot scene: the client's start (with its settings) and network manager, the prefabs, the developer
		// server-settings screen.
		static void BuildScene()
		{
			var windowBuilder = Prefab("WindowBuilder");
			var builder = windowBuilder.AddComponent<WindowBuilderBehaviour>();
			// Each name given to Wire must be a non-public instance field of that behaviour, or
			// building the scene throws.
			Wire(builder, "_titleField", Child(windowBuilder, "Title").AddComponent<Text>());
			Wire(builder, "_contentParent", Child(windowBuilder, "Content").transform);
			foreach (var image in new[] { "_background", "_shadow", "_header" }) Wire(builder, image, Child(windowBuilder, image).AddComponent<Image>());
			Wire(builder, "_closeButton", Child(windowBuilder, "Close").AddComponent<Button>());
			var connectingWindow = Prefab("ConnectingWindow");
			var connecting = connectingWindow.AddComponent<ConnectingWindowBehaviour>();
			var reconnect = Child(connectingWindow, "reconnect");
			reconnect.SetActive(false);
			reconnect.AddComponent<Button>().onClick.AddPersistentListener(connecting.TryReconnect);
			Wire(connecting, "_reconnectButton", reconnect);
			// the contents the server's messages open: the force update and the power-ups migration
			var forceUpdate = Prefab("ForceUpdate");
			var forceUpdateContent = forceUpdate.AddComponent<ForceUpdateContentBehaviour>();
			Wire(forceUpdateContent, "downloadButton", Child(forceUpdate, "download").AddComponent<Button>());
			Wire(forceUpdateContent, "rosette", Child(forceUpdate, "Rosette").transform);
			var migration = Prefab("PowerUpsMigration");
			var migrationContent = migration.AddComponent<PowerUpsMigrationContentBehaviour>();
			foreach (var powerUp in new[] { "_reshufflePowerUp", "_hintPowerUp", "_bombPowerUp" }) Wire(migrationContent, powerUp, Child(migration, powerUp));
			Child(migration, "ok").AddComponent<Button>().onClick.AddPersistentListener(migrationContent.CloseBaseWindow);

			// serialized fields are set before Awake: added while inactive, then activated
			var prefabsCreator = new GameObject("Prefabs");
			prefabsCreator.SetActive(false);
			// Only the force update and power-ups migration contents are registered; the layout
			// elements and in-game windows are empty collections.
			prefabsCreator.AddComponent<PrefabsEntityCreatorBehaviour>().prefabs = new PrefabsComponent
			{
				WindowBuilder = windowBuilder,
				ConnectingWindow = connectingWindow,
				windowsElements = new PrefabsComponent.DictionaryOfWindowLayoutElements(),
				windowContent = new PrefabsComponent.DictionaryOfWindowContents
				{
					{ WindowContentType.ForceUpdate, forceUpdate }, { WindowContentType.PowerUpsMigration, migration }
				},
				InGameWindows = new PrefabsComponent.InGameWindowsPrefabs()
			};
			prefabsCreator.SetActive(true);

			var client = new GameObject("Client");
			client.SetActive(false);
			var start = client.AddComponent<ClientStartBehaviour>();
			start.sounds = new SoundsComponent { OnboardingOpening = new SoundInfo() };
			start.appDetails = new AppDetailsComponent { CurrentStoreLink = "https://example.com/mahjong-tale" };
			start.nicknameSettings = new NicknameSettingsComponent { customLength = new NicknameLengthSettings { Min = 3, Max = 12 } };
			client.AddComponent<ClientNetworkManager>();
			client.SetActive(true);

			AddField<HostFieldBehaviour>("host", b => b.OnValueChange);
			AddField<PortsFieldBehaviour>("ports", b => b.OnValueChange);
			AddField<PlayerIdFieldBehaviour>("player", b => b.OnValueChange);
			var servers = new GameObject("Servers");
			servers.AddComponent<Dropdown>();
			_servers = servers.AddComponent<ServerChoosingListBehaviour>();
			AddButton("default", servers.AddComponent<DefaultServerSettingsButtonBehaviour>().OnClick);
			AddButton("connect", servers.AddComponent<ConnectButtonBehaviour>().OnClick);
			AddButton("autologin", servers.AddComponent<AutoLoginSolidButtonBehaviour>().OnClick);
		}

		/// <summary>
		/// Adds the InputField first, then T on the same object, and stores the field with the
		/// handler that onValueChange picks from the new T. The name is both the object's name and
		/// the Fields key, and a repeated name replaces the earlier entry.
		/// </summary>
		static void AddField<T>(string name, Func<T, Action> onValueChange) where T : MonoBehaviour
		{
			var go = new GameObject(name);
			var field = go.AddComponent<InputField>();
			Fields[name] = new KeyValuePair<InputField, Action>(field, onValueChange(go.AddComponent<T>()));
		}

		static void AddButton(string name, Action onClick)
		{
			new GameObject(name).AddComponent<Button>().onClick.AddPersistentListener(() => onClick());
		}

		static GameObject Prefab(string name)
		{
			var root = new GameObject(name);
			FrameLoop.MarkAsPrefab(root);
			return root;
		}

		static GameObject Child(GameObject parent, string name)
		{
			var child = new GameObject(name);
			child.transform.SetParent(parent.transform);
			return child;
		}

		// Sets a [SerializeField] as Unity's serializer would.
		static void Wire(object target, string field, object value)
		{
			// Only non-public instance fields declared on the target's own type are found; a
			// misspelt name makes GetField return null and SetValue throw, and a value of the
			// wrong type throws as well.
			target.GetType().GetField(field, BindingFlags.Instance | BindingFlags.NonPublic).SetValue(target, value);
		}
	}
}
