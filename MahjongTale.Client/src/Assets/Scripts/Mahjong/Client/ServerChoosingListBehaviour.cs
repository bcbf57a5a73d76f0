/*
 * Fills a dropdown with preset servers. Picking a preset writes its host and player id, plus the
 * default ports, to PlayerPrefs. It then re-flags the developer-refreshable entities so the host,
 * ports and id fields reload. The options are built from the enum names in declaration order, so
 * the chosen dropdown index is cast straight back to the enum.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using MahjongTaleClient.Network;
using UnityEngine;
using UnityEngine.UI;


namespace Mahjong.Client
{
	[RequireComponent(typeof(Dropdown))]
	public class ServerChoosingListBehaviour : MonoBehaviour, IRefreshable
	{
		/// <summary>
		/// The values run from 0 with no gaps, so each value equals that member's position in
		/// Enum.GetValues, which is also its dropdown index. A gap or a value out of order would
		/// make OnValueChanged pick the wrong preset.
		/// </summary>
		public enum PredefinedServerSettingsType
		{
			Undefined = 0,
			Solid = 0x1,
			Developer1 = 0x2,
			Developer2 = 0x3,
			Developer3 = 0x4,
			Developer4 = 0x5
		};

		/// <summary>
		/// Undefined has no entry in either table. OnValueChanged therefore checks both tables with
		/// ContainsKey before it reads them.
		/// </summary>
		private readonly Dictionary<PredefinedServerSettingsType, string> HOSTS =
			new Dictionary<PredefinedServerSettingsType, string>()
		{
			{ PredefinedServerSettingsType.Solid, "gameserver.example" },
			{ PredefinedServerSettingsType.Developer1, "192.168.3.229" },
			{ PredefinedServerSettingsType.Developer2, "192.168.2.114" },
			{ PredefinedServerSettingsType.Developer3, "192.168.2.244" },
			{ PredefinedServerSettingsType.Developer4, "192.168.3.15" }
		};

		private readonly Dictionary<PredefinedServerSettingsType, int> PLAYERS_IDS =
			new Dictionary<PredefinedServerSettingsType, int>()
		{
			{ PredefinedServerSettingsType.Solid, 1 },
			{ PredefinedServerSettingsType.Developer1, 1235 },
			{ PredefinedServerSettingsType.Developer2, 4463 },
			{ PredefinedServerSettingsType.Developer3, 34 },
			{ PredefinedServerSettingsType.Developer4, 69 }
		};

		/// <summary>
		/// This behaviour does not register a refreshable entity, so re-flagging the refreshables
		/// does not rebuild this list.
		/// </summary>
		private void Start()
		{
			Refresh();
		}

		public void Refresh()
		{
			var dropdown = GetComponent<Dropdown>();
			List<Dropdown.OptionData> optionsList = new List<Dropdown.OptionData>();
			foreach (var server in Enum.GetValues(typeof(PredefinedServerSettingsType)).Cast<PredefinedServerSettingsType>())
			{
				optionsList.Add(new Dropdown.OptionData(server.ToString()));
			}
			dropdown.options = optionsList;
			// Index 0 is Undefined. Even if this assignment raises the dropdown's change callback,
			// OnValueChanged returns without writing anything.
			dropdown.value = 0;
		}

		public void OnValueChanged()
		{
			var dropdown = GetComponent<Dropdown>();
			var usedServer = (PredefinedServerSettingsType)dropdown.value;
			// NOTE 0 index is undefined type which means "nothing" and straighforwardly means no change
			if (usedServer == PredefinedServerSettingsType.Undefined || !HOSTS.ContainsKey(usedServer) || !PLAYERS_IDS.ContainsKey(usedServer))
			{
				return;
			}

			// Every preset gets the same default ports; only the host and the player id differ.
			// For example, Developer3 stores its host with id 34.
			PlayerPrefs.SetString(ClientNetworkManager.SERVER_PORTS, ClientNetworkManager.SOLID_DEFAULT_PORTS);
			PlayerPrefs.SetString(ClientNetworkManager.SERVER_HOST, HOSTS[usedServer]);
			PlayerPrefs.SetInt(ClientNetworkManager.PLAYER_ID, PLAYERS_IDS[usedServer]);

			var refreshables = Pools.scene.GetGroup(SceneMatcher.DeveloperRefreshable).GetEntities();
			// NOTE Toggle component to make Unity update its value
			foreach (var refreshable in refreshables)
			{
				refreshable.IsDeveloperRefreshable(false);
				refreshable.IsDeveloperRefreshable(true);
			}
		}

		/// <summary>
		/// Moves the selection back to Undefined. The stored settings are left as they are.
		/// </summary>
		public void SetDefault()
		{
			var dropdown = GetComponent<Dropdown>();
			dropdown.value = 0;
		}
	}
}
