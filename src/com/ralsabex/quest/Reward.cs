/*
 * A named reward with a count; both are fixed after construction.
 */
namespace com.ralsabex.quest {
	public class Reward {

		public Reward( string name, int count) {
			Name = name;
			Count = count;
		}

		public string Name { get; private set; }
		public int Count { get; private set; }
	}
}
