// Stand-in for the Entitas 0.3x runtime (Matcher.AllOf): a small working replacement written from its callers.
using System.Collections.Generic;
using System.Linq;

namespace Entitas {

	public class Matcher : IAllOfMatcher {

		readonly int[] _indices;
		readonly int _hash;

		public int[] indices { get { return _indices; } }
		public string[] componentNames { get; set; }

		Matcher(IEnumerable<int> indices) {
			_indices = indices.Distinct().OrderBy(i => i).ToArray();
			_hash = _indices.Aggregate(17, (h, i) => h * 31 + i);
		}

		public static IAllOfMatcher AllOf(params int[] indices) {
			return new Matcher(indices);
		}

		public static IAllOfMatcher AllOf(params IMatcher[] matchers) {
			// Matchers with any number of indices are merged here; Entitas 0.3x throws a
			// MatcherException when a matcher given here has other than one index.
			var matcher = new Matcher(matchers.SelectMany(m => m.indices));
			var named = matchers.OfType<Matcher>().FirstOrDefault(m => m.componentNames != null);
			if (named != null) {
				matcher.componentNames = named.componentNames;
			}
			return matcher;
		}

		public bool Matches(Entity entity) {
			return entity.HasComponents(_indices);
		}

		public override bool Equals(object obj) {
			var other = obj as Matcher;
			return other != null && other._hash == _hash && other._indices.SequenceEqual(_indices);
		}

		public override int GetHashCode() {
			return _hash;
		}

		public override string ToString() {
			var names = componentNames;
			return "AllOf(" + string.Join(", ", _indices.Select(i => names != null && i < names.Length ? names[i] : i.ToString())) + ")";
		}
	}
}
