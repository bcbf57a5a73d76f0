// Plain stand-in for the Unity engine's Application, Debug, SystemInfo and LayerMask (not the engine rebuilt; no
// rendering): values the host may set, and a log printed to the console.
using System;
using System.Collections.Generic;
using System.IO;
using System.Security.Cryptography;
using System.Text;

namespace UnityEngine
{
	public static class Application
	{
		public static bool isPlaying { get { return true; } }

		public static string unityVersion { get { return "stand-in"; } }

		// The client's version; the host may set it (Unity reads it from the player settings).
		public static string version { get; set; } = "1.0.0";

		// The files that ship with the client: StreamingAssets beside the program.
		public static string streamingAssetsPath
		{
			get { return Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "StreamingAssets"); }
		}
	}

	public static class Debug
	{
		// The host may set it (Unity fixes it at build time).
		public static bool isDebugBuild { get; set; } = true;

		public static void Log(object message)
		{
			Console.WriteLine(Text(message));
		}

		public static void LogWarning(object message)
		{
			Console.WriteLine("Warning: " + Text(message));
		}

		public static void LogError(object message)
		{
			Console.Error.WriteLine("Error: " + Text(message));
		}

		static string Text(object message)
		{
			return message == null ? "Null" : message.ToString();
		}
	}

	public static class SystemInfo
	{
		static string _deviceUniqueIdentifier;

		// A hash of the machine's name and /etc/machine-id: the same on every run on this machine.
		public static string deviceUniqueIdentifier
		{
			get
			{
				if (_deviceUniqueIdentifier != null) return _deviceUniqueIdentifier;
				var seed = Environment.MachineName;
				try
				{
					if (File.Exists("/etc/machine-id")) seed += File.ReadAllText("/etc/machine-id").Trim();
				}
				catch (IOException)
				{
				}
				using (var sha = SHA1.Create())
				{
					var hash = sha.ComputeHash(Encoding.UTF8.GetBytes(seed));
					_deviceUniqueIdentifier = BitConverter.ToString(hash).Replace("-", "").ToLowerInvariant();
				}
				return _deviceUniqueIdentifier;
			}
		}
	}

	public struct LayerMask
	{
		static readonly Dictionary<string, int> Layers = new Dictionary<string, int>
		{
			{ "Default", 0 }, { "TransparentFX", 1 }, { "Ignore Raycast", 2 }, { "Water", 4 }, { "UI", 5 }
		};

		// Unity's built-in layers; the project's own layer settings are not here, so another name gets the next free
		// user layer (8..31) the first time it is asked for, and -1 when none is left.
		public static int NameToLayer(string layerName)
		{
			int layer;
			if (Layers.TryGetValue(layerName, out layer)) return layer;
			layer = Layers.Count + 3;
			if (layer > 31) return -1;
			Layers[layerName] = layer;
			return layer;
		}
	}
}
