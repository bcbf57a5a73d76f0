// Stand-in for the Entitas 0.3x code generator's attributes (PoolAttribute, SingleEntityAttribute), written from their users.
using System;

namespace Entitas.CodeGenerator {

	public class PoolAttribute : Attribute {

		public readonly string poolName;

		public PoolAttribute(string poolName) {
			this.poolName = poolName;
		}
	}

	[AttributeUsage(AttributeTargets.Class)]
	public class SingleEntityAttribute : Attribute {
	}
}
