// Stand-in for Eppy's Tuple<T1, T2> (a pair of values): a small working replacement written from its callers.
namespace Eppy {

	public class Tuple<T1, T2> {

		public T1 Item1 { get; private set; }
		public T2 Item2 { get; private set; }

		public Tuple(T1 item1, T2 item2) {
			Item1 = item1;
			Item2 = item2;
		}
	}
}
