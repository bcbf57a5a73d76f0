// Stand-in for the Entitas 0.3x runtime (IComponent, IMatcher): a small working replacement written from its callers.
namespace Entitas {

	public interface IComponent {
	}

	public interface IMatcher {
		int[] indices { get; }
		bool Matches(Entity entity);
	}

	public interface IAllOfMatcher : IMatcher {
	}
}
