/*
 * Defines three components for blueprints: a list of Blueprint objects, a single BinaryBlueprint,
 * and a single Blueprint. Only the binary one is placed in the scene pool. Its type is fully
 * qualified because only Entitas.Serialization.Blueprints is imported.
 */
using Entitas;
using Entitas.Serialization.Blueprints;
using Mahjong.Shared;
using System.Collections.Generic;

namespace Mahjong.Shared {
	
	[PersistentAttribute]
	public class MultipleBlueprintsComponent : IComponent {
		public List<Blueprint> blueprints;
	}

	[PersistentAttribute]
	[Scene]
	public class SingleBinaryBlueprintComponent : IComponent {

		public Entitas.Unity.Serialization.Blueprints.BinaryBlueprint blueprint;
	}
	
	[PersistentAttribute]
	public class SingleBlueprintComponent : IComponent {
		
		public Blueprint blueprint;
	}
}
