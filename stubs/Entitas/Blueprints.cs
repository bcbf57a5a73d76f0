// Stand-in for the Entitas 0.3x blueprint types; the client only names them as component field types.
namespace Entitas.Serialization.Blueprints {

	public class Blueprint {
	}
}

namespace Entitas.Unity.Serialization.Blueprints {

	public class BinaryBlueprint {
	}

	public class Blueprints {
	}
}
